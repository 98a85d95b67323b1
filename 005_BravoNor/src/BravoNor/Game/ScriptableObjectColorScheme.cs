using System;
using System.Collections.Generic;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The tint each class colour is drawn with; a colour not listed is drawn white.
	/// </summary>
	public class ScriptableObjectColorScheme : ScriptableObject
	{
		[Serializable]
		public class ColorEntry
		{
			public CardColor CardColor;
			public Color Color;
		}

		public List<ColorEntry> Colors = new List<ColorEntry>();

		public Color GetVisualColorForCardColor(CardColor cardColor)
		{
			ColorEntry entry = Colors.Find(e => e.CardColor == cardColor);
			return entry != null ? entry.Color : Color.white;
		}
	}
}
