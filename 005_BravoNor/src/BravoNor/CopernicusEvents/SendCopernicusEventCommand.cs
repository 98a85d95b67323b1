using BravoNor.Application;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Sends the event its signal carries as the named Copernicus event.
	/// </summary>
	public abstract class SendCopernicusEventCommand<T> : HeroesCommand
	{
		[Inject]
		public T Event { private get; set; }

		[Inject]
		public CopernicusClient CopernicusClient { private get; set; }

		protected abstract string EventName { get; }

		public override void Execute()
		{
			CopernicusClient.SendEvent(EventName, Event);
		}
	}
}
