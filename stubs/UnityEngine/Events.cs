// Stand-in for the game engine's UnityEvent and UnityAction: listeners added in code, and the
// persistent calls a prefab sets (m_PersistentCalls: a list of {m_Target: a node of the prefab,
// m_TargetType: the component on it, m_MethodName, optional m_StringArgument or m_ObjectArgument,
// a node whose component of the method's parameter type is passed}), invoked first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
	/// <summary>
	/// Runtime listeners sit in a list per event, and persistent calls are resolved by reflection.
	/// The target component is found by type name, and the first public method with a matching name
	/// and argument count is called. A missing method throws, and all persistent calls run before
	/// the listeners.
	/// </summary>
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public class PersistentCall
	{
		public Object m_Target;
		public string m_TargetType;
		public string m_MethodName;
		public string m_StringArgument;
		public Object m_ObjectArgument;

		internal void Invoke(object[] eventArgs)
		{
			object target = m_Target;
			if (!string.IsNullOrEmpty(m_TargetType))
			{
				var go = m_Target as GameObject ?? (m_Target as Component)?.gameObject;
				target = go?.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == m_TargetType || c.GetType().FullName == m_TargetType);
			}
			if (target == null || (target is Object o && o == null))
			{
				return;
			}
			var args = m_StringArgument != null ? new object[] { m_StringArgument } : m_ObjectArgument != null ? new object[] { m_ObjectArgument } : eventArgs;
			var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == m_MethodName && m.GetParameters().Length == args.Length);
			if (method == null)
			{
				throw new MissingMethodException(target.GetType().Name, m_MethodName);
			}
			if (m_ObjectArgument is Component argument && !method.GetParameters()[0].ParameterType.IsInstanceOfType(argument))
			{
				args = new object[] { argument.GetComponent(method.GetParameters()[0].ParameterType) };
			}
			method.Invoke(target, args);
		}
	}

	[Serializable]
	public class UnityEventBase
	{
		[UnityEngine.SerializeField] protected List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

		public int GetPersistentEventCount() { return m_PersistentCalls.Count; }
		public void RemoveAllListeners() { Clear(); }
		protected virtual void Clear() { }

		protected void InvokePersistent(params object[] args)
		{
			foreach (var call in m_PersistentCalls.ToArray())
			{
				call.Invoke(args);
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		protected override void Clear() { listeners.Clear(); }

		public void Invoke()
		{
			InvokePersistent();
			foreach (var l in listeners.ToArray())
			{
				l();
			}
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		protected override void Clear() { listeners.Clear(); }

		public void Invoke(T0 arg0)
		{
			InvokePersistent(arg0);
			foreach (var l in listeners.ToArray())
			{
				l(arg0);
			}
		}
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		readonly List<UnityAction<T0, T1>> listeners = new List<UnityAction<T0, T1>>();

		public void AddListener(UnityAction<T0, T1> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { listeners.Remove(call); }
		protected override void Clear() { listeners.Clear(); }

		public void Invoke(T0 arg0, T1 arg1)
		{
			InvokePersistent(arg0, arg1);
			foreach (var l in listeners.ToArray())
			{
				l(arg0, arg1);
			}
		}
	}
}
