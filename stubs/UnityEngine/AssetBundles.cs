// Stand-in for the game engine's asset bundles, their manifest, the bundle cache (Caching) and the
// WWW download. A bundle here is a folder of plain files, one per asset, named after the asset
// (prefabs as plain prefab files, text as is, the manifest as JSON). WWW reads a bundle from a
// local folder (file:// or a path) or downloads it over HTTP on System.Net.Http: a GET of the
// bundle's URL answers the list of its files, one name a line, and each file is then fetched
// from URL/name. LoadFromCacheOrDownload keeps bundles in a cache folder under
// temporaryCachePath, keyed as the engine does by the URL's last part and the version.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public struct Hash128 : IEquatable<Hash128>
	{
		readonly string value;

		Hash128(string value) { this.value = value; }

		public bool isValid { get { return !string.IsNullOrEmpty(value); } }

		/// <summary>
		/// Keeps the string as given, only lowercased, whereas Unity reads it as a 128-bit hex
		/// value; two hashes are equal here only when their strings match.
		/// </summary>
		public static Hash128 Parse(string hashString) { return new Hash128((hashString ?? "").ToLowerInvariant()); }

		public override string ToString() { return value ?? "00000000000000000000000000000000"; }
		public bool Equals(Hash128 other) { return ToString() == other.ToString(); }
		public override bool Equals(object obj) { return obj is Hash128 h && Equals(h); }
		public override int GetHashCode() { return ToString().GetHashCode(); }
		public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
		public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	/// <summary>A loaded bundle: its files are read into memory when it is loaded, as the engine does.</summary>
	public class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		bool unloaded;

		internal AssetBundle(string folder, string name)
		{
			this.name = name;
			foreach (var file in Directory.GetFiles(folder))
			{
				files[Path.GetFileName(file)] = File.ReadAllBytes(file);
			}
		}

		/// <summary>
		/// Gives bare file names, whereas Unity gives the full lowercase asset paths recorded when
		/// the bundle was built.
		/// </summary>
		public string[] GetAllAssetNames() { return files.Keys.Select(k => k.ToLowerInvariant()).ToArray(); }

		public bool Contains(string name) { return FindFile(name) != null; }

		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

		/// <summary>The asset named name (a file of that name, with or without its extension, or a path ending in it), or null.</summary>
		public Object LoadAsset(string name, Type type)
		{
			if (unloaded)
			{
				throw new InvalidOperationException("AssetBundle " + this.name + " was unloaded.");
			}
			var file = FindFile(name);
			if (file == null)
			{
				return null;
			}
			var data = files[file];
			var text = System.Text.Encoding.UTF8.GetString(data);
			if (type == typeof(AssetBundleManifest))
			{
				return AssetBundleManifest.Read(text);
			}
			if (file.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase) && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
			{
				var go = Prefabs.Read(text, Path.GetFileNameWithoutExtension(file));
				return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
			}
			if (file.EndsWith(".asset", StringComparison.OrdinalIgnoreCase) && (type == typeof(Object) || typeof(ScriptableObject).IsAssignableFrom(type)))
			{
				var so = Prefabs.ReadAsset(text);
				return type.IsInstanceOfType(so) ? so : null;
			}
			if (type == typeof(TextAsset) || type == typeof(Object))
			{
				return new TextAsset(data) { name = Path.GetFileNameWithoutExtension(file) };
			}
			return Placeholders.IsArt(type) ? Placeholders.Blank(type, Path.GetFileNameWithoutExtension(file)) : null;
		}

		public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return LoadAssetAsync(name, typeof(T)); }

		/// <summary>
		/// Loads at once and returns a request that has already finished, whereas Unity loads over
		/// later frames.
		/// </summary>
		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			var request = new AssetBundleRequest { asset = LoadAsset(name, type) };
			request.Complete();
			return request;
		}

		/// <summary>
		/// Ignores unloadAllLoadedObjects, so assets already loaded stay usable; Unity destroys
		/// them when the argument is true.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { unloaded = true; }

		string FindFile(string name)
		{
			var wanted = Path.GetFileName(name.Replace('\\', '/'));
			var names = files.Keys;
			return names.FirstOrDefault(f => string.Equals(f, wanted, StringComparison.OrdinalIgnoreCase))
				?? names.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), wanted, StringComparison.OrdinalIgnoreCase))
				?? names.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), Path.GetFileNameWithoutExtension(wanted), StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>
	/// The bundles of a build with their hashes and dependencies. File form:
	/// {"AssetBundles": {"name": {"Hash": "...", "Dependencies": ["other"]}}}.
	/// </summary>
	public class AssetBundleManifest : Object
	{
		readonly Dictionary<string, (Hash128 hash, string[] dependencies)> bundles = new Dictionary<string, (Hash128, string[])>(StringComparer.OrdinalIgnoreCase);

		internal static AssetBundleManifest Read(string json)
		{
			var manifest = new AssetBundleManifest { name = "AssetBundleManifest" };
			foreach (var bundle in ((JObject)JObject.Parse(json)["AssetBundles"]).Properties())
			{
				var dependencies = bundle.Value["Dependencies"] is JArray deps ? deps.Select(d => (string)d).ToArray() : new string[0];
				manifest.bundles[bundle.Name] = (Hash128.Parse((string)bundle.Value["Hash"]), dependencies);
			}
			return manifest;
		}

		public string[] GetAllAssetBundles() { return bundles.Keys.ToArray(); }

		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			return bundles.TryGetValue(assetBundleName, out var b) ? b.hash : default(Hash128);
		}

		public string[] GetDirectDependencies(string assetBundleName)
		{
			return bundles.TryGetValue(assetBundleName, out var b) ? b.dependencies : new string[0];
		}

		public string[] GetAllDependencies(string assetBundleName)
		{
			var all = new List<string>();
			var pending = new Queue<string>(GetDirectDependencies(assetBundleName));
			while (pending.Count > 0)
			{
				var next = pending.Dequeue();
				if (!all.Contains(next))
				{
					all.Add(next);
					foreach (var d in GetDirectDependencies(next))
					{
						pending.Enqueue(d);
					}
				}
			}
			return all.ToArray();
		}
	}

	/// <summary>The bundle cache, a folder per bundle name and version under temporaryCachePath/Bundles.</summary>
	public static class Caching
	{
		public static bool ready { get { return true; } }

		internal static string Folder(string url, string version)
		{
			var trimmed = url.Split('?')[0].TrimEnd('/');
			var name = Uri.UnescapeDataString(trimmed.Substring(trimmed.LastIndexOf('/') + 1)).ToLowerInvariant();
			return Path.Combine(Application.temporaryCachePath, "Bundles", name, version);
		}

		public static bool IsVersionCached(string url, Hash128 hash) { return Directory.Exists(Folder(url, hash.ToString())); }
		public static bool IsVersionCached(string url, int version) { return Directory.Exists(Folder(url, "v" + version)); }

		/// <summary>
		/// Always reports success, whereas Unity returns false while the cache is in use.
		/// </summary>
		public static bool ClearCache()
		{
			var folder = Path.Combine(Application.temporaryCachePath, "Bundles");
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
			return true;
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		/// <summary>Form encoding, spaces as '+'.</summary>
		public static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }

		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly object gate = new object();
		volatile bool done;
		string errorText;
		byte[] data;
		string bundleFolder;
		AssetBundle bundle;

		public string url { get; }

		/// <summary>Downloads the file at url.</summary>
		public WWW(string url)
		{
			this.url = url;
			Task.Run(async () =>
			{
				try
				{
					var bytes = IsHttp(url) ? await Get(url) : File.ReadAllBytes(LocalPath(url));
					lock (gate) data = bytes;
				}
				catch (Exception e)
				{
					lock (gate) errorText = Describe(e);
				}
				done = true;
			});
		}

		WWW(string url, string version)
		{
			this.url = url;
			var cached = Caching.Folder(url, version);
			if (Directory.Exists(cached))
			{
				bundleFolder = cached;
				done = true;
				return;
			}
			Task.Run(async () =>
			{
				var partial = cached + ".part";
				try
				{
					if (Directory.Exists(partial))
					{
						Directory.Delete(partial, true);
					}
					Directory.CreateDirectory(partial);
					if (IsHttp(url))
					{
						var listing = System.Text.Encoding.UTF8.GetString(await Get(url));
						foreach (var file in listing.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0))
						{
							File.WriteAllBytes(Path.Combine(partial, Path.GetFileName(file)), await Get(url.TrimEnd('/') + "/" + Uri.EscapeDataString(file)));
						}
					}
					else
					{
						var local = LocalPath(url);
						if (!Directory.Exists(local))
						{
							throw new FileNotFoundException("Couldn't open file " + local);
						}
						foreach (var file in Directory.GetFiles(local))
						{
							File.Copy(file, Path.Combine(partial, Path.GetFileName(file)));
						}
					}
					if (Directory.Exists(cached))
					{
						Directory.Delete(cached, true);
					}
					Directory.Move(partial, cached);
					lock (gate) bundleFolder = cached;
				}
				catch (Exception e)
				{
					lock (gate) errorText = Describe(e);
				}
				done = true;
			});
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, "v" + version); }
		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url, hash.ToString()); }
		/// <summary>
		/// Ignores the crc, whereas Unity checks the downloaded bundle against a non-zero crc.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) { return new WWW(url, hash.ToString()); }

		public override bool keepWaiting { get { return !done; } }
		public bool isDone { get { return done; } }
		/// <summary>
		/// Is only ever 0 or 1, whereas Unity reports partial progress during a download.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
		public string error { get { lock (gate) return done ? errorText : null; } }
		public byte[] bytes { get { lock (gate) return done ? data : null; } }
		public string text { get { var b = bytes; return b == null ? "" : System.Text.Encoding.UTF8.GetString(b); } }

		public AssetBundle assetBundle
		{
			get
			{
				lock (gate)
				{
					if (bundle == null && done && bundleFolder != null)
					{
						var trimmed = url.Split('?')[0].TrimEnd('/');
						bundle = new AssetBundle(bundleFolder, Uri.UnescapeDataString(trimmed.Substring(trimmed.LastIndexOf('/') + 1)));
					}
					return bundle;
				}
			}
		}

		/// <summary>
		/// Does nothing, whereas Unity's Dispose aborts a running download and frees it.
		/// </summary>
		public void Dispose() { }

		static bool IsHttp(string url) { return url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase); }

		static string LocalPath(string url)
		{
			return url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring("file://".Length)) : url;
		}

		static async Task<byte[]> Get(string url)
		{
			using (var response = await client.GetAsync(url))
			{
				if (!response.IsSuccessStatusCode)
				{
					throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
				}
				return await response.Content.ReadAsByteArrayAsync();
			}
		}

		static string Describe(Exception e)
		{
			return e is HttpRequestException || e is IOException ? e.Message : e.GetType().Name + ": " + e.Message;
		}
	}
}
