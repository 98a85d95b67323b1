using System;

namespace BravoNor.Common
{
	public static class AssetBundleHelper
	{
		/// <summary>
		/// Escapes the characters a URL cannot carry (spaces ...), keeping its separators.
		/// </summary>
		public static string EscapeUrl(string url)
		{
#pragma warning disable SYSLIB0013
			return Uri.EscapeUriString(Uri.UnescapeDataString(url));
#pragma warning restore SYSLIB0013
		}
	}
}
