/*
 * Turns the AppEventHandler's pause and quit callbacks into StrangeIoC signals: pause(true)
 * dispatches the paused signal, pause(false) the resumed signal, and quit the quit signal. OnStart
 * must run after injection, since it attaches to the injected EventHandler; on quit the handler
 * detaches itself, so later callbacks raise no signals.
 */
using System;
using strange.extensions.signal.impl;
using UnityEngine;
using IxlaRia;

namespace IxlaRia
{
    public class OnApplicationPausedSignal : Signal {}
    public class OnApplicationResumedSignal : Signal {}
    public class OnApplicationQuitSignal : Signal {}
    public class IxlaRiaLifecycleEventHandler
    {
        [Inject]
        public OnApplicationPausedSignal ApplicationPausedSignal { get; set; }

        [Inject]
        public OnApplicationResumedSignal ApplicationResumedSignal { get; set; }

        [Inject]
        public OnApplicationQuitSignal ApplicationQuitSignal { get; set; }

        [Inject]
        public AppEventHandler EventHandler { get; set; }

        public void OnStart()
        {
            HookupAppEventHandler();
        }

        private void HookupAppEventHandler()
        {
            // Calling OnStart twice attaches each handler twice, and every callback then
            // dispatches its signal twice.
            EventHandler.OnApplicationExit += OnApplicationExit;
            EventHandler.OnApplicationPaused += OnApplicationPaused;
        }

        private void OnApplicationPaused(bool paused)
        {
            if (paused) {
                ApplicationPausedSignal.Dispatch();
            } else {
                ApplicationResumedSignal.Dispatch();
            }
        }

        private void OnApplicationExit()
        {
            ApplicationQuitSignal.Dispatch();
            OnExit();
        }

        private void OnExit()
        {
            UnhookEventHandler();
        }

        private void UnhookEventHandler()
        {
            // Removes one attachment of each handler; delegates added by other code stay attached.
            EventHandler.OnApplicationExit -= OnApplicationExit;
            EventHandler.OnApplicationPaused -= OnApplicationPaused;
        }
    }
}
