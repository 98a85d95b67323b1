/*
 * Localized-text request whose only data is its request type, returned unchanged by
 * GetRequestType.
 */
using System;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationLocalizedTextRequest : AutomationRequest
    {
        public AutomationRequestType Type { get; set; }

        public AutomationLocalizedTextRequest()
        {

        }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
