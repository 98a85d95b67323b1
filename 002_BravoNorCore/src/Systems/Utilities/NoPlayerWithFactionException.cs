/*
 * Exception type that only passes its message to the base Exception.
 */
using System;

namespace BravoNor.Core.Systems.Utilities
{
	public class NoPlayerWithFactionException : Exception
	{
		public NoPlayerWithFactionException(string youGotNoFactionOrPlayers)
			: base(youGotNoFactionOrPlayers)
		{
		}
	}
}
