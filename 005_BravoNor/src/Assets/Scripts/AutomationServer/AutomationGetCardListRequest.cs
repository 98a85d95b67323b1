/*
 * Request with no data beyond its type; GetRequestType returns whatever Type was set to.
 */
using System;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationGetCardListRequest : AutomationRequest
    {
        
        public AutomationGetCardListRequest()
        {
            
        }

        public AutomationRequestType Type { get; set; }
        public AutomationRequestType GetRequestType() { return Type; }
              
    }
}
