using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Takes FBID, FBFriends and InGameFriends in any order and dispatches once all three are
	/// present. Keys are matched exactly, so a misspelt key never completes the set. A repeated key
	/// overwrites the earlier value.
	/// </summary>
	public class CopernicusSocialUserTracker
	{
		//This dictionary stores the userdata as it gets broadcasted so we know when we can broadcast.
		private readonly Dictionary<string, object> UserDataDict = new Dictionary<string, object>();

		//The CopernicusSocialUserEvent has three required data objects.
		private readonly string[] RequiredDataTypes = new string[]
		{
			"FBID",
			"FBFriends",
			"InGameFriends"
		};

		[Inject]
		public SendCopernicusSocialUserSignal SendCopernicusSocialUserSignal { private get; set; }

		public void AddUserDataAndDispatch(string userDataType, object userDataValue)
		{
			//update value in the dictionary
			if (!UserDataDict.ContainsKey(userDataType))
			{
				UserDataDict.Add(userDataType, userDataValue);
			}
			else
			{
				UserDataDict[userDataType] = userDataValue;
			}

			//confirm we have all parameters in Dictionary before sending
			if (IsReadyForDispatch())
			{
				SendCopernicusEvent();
			}
		}

		private void SendCopernicusEvent()
		{
			// Both friend values must convert with Convert.ToInt32, and FBID must be non-null. If
			// either fails it throws before the dictionary is cleared, so the stored values
			// remain.
			CopernicusSocialUserEvent copernicusSocialUserEvent = new CopernicusSocialUserEvent
			{
				FbId = UserDataDict[RequiredDataTypes[0]].ToString(),
				FbFriends = Convert.ToInt32(UserDataDict[RequiredDataTypes[1]]),
				InGameFriends = Convert.ToInt32(UserDataDict[RequiredDataTypes[2]]),
			};

			//Now that the event is being dispatched, clear out the dictionary
			UserDataDict.Clear();

			SendCopernicusSocialUserSignal.Dispatch(copernicusSocialUserEvent);
		}

		private bool IsReadyForDispatch()
		{
			bool isReady = true;

			//check for all the required data types
			foreach (string dataType in RequiredDataTypes)
			{
				isReady &= UserDataDict.ContainsKey(dataType);
			}

			return isReady;
		}
	}
}
