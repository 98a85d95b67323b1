using AudioEngine;
using BravoNor.Game;

namespace BravoNor.Audio
{
	/// <summary>
	/// Sets the sound engine's game parameters.
	/// </summary>
	public class SoundManager : SoundManagerInterface
	{
		public void SetRtpc(string name, float value)
		{
			SoundEngine.SetRTPCValue(name, value);
		}
	}
}
