namespace BravoNor.CardInspection
{
	/// <summary>
	/// One thing the inspection overlay can show: a card (by id) or a hero (by id).
	/// </summary>
	public class InspectionItem
	{
		public readonly int CardId;
		public readonly string HeroId;

		public InspectionItem(int cardId)
		{
			CardId = cardId;
		}

		public InspectionItem(string heroId)
		{
			HeroId = heroId;
		}

		public bool IsHero()
		{
			return HeroId != null;
		}

		public bool IsCard()
		{
			return HeroId == null;
		}
	}
}
