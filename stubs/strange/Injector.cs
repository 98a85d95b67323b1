// Stand-in for the strange ioc framework's injection binder: bindings by type and name, values,
// singletons, cross-context sharing, [Inject] properties and fields, [Construct], [PostConstruct],
// and the [Implements] scan.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace strange.extensions.injector.api
{
	public enum InjectionBindingScope { SINGLE_CONTEXT, CROSS_CONTEXT }

	public class InjectionException : Exception
	{
		public InjectionException(string message) : base(message) { }
	}

	public interface IInjector
	{
		/// <summary>The binder this injector resolves from (binders written as static Bind(IInjector) use it).</summary>
		IInjectionBinder binder { get; }
		object Inject(object target);
	}

	public interface IInjectionBinding
	{
		IInjectionBinding Bind<T>();
		IInjectionBinding To<T>();
		IInjectionBinding To(Type type);
		IInjectionBinding To(object value);
		IInjectionBinding ToValue(object value);
		IInjectionBinding ToSingleton();
		IInjectionBinding ToName(object name);
		IInjectionBinding CrossContext();
		IInjectionBinding ToInject(bool value);
		bool isCrossContext { get; }
		object name { get; }
		object value { get; }
	}

	public interface IInjectionBinder
	{
		IInjector injector { get; set; }
		IInjectionBinding Bind<T>();
		IInjectionBinding Bind(Type type);
		T GetInstance<T>();
		T GetInstance<T>(object name);
		object GetInstance(Type type);
		object GetInstance(Type type, object name);
		IInjectionBinding GetBinding<T>();
		IInjectionBinding GetBinding<T>(object name);
		IInjectionBinding GetBinding(Type type, object name = null);
		void Unbind<T>();
		void Unbind<T>(object name);
		void Unbind(Type type, object name = null);
	}
}

namespace strange.extensions.injector.impl
{
	using strange.extensions.injector.api;

	public class InjectionBinding : IInjectionBinding
	{
		internal readonly List<Type> keys = new List<Type>();
		/// <summary>Bindings this one replaced when Bind registered it unnamed; ToName puts them back.</summary>
		internal readonly Dictionary<(Type, object), InjectionBinding> displaced = new Dictionary<(Type, object), InjectionBinding>();
		internal Type concrete;
		internal object instance;
		internal bool hasValue;
		internal bool singleton;
		internal bool toInject = true;
		internal bool injected;
		internal bool crossContext;
		readonly InjectionBinder owner;

		internal InjectionBinding(InjectionBinder owner, Type key)
		{
			this.owner = owner;
			keys.Add(key);
		}

		public object name { get; private set; }
		public object value { get { return instance; } }
		public bool isCrossContext { get { return crossContext; } }

		public IInjectionBinding Bind<T>() { keys.Add(typeof(T)); owner.Register(this); return this; }
		public IInjectionBinding To<T>() { return To(typeof(T)); }
		public IInjectionBinding To(Type type) { concrete = type; return this; }
		public IInjectionBinding To(object value) { return value is Type t ? To(t) : ToValue(value); }
		public IInjectionBinding ToValue(object value) { instance = value; hasValue = true; return this; }
		public IInjectionBinding ToSingleton() { singleton = true; return this; }
		public IInjectionBinding ToInject(bool value) { toInject = value; return this; }

		public IInjectionBinding ToName(object name)
		{
			owner.Remove(this, true);
			this.name = name;
			owner.Register(this);
			return this;
		}

		public IInjectionBinding CrossContext()
		{
			crossContext = true;
			if (owner.crossContextBinder != null && owner.crossContextBinder != owner)
			{
				owner.Remove(this);
				owner.crossContextBinder.Register(this);
			}
			return this;
		}
	}

	public class InjectionBinder : IInjectionBinder, IInjector
	{
		readonly Dictionary<(Type, object), InjectionBinding> bindings = new Dictionary<(Type, object), InjectionBinding>();
		readonly Stack<Dictionary<Type, object>> overlays = new Stack<Dictionary<Type, object>>();
		static readonly Dictionary<Type, List<(MemberInfo member, Type type, object name)>> setters = new Dictionary<Type, List<(MemberInfo, Type, object)>>();

		/// <summary>The binder shared by every context; bindings marked CrossContext live there.</summary>
		public InjectionBinder crossContextBinder { get; set; }

		/// <summary>
		/// Setting injector has no effect, because this binder always injects with itself.
		/// strange's InjectionBinder keeps the injector it is given and uses that one.
		/// </summary>
		public IInjector injector { get { return this; } set { } }
		public IInjectionBinder binder { get { return this; } }

		public IInjectionBinding Bind<T>() { return Bind(typeof(T)); }

		public IInjectionBinding Bind(Type type)
		{
			var binding = new InjectionBinding(this, type);
			Register(binding);
			return binding;
		}

		internal void Register(InjectionBinding binding)
		{
			foreach (var key in binding.keys)
			{
				if (bindings.TryGetValue((key, binding.name), out var old) && old != binding)
				{
					binding.displaced[(key, binding.name)] = old;
				}
				bindings[(key, binding.name)] = binding;
			}
		}

		internal void Remove(InjectionBinding binding, bool restoreDisplaced = false)
		{
			foreach (var key in binding.keys)
			{
				if (bindings.TryGetValue((key, binding.name), out var b) && b == binding)
				{
					bindings.Remove((key, binding.name));
					if (restoreDisplaced && binding.displaced.TryGetValue((key, binding.name), out var old))
					{
						bindings[(key, binding.name)] = old;
					}
				}
			}
		}

		/// <summary>Values that hide the bindings of their types until PopValues (signal payloads, a mediator's view).</summary>
		public void PushValues(Dictionary<Type, object> values) { overlays.Push(values); }
		public void PopValues() { overlays.Pop(); }

