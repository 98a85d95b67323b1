// Stand-in for the game engine's serialization: which fields count as serialized (public or
// [SerializeField], not [NonSerialized]), Instantiate's deep copy with references inside the copied
// tree remapped, JsonUtility on Newtonsoft, and the plain prefab files that Resources.Load reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();

		internal static FieldInfo[] SerializedFields(Type type)
		{
			lock (serialized)
			{
				if (!serialized.TryGetValue(type, out var fields))
				{
					var list = new List<FieldInfo>();
					for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
					{
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute)))
							{
								continue;
							}
							if (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
							{
								list.Add(f);
							}
						}
					}
					fields = list.ToArray();
					serialized[type] = fields;
				}
				return fields;
			}
		}

		internal static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false)
				&& !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null && !t.IsGenericTypeDefinition;
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(original, map);
			foreach (var pair in map.ToArray())
			{
				if (pair.Key is Component c && !(c is Transform))
				{
					CopyFields(c, (Component)pair.Value, map);
				}
				else if (pair.Key is Transform t)
				{
					var nt = (Transform)pair.Value;
					nt.localPosition = t.localPosition;
					nt.localRotation = t.localRotation;
					nt.localScale = t.localScale;
					if (t is RectTransform rt && nt is RectTransform nrt)
					{
						nrt.anchoredPosition = rt.anchoredPosition;
						nrt.sizeDelta = rt.sizeDelta;
						nrt.anchorMin = rt.anchorMin;
						nrt.anchorMax = rt.anchorMax;
						nrt.pivot = rt.pivot;
					}
				}
			}
			copy.name = original.name + "(Clone)";
			foreach (var go in copy.SelfAndDescendants())
			{
				go.isAsset = false;
			}
			if (parent != null)
			{
				copy.transform.parent_Set(parent);
			}
			else
			{
				EngineLoop.AddRoot(copy);
			}
			if (copy.activeInHierarchy)
			{
				EngineLoop.Activate(copy);
			}
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.name, true);
			go.tag = original.tag;
			go.layer = original.layer;
			if (!original.activeSelf)
			{
				go.SetActiveSilently(false);
			}
			map[original] = go;
			map[original.transform] = go.transform;
			foreach (var c in original.components.Skip(1))
			{
				if (c.destroyed)
				{
					continue;
				}
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.AddAssetComponent(nc);
				if (c is Behaviour b && !b.enabled)
				{
					((Behaviour)nc).SetEnabledSilently(false);
				}
				map[c] = nc;
			}
			foreach (var child in original.transform.children)
			{
				var cc = CopyTree(child.gameObject, map);
				cc.transform.parent_Set(go.transform);
			}
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (var f in SerializedFields(from.GetType()))
			{
				// A field of a type the engine does not serialize (a signal, a delegate, a plain
				// class) keeps the value the copy's initializer gave it.
				if (IsSerializableType(f.FieldType))
				{
					f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
				}
			}
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsArray)
			{
				return IsSerializableType(t.GetElementType());
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return IsSerializableType(t.GetGenericArguments()[0]);
			}
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsSerializableClass(t);
		}

		static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
		{
			if (value == null)
			{
				return null;
			}
			if (value is Object o)
			{
				return map.TryGetValue(o, out var mapped) ? mapped : o;
			}
			if (value is Array array)
			{
				var et = array.GetType().GetElementType();
				var copy = Array.CreateInstance(et, array.Length);
				for (var i = 0; i < array.Length; i++)
				{
					copy.SetValue(CopyValue(array.GetValue(i), et, map), i);
				}
				return copy;
			}
			var vt = value.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				var et = vt.GetGenericArguments()[0];
				var copy = (IList)Activator.CreateInstance(vt);
				foreach (var item in (IList)value)
				{
					copy.Add(CopyValue(item, et, map));
				}
				return copy;
			}
			if (IsSerializableClass(vt))
			{
				var copy = Activator.CreateInstance(vt);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}

		internal static object CopyObject(Object original)
		{
			var copy = Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, copy, new Dictionary<Object, Object>());
			return copy;
		}
	}

	/// <summary>Serialized fields only (public or [SerializeField]), as the engine's JSON does.</summary>
	class UnityFieldsResolver : DefaultContractResolver
	{
		internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			ContractResolver = new UnityFieldsResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
		};

		protected override List<MemberInfo> GetSerializableMembers(Type objectType)
		{
			return Cloner.SerializedFields(objectType).Cast<MemberInfo>().ToList();
		}

		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			var p = base.CreateProperty(member, memberSerialization);
			p.Readable = true;
			p.Writable = true;
			return p;
		}
	}

	public static class JsonUtility
	{
		public static string ToJson(object obj) { return ToJson(obj, false); }
		/// <summary>
		/// Newtonsoft writes some things here that Unity's JsonUtility skips, such as dictionaries.
		/// </summary>
		public static string ToJson(object obj, bool prettyPrint) { return obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, UnityFieldsResolver.Settings); }
		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		/// <summary>
		/// Types derived from Object are not refused here, unlike Unity's FromJson, which throws
		/// for them and leaves them to FromJsonOverwrite.
		/// </summary>
		public static object FromJson(string json, Type type) { return JsonConvert.DeserializeObject(json, type, UnityFieldsResolver.Settings); }
		public static void FromJsonOverwrite(string json, object objectToOverwrite) { JsonConvert.PopulateObject(json, objectToOverwrite, UnityFieldsResolver.Settings); }
	}

	/// <summary>
	/// Reads assets from the Resources folder at the repo root: "path.prefab" is a plain JSON prefab
	/// ({"name", "active", "components": [{"type", "fields": {..}}], "children": [..]}; a field naming
	/// another node takes its path in the prefab, "." for the root, or {"resource": "path"}),
	/// "path.asset" a ScriptableObject ({"type", "fields"}), .txt/.json/.csv/.bytes/.xml a TextAsset.
	/// Art that is not there (sprites, textures, materials, fonts, audio) loads as a blank placeholder.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
		static readonly string[] textExtensions = { ".txt", ".json", ".csv", ".bytes", ".xml" };

		public static string Folder { get { return Settings.Get("UNITY_RESOURCES_PATH", Path.Combine(Settings.Root, "Resources")); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			lock (cache)
			{
				if (cache.TryGetValue((path, systemTypeInstance), out var hit) && hit != null)
				{
					return hit;
				}
				var loaded = LoadUncached(path, systemTypeInstance);
				if (loaded != null)
				{
					cache[(path, systemTypeInstance)] = loaded;
				}
				return loaded;
			}
		}

		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

		public static ResourceRequest LoadAsync(string path, Type type)
		{
			// The load runs at once and the request is already done on return, unlike Unity, where
			// it finishes on a later frame.
			var request = new ResourceRequest { asset = Load(path, type) };
			request.Complete();
			return request;
		}

		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

		public static Object[] LoadAll(string path, Type type)
		{
			var dir = Path.Combine(Folder, path);
			if (!Directory.Exists(dir))
			{
				var single = Load(path, type);
				return single != null ? new[] { single } : new Object[0];
			}
			return Directory.GetFiles(dir)
				.Select(f => Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/'))
				.Distinct()
				.Select(p => Load(p, type))
				.Where(o => o != null)
				.ToArray();
		}

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which frees the asset's memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		/// <summary>
		/// Returns an operation that is already complete and unloads nothing, unlike Unity.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }

		static Object LoadUncached(string path, Type type)
		{
			var basePath = Path.Combine(Folder, path);
			if ((type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && File.Exists(basePath + ".prefab"))
			{
				var go = Prefabs.Read(File.ReadAllText(basePath + ".prefab"), Path.GetFileName(path));
				return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
			}
			if (File.Exists(basePath + ".asset") && (type == typeof(Object) || typeof(ScriptableObject).IsAssignableFrom(type)))
			{
				var so = Prefabs.ReadAsset(File.ReadAllText(basePath + ".asset"));
				return type.IsInstanceOfType(so) ? so : null;
			}
			if (type == typeof(TextAsset) || type == typeof(Object))
			{
				foreach (var ext in textExtensions)
				{
					if (File.Exists(basePath + ext))
					{
						return new TextAsset(File.ReadAllBytes(basePath + ext)) { name = Path.GetFileName(path) };
					}
				}
			}
			// Missing art gives a blank object in this stub, unlike Unity's Resources.Load, which
			// gives null.
			if (Placeholders.IsArt(type))
			{
				return Placeholders.Blank(type, Path.GetFileName(path));
			}
			return null;
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	static class Placeholders
	{
		internal static bool IsArt(Type type)
		{
			return typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject)
				&& type != typeof(Object) && type != typeof(TextAsset) && !typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract;
		}

		internal static Object Blank(Type type, string name)
		{
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
	}

	static class Prefabs
	{
		internal static GameObject Read(string json, string name)
		{
			var node = JObject.Parse(json);
			var fills = new List<(Component, JObject)>();
			var root = Build(node, fills, name);
			foreach (var (component, fields) in fills)
			{
				Apply(component, fields, root);
			}
			foreach (var go in root.SelfAndDescendants().ToArray())
			{
				foreach (var c in go.components.Skip(1).ToArray())
				{
					FillBlanks(c, 0);
				}
			}
			return root;
		}

		internal static ScriptableObject ReadAsset(string json)
		{
			var node = JObject.Parse(json);
			var type = FindType((string)node["type"]);
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			if (node["fields"] is JObject fields)
			{
				JsonConvert.PopulateObject(fields.ToString(), so, UnityFieldsResolver.Settings);
			}
			return so;
		}

		static GameObject Build(JObject node, List<(Component, JObject)> fills, string fallbackName)
		{
			var go = new GameObject((string)node["name"] ?? fallbackName, true);
			if (node["active"] != null && !(bool)node["active"])
			{
				go.SetActiveSilently(false);
			}
			if (node["components"] is JArray components)
			{
				foreach (JObject c in components)
				{
					var type = FindType((string)c["type"]);
					if (typeof(Transform).IsAssignableFrom(type))
					{
						continue;
					}
					var component = (Component)Activator.CreateInstance(type, true);
					go.AddAssetComponent(component);
					if (c["fields"] is JObject fields)
					{
						fills.Add((component, fields));
					}
				}
			}
			if (node["children"] is JArray children)
			{
				foreach (JObject child in children)
				{
					Build(child, fills, "GameObject").transform.parent_Set(go.transform);
				}
			}
			return go;
		}

		internal static Type FindType(string name)
		{
			var matches = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
				.Where(t => t.FullName == name || t.Name == name)
				.ToArray();
			return matches.FirstOrDefault(t => t.FullName == name) ?? matches.FirstOrDefault()
				?? throw new InvalidOperationException("Prefab names an unknown type: " + name);
		}

		static void Apply(Component component, JObject fields, GameObject root)
		{
			var all = Cloner.SerializedFields(component.GetType());
			foreach (var prop in fields.Properties())
			{
				var f = all.FirstOrDefault(x => x.Name == prop.Name);
				if (f == null)
				{
					throw new InvalidOperationException("Prefab sets unknown field " + component.GetType().Name + "." + prop.Name);
				}
				f.SetValue(component, Convert(prop.Value, f.FieldType, root));
			}
		}

		static object Convert(JToken token, Type type, GameObject root)
		{
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (token.Type == JTokenType.Null)
				{
					return null;
				}
				if (token is JObject o && o["resource"] != null)
				{
					return Resources.Load((string)o["resource"], type);
				}
				var path = (string)token;
				var t = path == "." ? root.transform : root.transform.Find(path);
				if (t == null)
				{
					throw new InvalidOperationException("Prefab " + root.name + " refers to a missing node " + path);
				}
				return type == typeof(GameObject) ? t.gameObject : type.IsInstanceOfType(t) ? t : t.GetComponent(type);
			}
			if (type.IsArray && token is JArray arr)
			{
				var et = type.GetElementType();
				var a = Array.CreateInstance(et, arr.Count);
				for (var i = 0; i < arr.Count; i++)
				{
					a.SetValue(Convert(arr[i], et, root), i);
				}
				return a;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && token is JArray list)
			{
				var et = type.GetGenericArguments()[0];
				var l = (IList)Activator.CreateInstance(type);
				foreach (var item in list)
				{
					l.Add(Convert(item, et, root));
				}
				return l;
			}
			if (Cloner.IsSerializableClass(type) && token is JObject obj)
			{
				var instance = Activator.CreateInstance(type);
				foreach (var prop in obj.Properties())
				{
					var f = Cloner.SerializedFields(type).First(x => x.Name == prop.Name);
					f.SetValue(instance, Convert(prop.Value, f.FieldType, root));
				}
				return instance;
			}
			return token.ToObject(type, JsonSerializer.Create(UnityFieldsResolver.Settings));
		}

		/// <summary>Serialized fields of the project's types that the file leaves unset get what the engine would give them: a blank child for a component or GameObject, a blank placeholder for art, "" and empty lists. The engine's own components keep theirs as they are.</summary>
		internal static void FillBlanks(object target, int depth)
		{
			foreach (var f in Cloner.SerializedFields(target.GetType()))
			{
				var value = f.GetValue(target);
				var type = f.FieldType;
				if ((value != null && !(value is Object o && o.destroyed)) || f.DeclaringType.Assembly == typeof(Object).Assembly)
				{
					continue;
				}
				if (type == typeof(string))
				{
					f.SetValue(target, "");
				}
				else if (type.IsArray && type.GetArrayRank() == 1)
				{
					f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
				}
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				{
					f.SetValue(target, Activator.CreateInstance(type));
				}
				else if (target is Component owner && depth < 3 && (type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)))
				{
					var child = new GameObject(f.Name, true);
					child.transform.parent_Set(owner.transform);
					if (type == typeof(GameObject))
					{
						f.SetValue(target, child);
					}
					else if (typeof(Transform).IsAssignableFrom(type))
					{
						f.SetValue(target, child.transform);
					}
					else
					{
						var c = (Component)Activator.CreateInstance(type, true);
						child.AddAssetComponent(c);
						f.SetValue(target, c);
						FillBlanks(c, depth + 1);
					}
				}
				else if (Placeholders.IsArt(type))
				{
					f.SetValue(target, Placeholders.Blank(type, f.Name));
				}
				else if (Cloner.IsSerializableClass(type) && depth < 3)
				{
					var instance = Activator.CreateInstance(type);
					f.SetValue(target, instance);
					FillBlanks(instance, depth + 1);
				}
			}
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset() : this(new byte[0]) { }
		public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text)) { }
		internal TextAsset(byte[] data) { this.data = data; }

		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
	}
}
