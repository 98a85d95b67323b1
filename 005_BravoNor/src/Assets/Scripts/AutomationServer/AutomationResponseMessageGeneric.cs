namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// The answer to a request that returns no data: the request's type, Pass or Fail, and why.
	/// </summary>
	public class AutomationResponseMessageGeneric
	{
		public string ResquestType;
		public string Result;
		public string ResultMessage = string.Empty;

		public AutomationResponseMessageGeneric(AutomationRequestType requestType)
		{
			ResquestType = requestType.ToString();
		}
	}
}
