namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// An answer about screenshots; Screenshot is null when none was taken.
	/// </summary>
	public class AutomationScreenshotResponse
	{
		public string ResquestType;
		public string Result;
		public string ResultMessage = string.Empty;
		public string Screenshot;

		public AutomationScreenshotResponse(AutomationRequestType requestType)
		{
			ResquestType = requestType.ToString();
		}
	}
}
