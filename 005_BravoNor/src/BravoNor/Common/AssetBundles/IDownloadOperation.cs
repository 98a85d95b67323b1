using System;

namespace BravoNor.Common.AssetBundles
{
	/// <summary>
	/// One bundle download into the cache. DownloadCached is raised once it has ended, whether
	/// it succeeded or not.
	/// </summary>
	public interface IDownloadOperation
	{
		string Uri { get; }

		bool IsStarted { get; }

		bool IsDone { get; }

		/// <summary>
		/// Null unless the download failed.
		/// </summary>
		string Error { get; }

		event EventHandler<CachingCompleteEventArgs> DownloadCached;

		void Start();
	}
}
