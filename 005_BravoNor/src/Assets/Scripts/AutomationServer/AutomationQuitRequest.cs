/*
 * Quit request whose only data is its request type, returned unchanged by GetRequestType.
 */
using System;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationQuitRequest : AutomationRequest
    {
        public AutomationRequestType Type { get; set; }

        public AutomationQuitRequest()
        {

        }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
