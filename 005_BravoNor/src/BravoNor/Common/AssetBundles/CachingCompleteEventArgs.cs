using System;

namespace BravoNor.Common.AssetBundles
{
	public class CachingCompleteEventArgs : EventArgs
	{
		public string Uri { get; private set; }

		/// <summary>
		/// Null when the bundle was cached.
		/// </summary>
		public string Error { get; private set; }

		public CachingCompleteEventArgs(string uri, string error)
		{
			Uri = uri;
			Error = error;
		}
	}
}
