/*
 * Gets a handle for the bank named by MENU_SOUND_BANK and returns early if it is already loaded.
 * Otherwise it loads the bank and logs an error when Load reports failure, so repeated runs do
 * nothing after the first success.
 */
using BravoNor.Application;

namespace BravoNor.Audio
{
	/// <summary>
	/// Loads the menu sound bank, once.
	/// </summary>
	public class LoadMenuSoundBankCommand : HeroesCommand
	{
		private const string MENU_SOUND_BANK = "menu";

		[Inject]
		public SoundBankHandleFactory SoundBankHandleFactory { private get; set; }

		public override void Execute()
		{
			SoundBankHandle handle = SoundBankHandleFactory.Create(MENU_SOUND_BANK);
			if (handle.IsLoaded)
			{
				return;
			}
			if (!handle.Load())
			{
				CommandLogger.LogError("AUDIO", "Menu sound bank not found");
			}
		}
	}
}
