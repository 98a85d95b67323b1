using System.IO;
using UnityEngine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Reads text assets through the ResourceLoader, so a path in a downloaded bundle is read
	/// from the bundle.
	/// </summary>
	public class TextAssetStringLoader : StringLoader
	{
		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		/// <summary>
		/// Throws FileNotFoundException when there is no text asset at the path.
		/// </summary>
		public string Load(string assetPath)
		{
			TextAsset textAsset = ResourceLoader.LoadResource<TextAsset>(assetPath);
			if (textAsset == null)
			{
				throw new FileNotFoundException("No text asset at " + assetPath);
			}
			return textAsset.text;
		}
	}
}