		public IInjectionBinding GetBinding<T>() { return GetBinding(typeof(T), null); }
		public IInjectionBinding GetBinding<T>(object name) { return GetBinding(typeof(T), name); }

		public IInjectionBinding GetBinding(Type type, object name = null)
		{
			if (bindings.TryGetValue((type, name), out var b))
			{
				return b;
			}
			if (crossContextBinder != null && crossContextBinder != this)
			{
				return crossContextBinder.GetBinding(type, name);
			}
			return null;
		}

		public void Unbind<T>() { Unbind(typeof(T), null); }
		public void Unbind<T>(object name) { Unbind(typeof(T), name); }

		public void Unbind(Type type, object name = null)
		{
			if (bindings.TryGetValue((type, name), out var b))
			{
				Remove(b);
			}
			else if (crossContextBinder != null && crossContextBinder != this)
			{
				crossContextBinder.Unbind(type, name);
			}
		}

		public T GetInstance<T>() { return (T)GetInstance(typeof(T), null); }
		public T GetInstance<T>(object name) { return (T)GetInstance(typeof(T), name); }
		public object GetInstance(Type type) { return GetInstance(type, null); }

		public object GetInstance(Type type, object name)
		{
			if (name == null)
			{
				foreach (var overlay in overlays)
				{
					if (overlay.TryGetValue(type, out var v))
					{
						return v;
					}
				}
			}
			var binding = GetBinding(type, name) as InjectionBinding;
			if (binding == null)
			{
				throw new InjectionException("No binding for " + type.FullName + (name != null ? " named " + name : "") + ".");
			}
			if (binding.hasValue)
			{
				if (binding.toInject && !binding.injected && binding.instance != null && !binding.instance.GetType().IsValueType && !(binding.instance is string))
				{
					binding.injected = true;
					Inject(binding.instance);
				}
				return binding.instance;
			}
			var concrete = binding.concrete ?? type;
			if (binding.singleton)
			{
				if (binding.instance == null)
				{
					binding.instance = Create(concrete);
					binding.injected = true;
					Inject(binding.instance);
				}
				return binding.instance;
			}
			// This stub has no guard against a cycle of non-singleton dependencies, so such a
			// cycle recurses without end. strange's injector throws an InjectionException once a
			// binding has been resolved past a fixed depth.
			var created = Create(concrete);
			Inject(created);
			return created;
		}

		object Create(Type type)
		{
			if (type.IsInterface || type.IsAbstract)
			{
				throw new InjectionException("Cannot instantiate " + type.FullName + ": bind it to a concrete type.");
			}
			var ctors = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			var ctor = ctors.FirstOrDefault(c => c.IsDefined(typeof(Construct), true))
				?? ctors.Where(c => c.IsPublic).OrderBy(c => c.GetParameters().Length).FirstOrDefault()
				?? ctors.OrderBy(c => c.GetParameters().Length).FirstOrDefault();
			if (ctor == null)
			{
				return Activator.CreateInstance(type);
			}
			var args = ctor.GetParameters().Select(p => GetInstance(p.ParameterType, p.GetCustomAttribute<InjectAttribute>()?.name)).ToArray();
			return ctor.Invoke(args);
		}

		public object Inject(object target)
		{
			if (target == null)
			{
				return null;
			}
			foreach (var (member, type, name) in SettersOf(target.GetType()))
			{
				var value = GetInstance(type, name);
				if (member is PropertyInfo p)
				{
					p.SetValue(target, value);
				}
				else
				{
					((FieldInfo)member).SetValue(target, value);
				}
			}
			var postConstructs = new List<(MethodInfo, int)>();
			for (var t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					var pc = m.GetCustomAttribute<PostConstruct>(true);
					if (pc != null && !postConstructs.Any(x => x.Item1.GetBaseDefinition() == m.GetBaseDefinition()))
					{
						postConstructs.Add((m, pc.priority));
					}
				}
			}
			foreach (var (m, _) in postConstructs.OrderBy(x => x.Item2))
			{
				m.Invoke(target, null);
			}
			return target;
		}

		static List<(MemberInfo, Type, object)> SettersOf(Type type)
		{
			lock (setters)
			{
				if (setters.TryGetValue(type, out var list))
				{
					return list;
				}
				list = new List<(MemberInfo, Type, object)>();
				var seen = new HashSet<string>();
				for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
					foreach (var p in t.GetProperties(flags))
					{
						var attr = p.GetCustomAttribute<InjectAttribute>(true);
						if (attr != null && p.CanWrite && seen.Add(p.Name))
						{
							list.Add((p, p.PropertyType, attr.name));
						}
					}
					foreach (var f in t.GetFields(flags))
					{
						var attr = f.GetCustomAttribute<InjectAttribute>(true);
						if (attr != null && seen.Add(f.Name))
						{
							list.Add((f, f.FieldType, attr.name));
						}
					}
				}
				setters[type] = list;
				return list;
			}
		}

		/// <summary>Binds each class carrying [Implements] in the given namespaces (and below) to the interface it names, as a singleton.</summary>
		public void ScanForAnnotatedClasses(params string[] namespaces)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (var type in types)
				{
					if (type.Namespace == null || !namespaces.Any(n => type.Namespace == n || type.Namespace.StartsWith(n + ".")))
					{
						continue;
					}
					foreach (var impl in type.GetCustomAttributes<Implements>(false))
					{
						var binding = Bind(impl.DefaultInterface ?? type).To(type).ToSingleton();
						if (impl.Scope == InjectionBindingScope.CROSS_CONTEXT)
						{
							binding.CrossContext();
						}
					}
				}
			}
		}
	}
}
