/*
 * Adapts the bridge inbox service to the NimbleInbox interface. Single-message delete and
 * mark-read calls are wrapped into one-element arrays and passed to the batch methods.
 * NimbleErrorUtilities adds helpers for testing, formatting and creating bridge errors.
 */
using System;
using UnityEngine;

namespace IxlaRia
{
	public class NimbleInboxWrapper : NimbleInbox
	{
		private readonly NimbleBridge_InboxService nimbleInboxService;

		public NimbleInboxWrapper ()
		{
			nimbleInboxService = NimbleBridge_InboxService.GetComponent ();
		}

		public void FetchMessages (FetchInboxCallback callback, int maxResults)
		{
			nimbleInboxService.FetchInboxMessages (callback, maxResults);
		}

		public void DeleteMessage (string messageId, InboxCallback callback)
		{
			DeleteMessages (new string[] {messageId}, callback);
		}

		public void DeleteMessages (string[] messageIds, InboxCallback callback)
		{
			nimbleInboxService.DeleteMessages (messageIds, callback);
		}

		public void MarkMessageRead (string messageId, InboxCallback callback)
		{
			MarkMessagesRead (new string[] {messageId}, callback);
		}

		public void MarkMessagesRead (string[] messageIds, InboxCallback callback)
		{
			nimbleInboxService.UpdateReadStatus (messageIds, true, callback);
		}
	}

	internal static class NimbleErrorUtilities
	{
		/// <summary>
		/// As an extension method this also runs on a null reference, which counts as success, as
		/// does an error whose IsNull reports true.
		/// </summary>
		public static bool IsSuccess (this NimbleBridge_Error error)
		{
			return error == null || error.IsNull ();
		}

		public static string ConvertToString (this NimbleBridge_Error error)
		{
			// Produces text of the form "Error #<code> reas:<reason> dom:<domain>".
			return "Error #" + error.GetCode ().ToString () + " reas:" + error.GetReason () + " dom:" + error.GetDomain ();
		}

		public static NimbleBridge_Error CreateDefaultError ()
		{
			// Reflection finds the non-public parameterless instance constructor, which is then
			// invoked with no arguments to build the error.
			var constructor = typeof (NimbleBridge_Error).GetConstructor (
                                  System.Reflection.BindingFlags.Instance |
				                  System.Reflection.BindingFlags.NonPublic, null,
				new Type[] {},
				null);

			var obj = (NimbleBridge_Error)constructor.Invoke (null);
			return obj;
		}
	}
}
