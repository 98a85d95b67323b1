namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// One change to something the player holds: how much came in (or went out, when negative),
	/// from where, of which kind and item, and the balance after it.
	/// </summary>
	public class CopernicusGameCurrencyEvent
	{
		public int Amount;
		public CopernicusGameCurrencySource Source;
		public CopernicusGameCurrencyType Type;
		public string SubType;
		public int CurrentBalanceAfterEvent;
	}
}
