/*
 * Defines the name validator contract and its default rules. A whole name must be non-empty and
 * within an inclusive length range, 4 to 15 by default. Each typed character must be a letter,
 * digit, hyphen or underscore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Carrot;

namespace IxlaRia
{
    /// <summary>
    /// This class is used to enable alternate validation logic based on the server's rules.
    /// </summary>
	public abstract class NameValidatorService
	{
		public abstract bool IsNameValid(string text);
		public abstract bool IsCharacterValid (char addedChar);
		
		protected NameValidatorService () {}
	}

    public class PlayerNameValidatorService : NameValidatorService
    {
		public int MinLength = 4;
		public int MaxLength = 15;
		
		public PlayerNameValidatorService () : base()
		{}

		private static readonly List<char> AcceptedCharacters = new List<char>() {'-', '_'};
		
		/// <summary>
		/// Values are stored as given; if min is above max, no length passes IsNameValid.
		/// </summary>
		public void SetValidRange(int min, int max)
		{
			MinLength = min;
			MaxLength = max;
		}
		
		public override bool IsNameValid(string text)
		{
			if (String.IsNullOrEmpty(text))
				return false;
			
			// The bounds are inclusive: with the defaults, lengths 4 and 15 pass while 3 and 16
			// fail.
			if (text.Length < MinLength || text.Length > MaxLength)
				return false;
			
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
