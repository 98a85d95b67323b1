/*
 * Defines the entry type and CarrotLog, a capped list of text entries that each carry a verbosity.
 * The public Add overloads trim the oldest entries to make room, then append the entry and can
 * echo its text to the Unity console. GetAsMultiLineString joins entries oldest first with
 * newlines. It keeps the newest entries that fit within MaxCharacterLimit and can color errors and
 * warnings with rich-text tags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Carrot
{
	[System.Serializable]
	public class CarrotMultiLogEntry
	{
		[SerializeField]
		public string Text;
		[HideInInspector]
		public CarrotLogVerbosity Verbosity;
	}
	
	
	[System.Serializable]
	public class CarrotLog : CarrotLogSourceBase
	{
		public bool RepeatToConsole = false;
		
		public List<CarrotMultiLogEntry> Entries = new List<CarrotMultiLogEntry>();
		
		public int MaxEntryLimit = 100;
		public readonly int MaxCharacterLimit = 16383;
		
		/// <summary>
		/// Set only while Add(entry) echoes to the console. A message that comes straight back into
		/// this same log is then dropped by the public Add overloads instead of recursing.
		/// </summary>
		private bool isRepeating = false;
		
		public void Add(string text)
		{
			if(!Debug.isDebugBuild || isRepeating)
			{
				return;
			}
			
			// Trims to one below the limit before appending. With MaxEntryLimit 100 and 100
			// entries, the oldest is removed and the count returns to 100 after the add.
			ConstrainEntries(MaxEntryLimit-1);
			
			CarrotMultiLogEntry entry = new CarrotMultiLogEntry();
			entry.Text = text;
			entry.Verbosity = CarrotLogVerbosity.Info;
			
			Add(entry);
		}
		
		public void Add(string text, CarrotLogVerbosity verbosity)
		{
			if(!Debug.isDebugBuild || isRepeating)
			{
				return;
			}
			
			ConstrainEntries(MaxEntryLimit-1);
			
			CarrotMultiLogEntry entry = new CarrotMultiLogEntry();
			entry.Text = text;
			entry.Verbosity = verbosity;
			
			Add(entry);
		}
		
		private void Add(CarrotMultiLogEntry entry)
		{
			if(!Debug.isDebugBuild)
			{
				return;
			}
			
			Entries.Add(entry);
			
			if(RepeatToConsole)
			{
				// Debug.Log here also reaches CarrotDebugLog if it is listening, which must not add
				// the entry again.
				isRepeating = true;
				try
				{
					Debug.Log(entry.Text);
				}
				finally
				{
					isRepeating = false;
				}
			}
		}
		
		public override void Clear()
		{
			Entries.Clear();
		}
		
		private void ConstrainEntries(int max)
		{
			while(Entries.Count > max)
			{
				Entries.RemoveAt(0);
			}
		}
		
		public override string GetAsMultiLineString(bool richText)
		{
			string result = string.Empty;
			
			// Walks from newest to oldest and prepends, so the text reads oldest first. When the
			// next older entry would pass MaxCharacterLimit the loop stops, which keeps the newest
			// entries. Entries a then b give a, newline, b.
			for(int i = Entries.Count-1; i >= 0; i--)
			{
				CarrotMultiLogEntry entry = Entries[i];
				
				string text;
				if(richText)
				{
					string colorStart = string.Empty;
					string colorEnd = string.Empty;
					
					switch(entry.Verbosity)
					{
						case CarrotLogVerbosity.Error:
							colorStart = "<color=#ff7500ff>";
							colorEnd = "</color>";
							break;
						
						case CarrotLogVerbosity.Warn:
							colorStart = "<color=#ffff00ff>";
							colorEnd = "</color>";
							break;
						
						default:
							break;
					}
					
					text = colorStart + entry.Text + colorEnd;
				}
				else
				{
					text = entry.Text;
				}

				if(result.Length + text.Length > MaxCharacterLimit)
				{
					return result;
				}
				
				if(!string.IsNullOrEmpty(result))
				{
					text += "\n";
				}
				
				result = text + result;
			}
			
			return result;
		}
	}
}
