/*
 * Signals from the game about inbox actions, keyed by a record key. A claim deletes every inbox
 * record matching that key by dispatching one delete per record; the done command holds only its
 * injected key and action.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	//The game is signalling Ixlaria that the action was claimed by the user
	public class SocialInboxActionGameClaimedSignal : Signal<string, InboxAction>
	{}

	public class SocialInboxActionGameClaimedCommand : Command
	{
		[Inject]
		public InboxDeleteMessageSignal InboxDeleteMessageSignal { get; set; }

		[Inject]
		public string RecordKey { private get; set; }

		[Inject]
		public InboxAction Action { private get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			IxlaRiaLog.Log("Inbox Action Claimed");
			InboxDatabase inboxDb = IxlaRiaWrapper.GetInboxDatabase();
			List<ICarrotDatabaseElement> matchingRecords = inboxDb.Find(RecordKey);
			// Each element is cast to InboxRecord, so another element type throws
			// InvalidCastException; with no matches nothing is dispatched.
			foreach(InboxRecord record in matchingRecords)
			{
				InboxDeleteMessageSignal.Dispatch(record);
			}
		}
	}

	//The game is signalling Ixlaria that the action has finished
	public class SocialInboxActionGameDoneSignal : Signal<string, InboxAction>
	{}

	public class SocialInboxActionGameDoneCommand : Command
	{
		[Inject]
		public string RecordKey { private get; set; }

		[Inject]
		public InboxAction Action { private get; set; }
	}
}
