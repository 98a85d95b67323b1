/*
 * Holds the platform Google connector, fetched once at construction, and passes connect and
 * disconnect straight through; Connect hands over the callback that supplies the server auth code.
 */
namespace IxlaRia
{
	/// <summary>
	/// Adapter over the platform Google Play connector.
	/// </summary>
	public class NimbleGoogleServiceWrapper
	{
		private readonly NimbleBridge_GoogleConnectorService GoogleConnector;

		public NimbleGoogleServiceWrapper()
		{
			GoogleConnector = NimbleBridge_GoogleConnectorService.GetComponent();
		}

		public void Connect(NimbleBridge_GoogleConnectorService.ServerAuthCodeCallback authCodeProvider)
		{
			GoogleConnector.Connect(authCodeProvider);
		}

		public void Disconnect()
		{
			GoogleConnector.Disconnect();
		}
	}
}
