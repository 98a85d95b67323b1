/*
 * Name validator that accepts any whole name and filters only typed characters: letters, digits,
 * hyphen, underscore and space.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using IxlaRia;
using Carrot;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class FacebookNameValidatorService : NameValidatorService
	{
		public FacebookNameValidatorService() : base()
		{}

		private static readonly List<char> AcceptedCharacters = new List<char>() {'-', '_', ' '};
		
	    public override bool IsNameValid(string text)
	    {
			// Returns true for every input, including null or empty.
			return true;
	    }

		public override bool IsCharacterValid(char addedChar)
		{
			if (Char.IsLetterOrDigit(addedChar))
				return true;
			
			if (AcceptedCharacters.Contains(addedChar))
				return true;
			
			return false;
		}
	}
}
