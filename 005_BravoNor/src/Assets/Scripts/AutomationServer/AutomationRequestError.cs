/*
 * Request that carries an error message alongside a request type, which GetRequestType returns
 * unchanged.
 */
using System;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationRequestError : AutomationRequest
    {
        public string ErrorMessage { get; set; }
        public AutomationRequestType Type { get; set; }

        public AutomationRequestError()
        {

        }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
