using System;

namespace BravoNor.Application
{
	/// <summary>
	/// The URI of a download that failed and why.
	/// </summary>
	public class AssetBundleDownloadErrorEventArgs : EventArgs
	{
		public string Uri { get; private set; }

		public string ErrorMessage { get; private set; }

		public AssetBundleDownloadErrorEventArgs(string uri, string errorMessage)
		{
			Uri = uri;
			ErrorMessage = errorMessage;
		}
	}
}
