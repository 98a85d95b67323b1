namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Whether a copy of a card can move between two locations of a card screen, and why not.
	/// </summary>
	public enum MoveCardFailureReason
	{
		Success,
		NotEnoughInSource,
		TooManyInTarget,
		TooManyInTargetCollection
	}
}
