using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The sound engine's game parameters.
	/// </summary>
	public interface SoundManagerInterface
	{
		/// <summary>
		/// Sets a parameter the sounds read (an RTPC), by name.
		/// </summary>
		void SetRtpc(string name, float value);

		/// <summary>
		/// Plays a sound event, from the object given (none: the listener's).
		/// </summary>
		void GenericSoundEvent(string eventName, GameObject emitter);
	}
}
