/*
 * Helpers for cheat menu paths whose levels are joined by '~'. GetCategory keeps the text before
 * the first separator, and RemoveLastGroup drops the last level.
 */
using System;

namespace Carrot
{
	public class CheatPath
	{
		public static readonly char PathSeparator = '~';

		public static string GetCategory(string path)
		{
			int separator = path.IndexOf(PathSeparator);
			
			if(separator > 0)
			{
				return path.Substring(0,separator);
			}
			
			return path;
		}
		
		public static string RemoveLastGroup(string path)
		{
			int separatorIndex = path.LastIndexOf(PathSeparator);
			
			// "A~B~C" gives "A~B"; "A" gives an empty string.
			if(separatorIndex > 0)
			{
				return path.Substring(0, separatorIndex);
			}
			
			return string.Empty;
		}
	}
}
