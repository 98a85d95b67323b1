using System.Collections.Generic;

namespace BravoNor.Application
{
	/// <summary>
	/// Adds a key and value of its own to an error log entry, or null for none.
	/// </summary>
	public interface ICustomErrorLogDataProvider
	{
		KeyValuePair<string, string>? GetCustomErrorLogData();
	}
}
