#pragma warning disable 67
using BravoNor.Application;
using BravoNor.Game;
using BravoNor.GameOver;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine.UI;

namespace BravoNor.Audio
{
	public class AudioBinder : MvcsContextBinder
	{
		/// <summary>
		/// Each call returns a new binder.
		/// </summary>
		public static AudioBinder GetInstance()
		{
			return new AudioBinder ();
		}

		protected override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<SoundBankHandleFactory> ().To<SoundBankHandleFactory>().ToSingleton().CrossContext();
			injectionBinder.Bind<PlayerSelectionSoundEffectSender> ().ToSingleton ().CrossContext ();
			injectionBinder.Bind<LoadMenuSoundBankSignal> ().ToSingleton ().CrossContext ();
			injectionBinder.Bind<GenericSoundSignal> ().ToSingleton ().CrossContext ();
		}
		
		protected override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<LoadMenuSoundBankSignal> ().To<LoadMenuSoundBankCommand>();
			commandBinder.Bind<GenericSoundSignal> ().To<GenericSoundEventCommand>();
		}
	}
}
#pragma warning restore 67
