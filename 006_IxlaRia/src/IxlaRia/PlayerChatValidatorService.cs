/*
 * Rejects either half of a UTF-16 surrogate pair, so characters needing a pair, such as many
 * emoji, are refused.
 */
using UnityEngine;
using Carrot;

namespace IxlaRia
{
	public class PlayerChatValidatorService
	{
		public PlayerChatValidatorService () { }

		public bool IsCharacterValid(char addedChar)
		{
			if (char.IsHighSurrogate(addedChar) || char.IsLowSurrogate(addedChar))
				return false;
			
			return true;
		}
	}
}
