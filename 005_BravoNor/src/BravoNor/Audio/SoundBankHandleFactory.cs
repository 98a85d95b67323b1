/*
 * Builds sound bank handles for a bank name, giving each the injected resource loader.
 */
namespace BravoNor.Audio
{
	public class SoundBankHandleFactory
	{
		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		public SoundBankHandle Create(string bankName)
		{
			return new SoundBankHandle(bankName, ResourceLoader);
		}
	}
}
