using System.IO;

namespace BravoNor.Utilities
{
	/// <summary>
	/// The device's file system.
	/// </summary>
	public class FileSystem
	{
		/// <summary>
		/// Throws FileNotFoundException when there is no such file.
		/// </summary>
		public string LoadFile(string path)
		{
			return File.ReadAllText(path);
		}

		public void CreateDirectory(string path)
		{
			Directory.CreateDirectory(path);
		}

		public void WriteAllTextToFile(string path, string text)
		{
			File.WriteAllText(path, text);
		}
	}
}
