/*
 * Declares a contract for queueing download operations, starting them, polling through Update, and
 * reporting completion through the Finished event and success and failure counts.
 */
using System;

namespace BravoNor.Common.AssetBundles
{
    public interface IDownloadQueue
    {
        event EventHandler<DownloadsFinishedEventArgs> Finished;
        void AddDownloadOperation(IDownloadOperation downloadOperation);
        bool IsStarted { get; }

        bool IsFinished { get; }
        int SuccessfulDownloadsCount { get; }
        int FailedDownloadsCount { get; }
        void StartDownloads();
        void Update();
        bool ContainsActiveDownload(string uri);
    }
}
