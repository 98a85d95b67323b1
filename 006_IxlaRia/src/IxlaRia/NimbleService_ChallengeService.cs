/*
 * Turns custom messages into ChallengeEvent values and dispatches them through the wrapper's
 * interface as OnChallengeMessageRecievedSignal. The event keeps the payload packed; Deserialize
 * unpacks it on demand through ChallengeMessage.
 */
using NimbleCommands;
using UnityEngine;

namespace IxlaRia
{
	public class NimbleService_ChallengeService : INimbleMessagingBase
	{
		public string MessageCustomType
		{
			get { return "challenge"; }
		}

		public void DispatchMessageReceived(NimbleBridge_CustomMessage customMessage)
		{
			ChallengeEvent data = new ChallengeEvent(customMessage.GetAuthorUserId(), customMessage.GetPayload(), customMessage.GetTimestamp());
			IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, ChallengeEvent>(data);
		}

		/// <summary>
		/// Receives the same channel array as the chat service and ignores it.
		/// </summary>
		public void OnConnect(NimbleBridge_MessagingChannel[] channels)
		{
		}

		public struct ChallengeEvent
		{
			public string SenderPersonaID;
			public string PackedMessage;
			public long TimeStamp;

			public ChallengeEvent(string sender, string packedmessage, long timestamp)
			{
				SenderPersonaID = sender;
				PackedMessage = packedmessage;
				TimeStamp = timestamp;
			}

			/// <summary>
			/// Parses anew on every call; nothing is cached.
			/// </summary>
			public ChallengeMessage Deserialize()
			{
				return ChallengeMessage.DeserializeChallengeMessage(PackedMessage);
			}
		}
	}
}
