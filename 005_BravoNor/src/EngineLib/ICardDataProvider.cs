using BravoNor.Core.Utilities;

namespace EngineLib
{
	/// <summary>
	/// The cards' data by id as text, as the pack rules read it.
	/// </summary>
	public interface ICardDataProvider
	{
		/// <summary>
		/// Null when no card has the id.
		/// </summary>
		CardData GetCard(string cardId);
	}
}
