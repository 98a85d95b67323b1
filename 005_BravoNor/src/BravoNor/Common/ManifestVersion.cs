using System.IO;

namespace BravoNor.Common
{
	/// <summary>
	/// The version of the bundle manifest last downloaded, kept in a file under the persistent
	/// data folder so it survives restarts.
	/// </summary>
	public class ManifestVersion
	{
		private static string FilePath
		{
			get { return Path.Combine(UnityEngine.Application.persistentDataPath, "AssetBundles", "ManifestVersion"); }
		}

		/// <summary>
		/// Throws FileNotFoundException when no version was ever downloaded.
		/// </summary>
		public int Read()
		{
			if (!File.Exists(FilePath))
			{
				throw new FileNotFoundException("No manifest version downloaded", FilePath);
			}
			return int.Parse(File.ReadAllText(FilePath).Trim());
		}

		public void Write(int version)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, version.ToString());
		}
	}
}
