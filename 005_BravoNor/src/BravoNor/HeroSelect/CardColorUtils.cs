using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.HeroSelect
{
	public abstract class CardColorUtils
	{
		/// <summary>
		/// Each faction has this many colours; the first five flags are the plants', the next
		/// five the zombies'.
		/// </summary>
		private const int COLORS_PER_FACTION = 5;

		protected CardColorUtils()
		{
		}

		public static bool HasFlag(CardColor flags, CardColor flag)
		{
			// True only if every bit of flag is set; zero always matches.
			return (flags & flag) == flag;
		}

		/// <summary>
		/// Every single colour, in flag order; None is not a colour.
		/// </summary>
		public static List<CardColor> GetAllColors()
		{
			List<CardColor> colors = new List<CardColor>();
			foreach (CardColor color in Enum.GetValues(typeof(CardColor)))
			{
				if (color != CardColor.None && !colors.Contains(color))
				{
					colors.Add(color);
				}
			}
			return colors;
		}

		/// <summary>
		/// The single colours set in the combined flags, in flag order; none for None.
		/// </summary>
		public static List<CardColor> GetColors(CardColor flags)
		{
			return GetAllColors().FindAll(color => HasFlag(flags, color));
		}

		/// <summary>
		/// The colour's place among its faction's colours (0 to 4); -1 for None.
		/// </summary>
		public static int GetSortingOrder(CardColor color)
		{
			int index = GetAllColors().IndexOf(color);
			return index < 0 ? -1 : index % COLORS_PER_FACTION;
		}

		public static FactionType GetFactionForColor(CardColor color)
		{
			int index = GetAllColors().IndexOf(color);
			if (index < 0)
			{
				return FactionType.None;
			}
			return index < COLORS_PER_FACTION ? FactionType.Plant : FactionType.Zombie;
		}

		/// <summary>
		/// The localization key of the colour's name, e.g. "CARD_COLOR_GREEN".
		/// </summary>
		public static string GetLocString(CardColor color)
		{
			return "CARD_COLOR_" + color.ToString().ToUpperInvariant();
		}
	}
}
