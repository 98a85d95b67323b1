/*
 * Ends the running player through Application.Quit, which the Unity Editor ignores.
 */
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
    class AutomationQuitRequestHandler
	{
        public AutomationQuitRequestHandler()
        {
        }

        public void HandleRequest()
        {
            Application.Quit();
        }
    }
}
