/*
 * Event arguments carrying the success and failure statistics that a finished download queue
 * reports.
 */
using System;

namespace BravoNor.Common.AssetBundles
{
	public class DownloadsFinishedEventArgs : EventArgs
	{
		public DownloadStatistics DownloadStatistics { get; private set; }

		public DownloadsFinishedEventArgs(DownloadStatistics downloadStatistics)
		{
			DownloadStatistics = downloadStatistics;
		}
	}
}
