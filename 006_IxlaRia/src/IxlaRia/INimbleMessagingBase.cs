namespace IxlaRia
{
	/// <summary>
	/// A service fed by the direct messages of one custom type.
	/// </summary>
	public interface INimbleMessagingBase
	{
		string MessageCustomType { get; }
		void DispatchMessageReceived(NimbleBridge_CustomMessage customMessage);
		void OnConnect(NimbleBridge_MessagingChannel[] channels);
	}
}
