using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// An image downloaded from a URL into the Image; on a download error the image stays as it
	/// was.
	/// </summary>
	public class DynamicImage : MonoBehaviour
	{
		public Image Image;

		public string Url { get; private set; }

		public void Load(string url)
		{
			Url = url;
			StartCoroutine(Download(url));
		}

		private IEnumerator Download(string url)
		{
			WWW www = new WWW(url);
			yield return www;
			if (!string.IsNullOrEmpty(www.error))
			{
				IxlaRiaLog.LogError("DynamicImage: cannot download " + url + ": " + www.error);
				yield break;
			}
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(www.bytes);
			Image.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		}
	}
}
