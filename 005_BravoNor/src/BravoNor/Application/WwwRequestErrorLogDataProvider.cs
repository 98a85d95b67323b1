/*
 * Supplies the last tracked WWW request URL as a "LastWWWRequest" entry for error logs. When no
 * URL is recorded, it logs a debug note on the COMMANDS channel and returns null.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using strange.extensions.injector.api;

namespace BravoNor.Application
{
	public class WwwRequestErrorLogDataProvider : ICustomErrorLogDataProvider
	{
		[Inject]
		public ILastWwwRequestTracker LastWwwRequestTracker { private get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		public KeyValuePair<string, string>? GetCustomErrorLogData()
		{
			if (!string.IsNullOrEmpty(LastWwwRequestTracker.LastWwwRequestUrl))
			{
				return new KeyValuePair<string, string> ("LastWWWRequest", LastWwwRequestTracker.LastWwwRequestUrl);
			}
			ChannelLogger.LogDebug("COMMANDS", "LastWwwRequestTracker.LastWwwRequestUrl is null or empty.");
			return null;
		}
	}
}
