/*
 * Singleton registry of log sources that lets a viewer list, read, focus, clear and export logs by
 * name. Logs add and remove themselves through AddLog and RemoveLog, and each change raises
 * LogSetChanged. The name-based operations use the first log with a matching name; when none
 * matches they do nothing or return empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Carrot
{
	[AddComponentMenu("Carrot/Cheats/Carrot Multi Log System")]
	public class CarrotMultiLogSystem : SingletonMonoBehaviour<CarrotMultiLogSystem> 
	{
		public List<CarrotLogSourceBase> Logs = new List<CarrotLogSourceBase>();

		public delegate void LogSetChangedHandler();
		public event LogSetChangedHandler LogSetChanged;
		
		public void AddLog(CarrotLogSourceBase log)
		{
			// There is no duplicate check. Attaching the same log twice lists it twice, and each
			// RemoveLog takes out one occurrence.
			Logs.Add(log);
			
			if(LogSetChanged != null)
			{
				LogSetChanged();
			}
		}
		
		public void RemoveLog(CarrotLogSourceBase log)
		{
			if(Logs.Contains(log))
			{
				Logs.Remove(log);
				
				if(LogSetChanged != null)
				{
					LogSetChanged();
				}
			}
			else
			{
				// Removing an unregistered log only logs a warning and does not raise
				// LogSetChanged.
				Debug.LogWarning("CarrotMultiLogSystem: Attempted to remove log " + log.Name + " when not in system.");
			}
		}
		
		public CarrotLogSourceBase FindLog(string logName)
		{
			foreach(CarrotLogSourceBase logEntry in Logs)
			{
				if(logEntry.Name == logName)
				{
					return logEntry;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Returns the name of the first log whose focus flag is set, or an empty string when none
		/// is.
		/// </summary>
		public string GetLogInFocus()
		{
			foreach(CarrotLogSourceBase logEntry in Logs)
			{
				if(logEntry.IsInFocus())
				{
					return logEntry.Name;
				}
			}
			
			return string.Empty;
		}

		public List<string> GetLogNames()
		{
			List<string> names = new List<string>();
			
			foreach(CarrotLogSourceBase logEntry in Logs)
			{
				names.Add(logEntry.Name);
			}
			
			return names;
		}
		
		public string GetLogText(string logName, bool richText)
		{
			CarrotLogSourceBase log = FindLog(logName);
			
			if(log == null)
			{
				return string.Empty;
			}
			
			return log.GetAsMultiLineString(richText);
		}
		
		public void SetLogInFocus(string logName, bool inFocus)
		{
			CarrotLogSourceBase log = FindLog(logName);
			
			if(log != null)
			{
				log.SetInFocus(inFocus);
			}
		}
		
		public void CopyLogToClipboard(string logName)
		{
			CarrotLogSourceBase log = FindLog(logName);
			
			if(log != null)
			{
				log.CopyToClipboard();
			}
		}
		
		public void CopyLogToEmail(string logName)
		{
			CarrotLogSourceBase log = FindLog(logName);
			
			if(log != null)
			{
				log.CopyToEmail();
			}
		}
		
		public void ClearLog(string logName)
		{
			CarrotLogSourceBase log = FindLog(logName);
			
			if(log != null)
			{
				log.Clear();
			}
		}
	}
}
