// Stand-in for the engine's WWW helpers used by the social framework's log system: URL escaping
// (form encoding, spaces as '+').
using System;

namespace UnityEngine
{
	public partial class WWW
	{
		public static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }
	}
}
