/*
 * Posts the event name from the injected sound data to the sound engine, passing the context view
 * game object along with it.
 */
using AudioEngine;
using BravoNor.Application;
using BravoNor.Game;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Audio
{
	/// <summary>
	/// Plays the sound event of a GenericSoundSignal.
	/// </summary>
	public class GenericSoundEventCommand : HeroesCommand
	{
		[Inject]
		public GenericSoundData SoundData { private get; set; }

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject ContextView { private get; set; }

		public override void Execute()
		{
			// Every event goes out with the same game object, the context view, whichever signal
			// fired it.
			SoundEngine.PostEvent(SoundData.EventName, ContextView);
		}
	}
}
