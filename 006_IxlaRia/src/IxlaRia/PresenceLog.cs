using Carrot;
using UnityEngine;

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
        
        protected override void OnDestroy()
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
            if (SingletonMonoBehaviour<PresenceLog>.Exists)
            {
                SingletonMonoBehaviour<PresenceLog>.Instance.Add(message);
            }
        }
    }
}
