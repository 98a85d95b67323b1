/*
 * Relays Unity's pause and quit callbacks on this component to whichever delegates are attached;
 * with no subscriber the callbacks do nothing.
 */
using UnityEngine;

namespace IxlaRia
{
    public class AppEventHandler : UnityEngine.MonoBehaviour
    {
        public delegate void ApplicationPausedDelegate(bool pause);
        public delegate void ApplicationQuitDelegate();

        public ApplicationPausedDelegate OnApplicationPaused;
        public ApplicationQuitDelegate OnApplicationExit;

        private void OnApplicationPause(bool paused)
        {
            if (OnApplicationPaused != null) {
                // paused is true when the app goes to the background and false when it returns.
                OnApplicationPaused(paused);
            }
        }

        private void OnApplicationQuit()
        {
            if (OnApplicationExit != null) {
                OnApplicationExit();
            }
        }
    }
}
