using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
    /// <summary>
    /// Turns the Escape key, which is the Android back button, into a single BackButtonDetector
    /// dispatch per press, including across app pause and resume.
    /// </summary>
    public class AndroidBackButtonView : View, IView
    {
        //Because Android does strange/non-standard things with the back button
        //we may see different behaviors coming back from an app change.
        //We need two values to track the behavior
        //1.EscapeKeyHandled is there because sometimes Android would call Keydown multiple times. Once casued the backbutton to fire and close the browser
        //2. EscapeKeyDownCounter will be set to either 1 if we're not in the middle of hitting the back button, or 2 if we are. We check this when Android calls
        //OnApplicationPause() to figure out if we suspended in the middle of handling the back button.
        private bool EscapeKeyHandled;
        private int EscapeKeyDownCounter;

        public Signal BackButtonDetector = new Signal();
        private bool FirstWake = true;

        public void Update()
        {

            // A dispatch happens on the frame the counter first becomes nonzero while no press has
            // been handled. Held frames are skipped.
            if (WeThinkWeDontNeedToDoAnything()) { return; }

            //we've got a keypress release
            BackButtonDetector.Dispatch();
            // A release seen without its press leaves the counter at -1, which still dispatches.
            // ResetState then sets the counter to 1.
            ResetState();
        }
        private void ResetState()
        {
            EscapeKeyHandled = true;

            //Normalize EscapeKeyDownCounter
            if (EscapeKeyDownCounter < 0)
            {
                EscapeKeyDownCounter = 1;
            }
        }
        /// <summary>
        /// Returns true when no dispatch should happen. A press and release in the same frame leave
        /// the counter at 0, so nothing fires.
        /// </summary>
        private bool WeThinkWeDontNeedToDoAnything()
        {
            //keep track of pressed ans unpressed so our state works out correctly
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                EscapeKeyDownCounter++;
            }
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                EscapeKeyDownCounter--;
            }

            // If we come in here, we haven't handled the escape key, but we're still pressing it (Blackberry destroys previous Unity instances)
            if (EscapeKeyDownCounter == 0 && Input.GetKey(KeyCode.Escape))
            {
                EscapeKeyHandled = false;
                return true;
            }

            //If we hadn't handled the escape key yet, don't bother doing anything
            if (EscapeKeyDownCounter == 0)
            {
                EscapeKeyHandled = false;
                return true;
            }

            //Short circuit if this instance has already handled the escapekey - Android sometimes dispatches/
            if (EscapeKeyHandled) { return true; }
            return false;
        }

        /// <summary>
        /// Only resumes matter, and the first resume is ignored. Later resumes drop a counter of 1
        /// back to 0, so the next press dispatches again.
        /// </summary>
        public void OnApplicationPause(bool pause)
        {
            if (pause) { return; }

            if (FirstWake)
            {
                FirstWake = false;
            }
            else if (EscapeKeyDownCounter == 1)
            {   //we're not in the middle of a back button press so decrement
                EscapeKeyDownCounter--;
            }
        }
    }
}
