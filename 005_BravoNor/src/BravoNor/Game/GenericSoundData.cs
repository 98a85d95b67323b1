namespace BravoNor.Game
{
	/// <summary>
	/// A sound event to play, by name.
	/// </summary>
	public class GenericSoundData
	{
		public string EventName { get; private set; }

		public GenericSoundData(string eventName)
		{
			EventName = eventName;
		}

		public static GenericSoundData GetInstance(string eventName)
		{
			return new GenericSoundData(eventName);
		}
	}
}
