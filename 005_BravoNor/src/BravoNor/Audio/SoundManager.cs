using AudioEngine;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Audio
{
	/// <summary>
	/// Sets the sound engine's game parameters and plays its events.
	/// </summary>
	public class SoundManager : SoundManagerInterface
	{
		public void SetRtpc(string name, float value)
		{
			SoundEngine.SetRTPCValue(name, value);
		}

		public void GenericSoundEvent(string eventName, GameObject emitter)
		{
			SoundEngine.PostEvent(eventName, emitter);
		}
	}
}
