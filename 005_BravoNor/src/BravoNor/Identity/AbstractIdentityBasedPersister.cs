using System.IO;
using Newtonsoft.Json;

namespace BravoNor.Identity
{
	/// <summary>
	/// Keeps one object of the player's in a JSON file of its own under the persistent data
	/// folder; the file name comes from the subclass.
	/// </summary>
	public abstract class AbstractIdentityBasedPersister<T> where T : new()
	{
		protected abstract string GetFileName();

		private string FilePath
		{
			get { return Path.Combine(UnityEngine.Application.persistentDataPath, GetFileName()); }
		}

		/// <summary>
		/// The saved object, or a new one when nothing was saved yet.
		/// </summary>
		public T LoadOrCreate()
		{
			if (!File.Exists(FilePath))
			{
				return new T();
			}
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath));
		}

		/// <summary>
		/// Removes the saved object: the next load creates a new one.
		/// </summary>
		public void Delete()
		{
			File.Delete(FilePath);
		}

		public void Write(T data)
		{
			Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(data, Formatting.Indented));
		}
	}
}
