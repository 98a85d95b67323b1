using System;
using UnityEngine;

namespace BravoNor.Identity
{
	/// <summary>
	/// The identifier the editor plays under, kept in the player prefs ("EditorIdentifier").
	/// </summary>
	public class UnityEditorIdentityGenerator
	{
		private const string IdentifierKey = "EditorIdentifier";

		public void GenerateNewIdentifier()
		{
			PlayerPrefs.SetString(IdentifierKey, Guid.NewGuid().ToString("N"));
			PlayerPrefs.Save();
		}
	}
}
