using BravoNor.Game;

namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// The card a card view shows: its entity in the game in progress and the card it stands for
	/// (-1 when the battle has no card finder or the entity is no card).
	/// </summary>
	public class AutomationCardInfo
	{
		public int EntityId;
		public int CardId;

		public AutomationCardInfo(CardView cardView, BaseContext baseContext)
		{
			EntityId = cardView.GetCardEntityId();
			CardId = -1;
			if (baseContext != null && baseContext.injectionBinder.GetBinding<CardGuidFinder>() != null)
			{
				CardId = baseContext.injectionBinder.GetInstance<CardGuidFinder>().GetAssetId(EntityId);
			}
		}
	}
}
