// Stand-in for the strange ioc framework's contexts: Context (start-up order, manual mapping and
// launch), CrossContext (the injection binder shared by all contexts for CrossContext bindings),
// MVCSContext (command and mediation binders, the core bindings) and ContextView.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
	public enum ContextKeys
	{
		CONTEXT,
		CONTEXT_VIEW,
		CONTEXT_DISPATCHER,
		CROSS_CONTEXT_DISPATCHER
	}

	[Flags]
	public enum ContextStartupFlags
	{
		AUTOMATIC = 0,
		MANUAL_MAPPING = 1,
		MANUAL_LAUNCH = 2
	}

	public interface IContext
	{
		IContext Start();
		void Launch();
		object GetContextView();
		void AddView(object view);
		void RemoveView(object view);
		void OnRemove();
	}

	public interface IContextView
	{
		IContext context { get; set; }
	}
}

namespace strange.extensions.context.impl
{
	using strange.extensions.context.api;

	public class Context : IContext
	{
		/// <summary>The first context made; views that find no ContextView above them register here.</summary>
		public static Context firstContext;

		public object contextView;
		protected bool autoStartup;

		public Context() { }

		public Context(object view, ContextStartupFlags flags)
		{
			if (firstContext == null || firstContext.GetContextView() == null)
			{
				firstContext = this;
			}
			else
			{
				firstContext.AddContext(this);
			}
			SetContextView(view);
			addCoreComponents();
			autoStartup = (flags & ContextStartupFlags.MANUAL_LAUNCH) != ContextStartupFlags.MANUAL_LAUNCH;
			if ((flags & ContextStartupFlags.MANUAL_MAPPING) != ContextStartupFlags.MANUAL_MAPPING)
			{
				Start();
			}
		}

		public Context(object view) : this(view, ContextStartupFlags.AUTOMATIC) { }

		public Context(object view, bool autoMapping) : this(view, autoMapping ? ContextStartupFlags.MANUAL_MAPPING : ContextStartupFlags.MANUAL_MAPPING | ContextStartupFlags.MANUAL_LAUNCH) { }

		public virtual Context SetContextView(object view)
		{
			contextView = view;
			return this;
		}

		public object GetContextView() { return contextView; }

		public virtual IContext Start()
		{
			instantiateCoreComponents();
			mapBindings();
			postBindings();
			if (autoStartup)
			{
				Launch();
			}
			return this;
		}

		/// <summary>
		/// Launch is empty here, and MVCSContext does not override it. strange's MVCSContext.Launch
		/// dispatches ContextEvent.START.
		/// </summary>
		public virtual void Launch() { }
		protected virtual void addCoreComponents() { }
		protected virtual void instantiateCoreComponents() { }
		protected virtual void mapBindings() { }
		protected virtual void postBindings() { }
		public virtual void AddContext(Context context) { }
		public virtual void AddView(object view) { }
		public virtual void RemoveView(object view) { }

		public virtual void OnRemove()
		{
			if (firstContext == this)
			{
				firstContext = null;
			}
		}
	}

	public class CrossContext : Context
	{
		InjectionBinder _injectionBinder;

		public CrossContext() { }
		public CrossContext(object view, ContextStartupFlags flags) : base(view, flags) { }
		public CrossContext(object view) : base(view) { }
		public CrossContext(object view, bool autoMapping) : base(view, autoMapping) { }

		public InjectionBinder crossContextBinder { get; set; }

		public IInjectionBinder injectionBinder
		{
			get
			{
				if (_injectionBinder == null)
				{
					_injectionBinder = new InjectionBinder();
					if (crossContextBinder == null)
					{
						crossContextBinder = new InjectionBinder();
					}
					_injectionBinder.crossContextBinder = crossContextBinder;
				}
				return _injectionBinder;
			}
			set { _injectionBinder = (InjectionBinder)value; }
		}

		public override void AddContext(Context context)
		{
			if (context is CrossContext cross)
			{
				var shared = ((InjectionBinder)injectionBinder).crossContextBinder;
				cross.crossContextBinder = shared;
				if (cross._injectionBinder != null)
				{
					cross._injectionBinder.crossContextBinder = shared;
				}
			}
		}
	}

	public class MVCSContext : CrossContext
	{
		public ICommandBinder commandBinder { get; set; }
		public IMediationBinder mediationBinder { get; set; }

		public MVCSContext() { }
		public MVCSContext(MonoBehaviour view) : base(view) { }
		public MVCSContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }
		public MVCSContext(MonoBehaviour view, bool autoMapping) : base(view, autoMapping) { }

		public override Context SetContextView(object view)
		{
			contextView = ((MonoBehaviour)view).gameObject;
			return this;
		}

		protected override void addCoreComponents()
		{
			injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
			injectionBinder.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
			injectionBinder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
			// ICommandBinder maps to the plain CommandBinder, which runs commands only through
			// ReactTo. strange's MVCSContext maps it to EventCommandBinder and also binds the
			// context's event dispatchers.
			injectionBinder.Bind<ICommandBinder>().To<CommandBinder>().ToSingleton();
			injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
		}

		protected override void instantiateCoreComponents()
		{
			commandBinder = injectionBinder.GetInstance<ICommandBinder>();
			mediationBinder = injectionBinder.GetInstance<IMediationBinder>();
		}

		/// <summary>Binds every [Implements] class in the given namespaces.</summary>
		public void ScanForAnnotatedClasses(params string[] namespaces)
		{
			((InjectionBinder)injectionBinder).ScanForAnnotatedClasses(namespaces);
		}

		public override void AddView(object view) { mediationBinder.RegisterView((IView)view); }
		public override void RemoveView(object view) { mediationBinder.UnregisterView((IView)view); }
	}

	public class ContextView : MonoBehaviour, IContextView
	{
		public IContext context { get; set; }

		protected virtual void OnDestroy()
		{
			if (context != null)
			{
				context.OnRemove();
			}
		}
	}
}
