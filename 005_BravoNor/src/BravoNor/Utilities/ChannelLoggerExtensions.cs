using System;
using BravoNor.Engine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Lets callers hand a ChannelLogger a message builder, so the message is built only when it
	/// is logged.
	/// </summary>
	public static class ChannelLoggerExtensions
	{
		public static void LogDebug(this ChannelLogger logger, string channel, Func<string> message)
		{
			logger.LogDebug(channel, message());
		}
	}
}
