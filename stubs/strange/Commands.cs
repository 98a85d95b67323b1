// Stand-in for the strange ioc framework's commands and the signal command binder: a signal bound
// to commands runs them on dispatch, with the signal's payload injected into each by type, one
// after the other when InSequence (a retained command holds the sequence until it releases; a
// failed one ends it), and only once when Once.
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.api;

namespace strange.extensions.command.api
{
	public interface ICommand
	{
		void Execute();
		void Retain();
		void Release();
		void Fail();
		void Cancel();
		bool retain { get; }
		bool cancelled { get; }
		object data { get; set; }
	}

	public interface ICommandBinding
	{
		ICommandBinding To<T>();
		ICommandBinding To(Type type);
		ICommandBinding InSequence();
		ICommandBinding InParallel();
		ICommandBinding Once();
		ICommandBinding Pooled();
	}

	public interface ICommandBinder
	{
		ICommandBinding Bind<T>();
		ICommandBinding Bind(object trigger);
		void Unbind<T>();
		void Unbind(object trigger);
		void ReactTo(object trigger, object data);
	}
}

namespace strange.extensions.command.impl
{
	using strange.extensions.command.api;

	public class Command : ICommand
	{
		[Inject(ContextKeys.CONTEXT)]
		public IContext context { get; set; }

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public object data { get; set; }
		public bool retain { get; private set; }
		public bool cancelled { get; private set; }
		internal Action<Command, bool> onDone;
		internal bool done;

		public virtual void Execute() { throw new NotImplementedException("Command " + GetType().Name + " must override Execute."); }

		public virtual void Retain() { retain = true; }

		public virtual void Release()
		{
			retain = false;
			Finish(true);
		}

		public virtual void Fail()
		{
			retain = false;
			Finish(false);
		}

		public virtual void Cancel() { cancelled = true; }

		internal void Finish(bool success)
		{
			if (done)
			{
				return;
			}
			done = true;
			onDone?.Invoke(this, success);
		}
	}

	public class CommandBinding : ICommandBinding
	{
		internal readonly object trigger;
		internal readonly List<Type> commands = new List<Type>();
		internal bool sequence;
		internal bool once;

		internal CommandBinding(object trigger) { this.trigger = trigger; }

		public ICommandBinding To<T>() { return To(typeof(T)); }
		public ICommandBinding To(Type type) { commands.Add(type); return this; }
		public ICommandBinding InSequence() { sequence = true; return this; }
		public ICommandBinding InParallel() { sequence = false; return this; }
		public ICommandBinding Once() { once = true; return this; }
		/// <summary>
		/// Pooled changes nothing in this stub, so every run builds a new command. strange reuses
		/// pooled command instances across runs.
		/// </summary>
		public ICommandBinding Pooled() { return this; }
	}

	/// <summary>Runs commands for a trigger object handed to ReactTo.</summary>
	public class CommandBinder : ICommandBinder
	{
		protected readonly Dictionary<object, CommandBinding> bindings = new Dictionary<object, CommandBinding>();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public ICommandBinding Bind<T>() { return Bind(typeof(T)); }

		public virtual ICommandBinding Bind(object trigger)
		{
			if (!bindings.TryGetValue(trigger, out var binding))
			{
				binding = new CommandBinding(trigger);
				bindings[trigger] = binding;
			}
			return binding;
		}

		public void Unbind<T>() { Unbind(typeof(T)); }
		public virtual void Unbind(object trigger) { bindings.Remove(trigger); }

		public virtual void ReactTo(object trigger, object data)
		{
			if (bindings.TryGetValue(trigger, out var binding))
			{
				Run(binding, null, data);
			}
		}

		protected void Run(CommandBinding binding, IBaseSignal signal, object data)
		{
			if (binding.once)
			{
				Unbind(binding.trigger);
			}
			var commands = binding.commands.ToArray();
			if (binding.sequence)
			{
				RunFrom(commands, 0, signal, data);
			}
			else
			{
				foreach (var type in commands)
				{
					Execute(type, signal, data, null);
				}
			}
		}

		void RunFrom(Type[] commands, int index, IBaseSignal signal, object data)
		{
			if (index < commands.Length)
			{
				Execute(commands[index], signal, data, success =>
				{
					if (success)
					{
						RunFrom(commands, index + 1, signal, data);
					}
				});
			}
		}

		void Execute(Type type, IBaseSignal signal, object data, Action<bool> next)
		{
			var binder = (InjectionBinder)injectionBinder;
			var payload = new Dictionary<Type, object>();
			if (signal != null && data is object[] args)
			{
				var types = signal.GetTypes();
				for (var i = 0; i < types.Count && i < args.Length; i++)
				{
					payload[types[i]] = args[i];
				}
			}
			Command command;
			binder.PushValues(payload);
			try
			{
				binder.Bind(type).To(type);
				command = (Command)binder.GetInstance(type);
				binder.Unbind(type);
			}
			finally
			{
				binder.PopValues();
			}
			command.data = data;
			if (next != null)
			{
				command.onDone = (c, success) => next(success);
			}
			command.Execute();
			if (!command.retain)
			{
				command.Finish(true);
			}
		}
	}

	/// <summary>Binds signals to commands: the signal is fetched from (or bound as a singleton in) the injection binder and its dispatch runs the commands.</summary>
	public class SignalCommandBinder : CommandBinder
	{
		readonly Dictionary<object, Action<IBaseSignal, object[]>> listeners = new Dictionary<object, Action<IBaseSignal, object[]>>();

		public override ICommandBinding Bind(object trigger)
		{
			var type = (Type)trigger;
			if (injectionBinder.GetBinding(type) == null)
			{
				injectionBinder.Bind(type).ToSingleton();
			}
			var signal = (IBaseSignal)injectionBinder.GetInstance(type);
			var binding = base.Bind(trigger);
			if (!listeners.ContainsKey(trigger))
			{
				Action<IBaseSignal, object[]> listener = (s, args) =>
				{
					if (bindings.TryGetValue(trigger, out var b))
					{
						Run(b, s, args);
					}
				};
				listeners[trigger] = listener;
				signal.AddListener(listener);
			}
			return binding;
		}

		public override void Unbind(object trigger)
		{
			base.Unbind(trigger);
			if (listeners.TryGetValue(trigger, out var listener))
			{
				listeners.Remove(trigger);
				((IBaseSignal)injectionBinder.GetInstance((Type)trigger)).RemoveListener(listener);
			}
		}
	}
}
