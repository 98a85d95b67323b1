/*
 * Copies Unity console messages into a CarrotLog named "Debug Log", which is registered with the
 * multi-log system from Start until destroy. It listens to Application.logMessageReceived only in
 * debug builds and only while the component is enabled.
 */
using UnityEngine;

namespace Carrot
{
	[AddComponentMenu("Carrot/Cheats/Carrot Debug Log")]
	public class CarrotDebugLog : MonoBehaviour 
	{
		public CarrotLog log = new CarrotLog();
		
		public void Start()
		{
			log.Name = "Debug Log";
			log.Attach();
		}
		
		private void OnDestroy() 
		{
			log.Detach();
		}
		
		private void OnEnable()
		{
			if(Debug.isDebugBuild)
			{
				Application.logMessageReceived += HandleLog;
			}
		}
		
		private void OnDisable()
		{
			if(Debug.isDebugBuild)
			{
				Application.logMessageReceived -= HandleLog;
			}
		}
	
		private void HandleLog(string message, string stackTrace, LogType type)
		{
			log.Add(message, ConvertLogTypeToVerbosity(type));
		}
		
		/// <summary>
		/// Error, Assert and Exception all map to Error. Warning maps to Warn. Log, and any other
		/// type, maps to Info.
		/// </summary>
		private CarrotLogVerbosity ConvertLogTypeToVerbosity(LogType type)
		{
			switch(type)
			{
				case LogType.Error: 	return CarrotLogVerbosity.Error;
				case LogType.Assert: 	return CarrotLogVerbosity.Error;
				case LogType.Exception: return CarrotLogVerbosity.Error;
				case LogType.Warning: 	return CarrotLogVerbosity.Warn;
				case LogType.Log: 		return CarrotLogVerbosity.Info;
			}
			
			return CarrotLogVerbosity.Info;
		}
	}
}
