// Stand-in for the strange ioc framework's signals: typed listeners, one-shot listeners, and the
// untyped base listener through which the signal command binder reacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace strange.extensions.signal.api
{
	public interface IBaseSignal
	{
		void Dispatch(object[] args);
		void AddListener(Action<IBaseSignal, object[]> callback);
		void AddOnce(Action<IBaseSignal, object[]> callback);
		void RemoveListener(Action<IBaseSignal, object[]> callback);
		List<Type> GetTypes();
	}
}

namespace strange.extensions.signal.impl
{
	using strange.extensions.signal.api;

	public class BaseSignal : IBaseSignal
	{
		readonly List<Action<IBaseSignal, object[]>> baseListeners = new List<Action<IBaseSignal, object[]>>();
		readonly List<Action<IBaseSignal, object[]>> baseOnce = new List<Action<IBaseSignal, object[]>>();

		public void Dispatch(object[] args)
		{
			foreach (var l in baseListeners.ToArray())
			{
				l(this, args);
			}
			var once = baseOnce.ToArray();
			baseOnce.Clear();
			foreach (var l in once)
			{
				l(this, args);
			}
		}

		public virtual List<Type> GetTypes() { return new List<Type>(); }

		public void AddListener(Action<IBaseSignal, object[]> callback) { if (!baseListeners.Contains(callback)) baseListeners.Add(callback); }
		public void AddOnce(Action<IBaseSignal, object[]> callback) { if (!baseOnce.Contains(callback)) baseOnce.Add(callback); }
		public void RemoveListener(Action<IBaseSignal, object[]> callback) { baseListeners.Remove(callback); baseOnce.Remove(callback); }

		protected static void Invoke<D>(List<D> listeners, List<D> once, Action<D> call)
		{
			foreach (var l in listeners.ToArray())
			{
				call(l);
			}
			var o = once.ToArray();
			once.Clear();
			foreach (var l in o)
			{
				call(l);
			}
		}
	}

	public class Signal : BaseSignal
	{
		readonly List<Action> listeners = new List<Action>();
		readonly List<Action> once = new List<Action>();

		public void AddListener(Action callback) { if (!listeners.Contains(callback)) listeners.Add(callback); }
		public void AddOnce(Action callback) { if (!once.Contains(callback)) once.Add(callback); }
		public void RemoveListener(Action callback) { listeners.Remove(callback); once.Remove(callback); }
		public void RemoveAllListeners() { listeners.Clear(); once.Clear(); }

		public void Dispatch()
		{
			Invoke(listeners, once, l => l());
			base.Dispatch(null);
		}
	}

	public class Signal<T> : BaseSignal
	{
		readonly List<Action<T>> listeners = new List<Action<T>>();
		readonly List<Action<T>> once = new List<Action<T>>();

		public void AddListener(Action<T> callback) { if (!listeners.Contains(callback)) listeners.Add(callback); }
		public void AddOnce(Action<T> callback) { if (!once.Contains(callback)) once.Add(callback); }
		public void RemoveListener(Action<T> callback) { listeners.Remove(callback); once.Remove(callback); }
		public void RemoveAllListeners() { listeners.Clear(); once.Clear(); }
		public override List<Type> GetTypes() { return new List<Type> { typeof(T) }; }

		public void Dispatch(T type1)
		{
			Invoke(listeners, once, l => l(type1));
			base.Dispatch(new object[] { type1 });
		}
	}

	public class Signal<T, U> : BaseSignal
	{
		readonly List<Action<T, U>> listeners = new List<Action<T, U>>();
		readonly List<Action<T, U>> once = new List<Action<T, U>>();

		public void AddListener(Action<T, U> callback) { if (!listeners.Contains(callback)) listeners.Add(callback); }
		public void AddOnce(Action<T, U> callback) { if (!once.Contains(callback)) once.Add(callback); }
		public void RemoveListener(Action<T, U> callback) { listeners.Remove(callback); once.Remove(callback); }
		public void RemoveAllListeners() { listeners.Clear(); once.Clear(); }
		public override List<Type> GetTypes() { return new List<Type> { typeof(T), typeof(U) }; }

		public void Dispatch(T type1, U type2)
		{
			Invoke(listeners, once, l => l(type1, type2));
			base.Dispatch(new object[] { type1, type2 });
		}
	}

	public class Signal<T, U, V> : BaseSignal
	{
		readonly List<Action<T, U, V>> listeners = new List<Action<T, U, V>>();
		readonly List<Action<T, U, V>> once = new List<Action<T, U, V>>();

		public void AddListener(Action<T, U, V> callback) { if (!listeners.Contains(callback)) listeners.Add(callback); }
		public void AddOnce(Action<T, U, V> callback) { if (!once.Contains(callback)) once.Add(callback); }
		public void RemoveListener(Action<T, U, V> callback) { listeners.Remove(callback); once.Remove(callback); }
		public void RemoveAllListeners() { listeners.Clear(); once.Clear(); }
		public override List<Type> GetTypes() { return new List<Type> { typeof(T), typeof(U), typeof(V) }; }

		public void Dispatch(T type1, U type2, V type3)
		{
			Invoke(listeners, once, l => l(type1, type2, type3));
			base.Dispatch(new object[] { type1, type2, type3 });
		}
	}

	public class Signal<T, U, V, W> : BaseSignal
	{
		readonly List<Action<T, U, V, W>> listeners = new List<Action<T, U, V, W>>();
		readonly List<Action<T, U, V, W>> once = new List<Action<T, U, V, W>>();

		public void AddListener(Action<T, U, V, W> callback) { if (!listeners.Contains(callback)) listeners.Add(callback); }
		public void AddOnce(Action<T, U, V, W> callback) { if (!once.Contains(callback)) once.Add(callback); }
		public void RemoveListener(Action<T, U, V, W> callback) { listeners.Remove(callback); once.Remove(callback); }
		public void RemoveAllListeners() { listeners.Clear(); once.Clear(); }
		public override List<Type> GetTypes() { return new List<Type> { typeof(T), typeof(U), typeof(V), typeof(W) }; }

		public void Dispatch(T type1, U type2, V type3, W type4)
		{
			Invoke(listeners, once, l => l(type1, type2, type3, type4));
			base.Dispatch(new object[] { type1, type2, type3, type4 });
		}
	}
}
