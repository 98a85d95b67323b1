namespace BravoNor.Game
{
	/// <summary>
	/// Where a card dragged from the local player's hand is: dragged until it is released.
	/// </summary>
	public class CardInHandStateMachine
	{
		public enum DragEvent
		{
			OnDragReleased
		}

		public enum DragState
		{
			Dragging,
			Released
		}

		public DragState State { get; private set; }

		public void Event(DragEvent dragEvent)
		{
			if (dragEvent == DragEvent.OnDragReleased)
			{
				State = DragState.Released;
			}
		}
	}
}
