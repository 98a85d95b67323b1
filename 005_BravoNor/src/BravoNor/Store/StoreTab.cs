namespace BravoNor.Store
{
	/// <summary>
	/// The store tab to open on.
	/// </summary>
	public enum StoreTab
	{
		Default
	}
}
