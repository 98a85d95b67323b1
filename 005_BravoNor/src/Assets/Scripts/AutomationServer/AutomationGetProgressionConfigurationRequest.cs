namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// The request carries no parameters beyond its type; every progression is returned.
	/// </summary>
	public class AutomationGetProgressionConfigurationRequest : AutomationRequest
	{
		public AutomationRequestType Type { get; set; }

		public AutomationRequestType GetRequestType()
		{
			return Type;
		}
	}
}
