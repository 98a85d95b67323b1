// Stand-in for the game's audio middleware (sound banks and sound events). Nothing is heard:
// a bank is a plain text file naming the events it holds, one a line; loading it makes those
// events playable, and each event posted is logged ("[Audio] ...") with the bank that plays it,
// or as not playable when no loaded bank holds it. What was played is kept for the run. A game
// parameter set (an RTPC) is logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AudioEngine
{
	public static class SoundEngine
	{
		static readonly Dictionary<string, HashSet<string>> banks = new Dictionary<string, HashSet<string>>();
		static readonly List<string> played = new List<string>();

		/// <summary>The events played in this run, in order.</summary>
		public static IList<string> Played { get { return played.AsReadOnly(); } }

		public static bool IsBankLoaded(string bankName) { return banks.ContainsKey(bankName); }

		/// <summary>Loads a bank from its text: the events it holds, one a line.</summary>
		public static void LoadBank(string bankName, string bankText)
		{
			var events = new HashSet<string>((bankText ?? "").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")));
			banks[bankName] = events;
			Debug.Log("[Audio] loaded bank " + bankName + " (" + events.Count + " events)");
		}

		public static void UnloadBank(string bankName)
		{
			if (banks.Remove(bankName))
			{
				Debug.Log("[Audio] unloaded bank " + bankName);
			}
		}

		/// <summary>Plays an event; false when no loaded bank holds it.</summary>
		public static bool PostEvent(string eventName, GameObject emitter)
		{
			var bank = banks.FirstOrDefault(b => b.Value.Contains(eventName)).Key;
			if (bank == null)
			{
				Debug.Log("[Audio] event " + eventName + " is in no loaded bank");
				return false;
			}
			played.Add(eventName);
			Debug.Log("[Audio] play " + eventName + " (bank " + bank + ")" + (emitter != null ? " on " + emitter.name : ""));
			return true;
		}

		/// <summary>Sets a game parameter the sounds read (an RTPC).</summary>
		public static void SetRTPCValue(string name, float value)
		{
			Debug.Log("[Audio] set " + name + " = " + value);
		}

		/// <summary>Forgets banks and events (tests).</summary>
		public static void Reset()
		{
			banks.Clear();
			played.Clear();
		}
	}
}
