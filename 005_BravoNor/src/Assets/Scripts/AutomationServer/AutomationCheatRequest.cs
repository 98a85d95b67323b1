using System;

namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// A cheat to run: its command and the command's parameter (card ids and a count as
	/// "1,2:3", hero ids as "a,b", a number, a progression and node as "name:3" ...).
	/// </summary>
	public class AutomationCheatRequest : AutomationRequest
	{
		public AutomationCheatCommandType Command { get; set; }
		public string Parameter { get; set; }
		public AutomationRequestType Type { get; set; }

		public AutomationCheatRequest()
		{
			Parameter = string.Empty;
		}

		public AutomationRequestType GetRequestType()
		{
			return Type;
		}
	}
}
