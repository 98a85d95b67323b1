using AudioEngine;
using UnityEngine;

namespace BravoNor.Audio
{
	/// <summary>
	/// One sound bank: loading reads the bank from its bundle ("soundbanks/name") and hands it to
	/// the sound engine.
	/// </summary>
	public class SoundBankHandle
	{
		private readonly string BankName;
		private readonly ResourceLoader ResourceLoader;

		public SoundBankHandle(string bankName, ResourceLoader resourceLoader)
		{
			BankName = bankName;
			ResourceLoader = resourceLoader;
		}

		public bool IsLoaded
		{
			get { return SoundEngine.IsBankLoaded(BankName); }
		}

		/// <summary>
		/// False when the bank's bundle has no such bank.
		/// </summary>
		public bool Load()
		{
			var bank = ResourceLoader.LoadResource<TextAsset>("soundbanks/" + BankName + "/" + BankName);
			if (bank == null)
			{
				return false;
			}
			SoundEngine.LoadBank(BankName, bank.text);
			return true;
		}

		public void Unload()
		{
			SoundEngine.UnloadBank(BankName);
		}
	}
}
