using System.Collections.Generic;

namespace Carrot
{
	/// <summary>
	/// Configuration values by string key.
	/// </summary>
	public interface ICarrotConfig
	{
		void Set(IDictionary<string, object> configMap, bool overwriteExisting);

		void Set(string key, object value, bool overwriteExisting);

		int GetInt(string key);
	}
}
