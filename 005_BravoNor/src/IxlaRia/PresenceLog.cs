/*
 * Singleton component wrapping a Carrot log named "Presence Log". The log is attached in Start and
 * detached in OnDestroy. The static Log method forwards only when an instance exists, and Add
 * records at Info level only in debug builds, so release builds drop every message.
 */
using UnityEngine;
using Carrot;

namespace IxlaRia
{
    [AddComponentMenu("IxlaRia/Presence Log Wrapper")]
    public class PresenceLog : SingletonMonoBehaviour<PresenceLog>
    {
        public CarrotLog log = new CarrotLog();

        public void Start()
        {
            log.Name = "Presence Log";
            log.Attach();
        }

        override protected void OnDestroy()
        {
            log.Detach();
        }

        public void Add(string text)
        {
            if (Debug.isDebugBuild)
            {
                log.Add(text, CarrotLogVerbosity.Info);
            }
        }

        public static void Log(string message)
        {
            // With no instance in the scene, the message is silently discarded rather than
            // throwing.
            if (PresenceLog.Exists)
            {
                PresenceLog.Instance.Add(message);
            }
        }
    }
}
