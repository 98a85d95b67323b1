/*
 * Keep-alive request whose only data is its request type, returned unchanged by GetRequestType.
 */
using System;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationKeepAliveRequest : AutomationRequest
    {
        public AutomationRequestType Type { get; set; }
				
        public AutomationKeepAliveRequest()
        {

        }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
