/*
 * Singleton component that owns a CarrotLog named "Action Log". It registers the log with the
 * multi-log system in Start and unregisters it on destroy.
 */
using UnityEngine;
using System;


namespace Carrot
{
	[AddComponentMenu("Carrot/Cheats/Carrot Action Log")]
	public class CarrotActionLog : SingletonMonoBehaviour<CarrotActionLog> 
	{
		public CarrotLog log = new CarrotLog();
		
		public void Start()
		{
			log.Name = "Action Log";
			log.Attach();
		}

		protected override void OnDestroy()
		{
			log.Detach();
		}
		
		public void Add(string text)
		{
			// Entries are recorded only in debug builds.
			if(Debug.isDebugBuild)
			{
				log.Add(text);
			}
		}
		
		public void Add(string text, CarrotLogVerbosity verbosity)
		{
			if(Debug.isDebugBuild)
			{
				log.Add(text, verbosity);
			}
		}
	}
}
