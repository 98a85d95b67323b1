/*
 * The queue only reads each operation's own started and done flags. From them it counts the
 * running downloads and starts unstarted ones in list order up to the limit. The success and
 * failure counts are recomputed from those flags on every read. Nothing in the queue polls by
 * itself, so callers must keep calling Update after StartDownloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BravoNor.Common.AssetBundles
{
	/// <summary>
	/// Runs queued downloads, at most MaximumSimultaneousDownloads at once, in the order they
	/// were added. Each Update starts downloads as slots free up and raises Finished once all
	/// have ended.
	/// </summary>
	public class DownloadQueue : IDownloadQueue
	{
		private readonly int MaximumSimultaneousDownloads;
		private readonly List<IDownloadOperation> Operations = new List<IDownloadOperation>();

		public event EventHandler<DownloadsFinishedEventArgs> Finished;

		public bool IsStarted { get; private set; }

		public bool IsFinished { get; private set; }

		public int SuccessfulDownloadsCount
		{
			get { return Operations.Count(op => op.IsDone && op.Error == null); }
		}

		public int FailedDownloadsCount
		{
			get { return Operations.Count(op => op.IsDone && op.Error != null); }
		}

		public int Count
		{
			get { return Operations.Count; }
		}

		public DownloadQueue(int maximumSimultaneousDownloads)
		{
			// A limit of zero or less becomes 1, so downloads always make progress.
			MaximumSimultaneousDownloads = Math.Max(1, maximumSimultaneousDownloads);
		}

		public void AddDownloadOperation(IDownloadOperation downloadOperation)
		{
			Operations.Add(downloadOperation);
		}

		public void StartDownloads()
		{
			IsStarted = true;
			Update();
		}

		public void Update()
		{
			// Before StartDownloads, and once finished, Update does nothing, so Finished fires at
			// most once.
			if (!IsStarted || IsFinished)
			{
				return;
			}
			// With a limit of 2, one running and three unstarted, this call starts one more.
			int running = Operations.Count(op => op.IsStarted && !op.IsDone);
			foreach (var operation in Operations.Where(op => !op.IsStarted).ToArray())
			{
				if (running >= MaximumSimultaneousDownloads)
				{
					break;
				}
				operation.Start();
				running++;
			}
			// An empty queue finishes on its first Update, so StartDownloads alone raises Finished
			// with zero counts.
			if (Operations.All(op => op.IsDone))
			{
				IsFinished = true;
				if (Finished != null)
				{
					Finished(this, new DownloadsFinishedEventArgs(new DownloadStatistics(SuccessfulDownloadsCount, FailedDownloadsCount)));
				}
			}
		}

		public bool ContainsActiveDownload(string uri)
		{
			return Operations.Any(op => op.Uri == uri && op.IsStarted && !op.IsDone);
		}
	}
}
