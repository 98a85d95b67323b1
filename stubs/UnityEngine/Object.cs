// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): not a renderer; it keeps the lifecycle rules the code relies on
// (Awake on AddComponent, OnEnable/OnDisable, Start before the first Update, Destroy at the end
// of the frame with OnDestroy, destroyed objects comparing equal to null), Instantiate by cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61, DontSave = 52 }

	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }
		public HideFlags hideFlags { get; set; }

		/// <summary>
		/// The runtime hash code stands in for the ID in this stub, so two live objects can share a
		/// value, unlike Unity, whose instance IDs are unique among loaded objects.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
		public override int GetHashCode() { return GetInstanceID(); }

		public static bool operator ==(Object x, Object y)
		{
			var xNull = ReferenceEquals(x, null) || x.destroyed;
			var yNull = ReferenceEquals(y, null) || y.destroyed;
			if (xNull || yNull)
			{
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return !(o == null); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
			{
				return;
			}
			if (t > 0f)
			{
				EngineLoop.After(t, () => Destroy(obj));
			}
			else
			{
				EngineLoop.QueueDestroy(obj);
			}
		}

		public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
		/// <summary>
		/// allowDestroyingAssets is ignored in this stub, unlike Unity, which refuses to destroy an
		/// asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineLoop.DestroyNow(obj); }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which keeps the target's root alive across
		/// scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		/// <summary>
		/// worldPositionStays is ignored in this stub and the clone is parented as with
		/// Instantiate(original, parent), unlike Unity, where true keeps the clone's world position
		/// and rotation.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }
		public static Object Instantiate(Object original) { return Instantiate(original, (Transform)null); }
		/// <summary>
		/// worldPositionStays is ignored here as well.
		/// </summary>
		public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) { return Instantiate(original, parent); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original, (Transform)null);
			var go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null)
			{
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			var copy = Instantiate(original, position, rotation);
			var go = copy as GameObject ?? (copy as Component)?.gameObject;
			go?.transform.SetParent(parent, true);
			return copy;
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			if (original is GameObject go)
			{
				return Cloner.Clone(go, parent);
			}
			if (original is Component c)
			{
				var clone = Cloner.Clone(c.gameObject, parent);
				var index = Array.IndexOf(c.gameObject.components.ToArray(), c);
				return clone.components[index];
			}
			var copy = (Object)Cloner.CopyObject(original);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var root in EngineLoop.Roots)
			{
				foreach (var go in root.SelfAndDescendants())
				{
					if (!go.activeInHierarchy)
					{
						continue;
					}
					if (type.IsInstanceOfType(go))
					{
						found.Add(go);
					}
					found.AddRange(go.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		bool _activeSelf = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (var t in components)
			{
				AddComponent(t);
			}
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			// Every GameObject here starts with a RectTransform, unlike Unity, which gives a plain
			// Transform to objects that are not UI.
			var t = new RectTransform();
			Attach(t);
			if (!asset)
			{
				EngineLoop.AddRoot(this);
			}
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return _activeSelf; } }
		public bool isStatic { get; set; }
		/// <summary>
		/// Always the default Scene in this stub, unlike Unity, which returns the scene the object
		/// belongs to.
		/// </summary>
		public Scene scene { get { return default; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed)
				{
					return false;
				}
				for (var t = transform; t != null; t = t.parent)
				{
					if (!t.gameObject._activeSelf)
					{
						return false;
					}
				}
				return !isAsset && !transform.root.gameObject.isAsset;
			}
		}

		public bool CompareTag(string t) { return tag == t; }

		internal void SetActiveSilently(bool value) { _activeSelf = value; }

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
			{
				return;
			}
			var wasActive = activeInHierarchy;
			_activeSelf = value;
			var isActive = activeInHierarchy;
			if (!wasActive && isActive)
			{
				EngineLoop.Activate(this);
			}
			else if (wasActive && !isActive)
			{
				EngineLoop.Deactivate(this);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				return transform;
			}
			var c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			foreach (var required in componentType.GetCustomAttributes<RequireComponent>(true))
			{
				foreach (var r in new[] { required.m_Type0, required.m_Type1, required.m_Type2 })
				{
					if (r != null && GetComponent(r) == null)
					{
						AddComponent(r);
					}
				}
			}
			if (!isAsset && activeInHierarchy)
			{
				EngineLoop.Awaken(c);
			}
			return c;
		}

		internal void AddAssetComponent(Component c) { Attach(c); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => (c.GetType().Name == type || c.GetType().FullName == type) && !c.destroyed);
		}

		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
		public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type, bool includeInactive) { return GetComponentsInChildren(type, includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
		public void GetComponentsInChildren<T>(List<T> result) { GetComponentsInChildren(false, result); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return SelfAndDescendants()
				.Where(go => includeInactive || go.activeInHierarchy || go.isAsset)
				.SelectMany(go => go.GetComponents(type))
				.ToArray();
		}

		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		/// <summary>
		/// Parents are searched whether or not they are active in this stub, unlike Unity's
		/// GetComponentInParent, which by default skips inactive GameObjects.
		/// </summary>
		public Component GetComponentInParent(Type type)
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

		/// <summary>
		/// includeInactive is ignored and inactive parents are always included in this stub, unlike
		/// Unity, which leaves them out when it is false.
		/// </summary>
		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			var list = new List<T>();
			for (var t = transform; t != null; t = t.parent)
			{
				list.AddRange(t.gameObject.GetComponents<T>());
			}
			return list.ToArray();
		}

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (var child in transform.children.ToArray())
			{
				foreach (var go in child.gameObject.SelfAndDescendants())
				{
					yield return go;
				}
			}
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		/// <summary>
		/// options is ignored in this stub, so a message that nothing handles passes silently,
		/// unlike Unity, which logs an error under RequireReceiver.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToArray())
			{
				EngineLoop.CallMessage(c, methodName, value);
			}
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (var go in SelfAndDescendants().ToArray())
			{
				go.SendMessage(methodName, null, options);
			}
		}

		/// <summary>Finds an active GameObject by name, or by path ("Root/Child").</summary>
		public static GameObject Find(string name)
		{
			var path = name.TrimStart('/').Split('/');
			foreach (var root in EngineLoop.Roots.ToArray())
			{
				if (path.Length == 1)
				{
					var hit = root.SelfAndDescendants().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
					if (hit != null)
					{
						return hit;
					}
				}
				else if (root.name == path[0] && root.activeInHierarchy)
				{
					var t = root.transform.Find(string.Join("/", path.Skip(1)));
					if (t != null && t.gameObject.activeInHierarchy)
					{
						return t.gameObject;
					}
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
			return EngineLoop.Roots.SelectMany(r => r.SelfAndDescendants()).Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Scene
	{
		/// <summary>
		/// Fixed in this stub, unlike Unity, which gives the name of the loaded scene.
		/// </summary>
		public string name { get { return "Main"; } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public void GetComponents<T>(List<T> results) { gameObject.GetComponents(results); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { gameObject.GetComponentsInChildren(includeInactive, result); }
		public void GetComponentsInChildren<T>(List<T> result) { gameObject.GetComponentsInChildren(result); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObject.GetComponentsInChildren(type, includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public Component GetComponentInParent(Type type) { return gameObject.GetComponentInParent(type); }
		public T[] GetComponentsInParent<T>() { return gameObject.GetComponentsInParent<T>(); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { return gameObject.GetComponentsInParent<T>(includeInactive); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
				{
					return;
				}
				_enabled = value;
				if (gameObject != null && gameObject.activeInHierarchy && this is MonoBehaviour mb && EngineLoop.IsAwake(mb))
				{
					EngineLoop.CallMessage(mb, value ? "OnEnable" : "OnDisable", null);
					if (value)
					{
						EngineLoop.ScheduleStart(mb);
					}
				}
			}
		}

		internal void SetEnabledSilently(bool value) { _enabled = value; }

		public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout { get; set; }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)EngineLoop.Method(GetType(), methodName).Invoke(this, null)); }
		public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine((IEnumerator)EngineLoop.Method(GetType(), methodName).Invoke(this, new[] { value })); }
		public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutine(this, routine); }
		public void StopCoroutine(string methodName) { EngineLoop.StopCoroutine(this, methodName); }
		public void StopAllCoroutines() { EngineLoop.StopAllCoroutines(this); }

		public void Invoke(string methodName, float time) { EngineLoop.Invoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }
		public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			EngineLoop.CallMessage(so, "Awake", null);
			EngineLoop.CallMessage(so, "OnEnable", null);
			return so;
		}
	}
}
