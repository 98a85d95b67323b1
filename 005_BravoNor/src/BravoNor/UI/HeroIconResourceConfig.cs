using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
	/// <summary>
	/// The heroes' icons, by hero id; a hero not listed has none.
	/// </summary>
	public class HeroIconResourceConfig : ScriptableObject
	{
		[Serializable]
		public class HeroIcon
		{
			public string HeroId;
			public Sprite Icon;
		}

		public List<HeroIcon> Icons = new List<HeroIcon>();

		public Sprite this[string heroId]
		{
			get
			{
				HeroIcon entry = Icons.Find(icon => icon.HeroId == heroId);
				return entry != null ? entry.Icon : null;
			}
		}
	}
}
