// Stand-in for the strange ioc framework's mediation: a View registers with the context of the
// nearest ContextView above it when it wakes (or, failing that, at Start, with the first context);
// the mediators bound to its type are added to its GameObject, injected with the view, and get
// OnRegister; OnRemove runs when the view is destroyed.
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using UnityEngine;

namespace strange.extensions.mediation.api
{
	public interface IView
	{
		bool requiresContext { get; set; }
		bool registeredWithContext { get; set; }
		bool autoRegisterWithContext { get; }
	}

	public interface IMediationBinding
	{
		IMediationBinding To<T>();
		IMediationBinding ToMediator<T>();
	}

	public interface IMediationBinder
	{
		IMediationBinding Bind<T>();
		IMediationBinding BindView<T>();
		void RegisterView(IView view);
		void UnregisterView(IView view);
	}
}

namespace strange.extensions.mediation.impl
{
	using strange.extensions.mediation.api;

	public class View : MonoBehaviour, IView
	{
		public bool requiresContext { get; set; } = true;
		public bool registeredWithContext { get; set; }
		public virtual bool autoRegisterWithContext { get { return true; } }

		protected virtual void Awake()
		{
			if (autoRegisterWithContext && !registeredWithContext)
			{
				BubbleToContext(true, false);
			}
		}

		protected virtual void Start()
		{
			if (autoRegisterWithContext && !registeredWithContext)
			{
				BubbleToContext(true, true);
			}
		}

		protected virtual void OnDestroy()
		{
			if (registeredWithContext)
			{
				BubbleToContext(false, false);
			}
		}

		void BubbleToContext(bool toAdd, bool finalTry)
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var contextView = t.GetComponent<ContextView>();
				if (contextView != null && contextView.context != null)
				{
					if (toAdd)
					{
						contextView.context.AddView(this);
					}
					else
					{
						contextView.context.RemoveView(this);
					}
					return;
				}
			}
			// requiresContext is never read here, so a view that finds no context stays
			// unregistered and raises no error. strange throws a MediationException when a view
			// that requires a context finds none on its final try.
			if (toAdd && finalTry && Context.firstContext != null)
			{
				Context.firstContext.AddView(this);
			}
		}
	}

	public class Mediator : MonoBehaviour
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		public virtual void PreRegister() { }
		public virtual void OnRegister() { }
		public virtual void OnRemove() { }
	}

	public class MediationBinding : IMediationBinding
	{
		internal readonly List<Type> mediators = new List<Type>();

		public IMediationBinding To<T>() { mediators.Add(typeof(T)); return this; }
		public IMediationBinding ToMediator<T>() { return To<T>(); }
	}

	public class MediationBinder : IMediationBinder
	{
		readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public IMediationBinding Bind<T>()
		{
			if (!bindings.TryGetValue(typeof(T), out var binding))
			{
				binding = new MediationBinding();
				bindings[typeof(T)] = binding;
			}
			return binding;
		}

		public IMediationBinding BindView<T>() { return Bind<T>(); }

		public void RegisterView(IView view)
		{
			view.registeredWithContext = true;
			var binder = (InjectionBinder)injectionBinder;
			binder.Inject(view);
			if (!bindings.TryGetValue(view.GetType(), out var binding))
			{
				return;
			}
			var behaviour = (MonoBehaviour)view;
			foreach (var mediatorType in binding.mediators)
			{
				var values = new Dictionary<Type, object>();
				for (var t = view.GetType(); t != null && t != typeof(View); t = t.BaseType)
				{
					values[t] = view;
				}
				binder.PushValues(values);
				Mediator mediator;
				try
				{
					mediator = (Mediator)behaviour.gameObject.AddComponent(mediatorType);
					binder.Inject(mediator);
				}
				finally
				{
					binder.PopValues();
				}
				mediator.PreRegister();
				mediator.OnRegister();
			}
		}

		public void UnregisterView(IView view)
		{
			if (!bindings.TryGetValue(view.GetType(), out var binding))
			{
				return;
			}
			var behaviour = (MonoBehaviour)view;
			foreach (var mediatorType in binding.mediators)
			{
				var mediator = (Mediator)behaviour.GetComponent(mediatorType);
				if (mediator != null)
				{
					mediator.OnRemove();
				}
			}
		}
	}
}
