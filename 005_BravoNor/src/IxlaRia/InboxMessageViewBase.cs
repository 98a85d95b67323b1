/*
 * Base for inbox message views: SetData stores the record, and IsRecord lets the controller find a
 * record's view by comparing with ==.
 */
using UnityEngine;
using UnityEngine.UI;


namespace IxlaRia
{
	public abstract class InboxMessageViewBase : strange.extensions.mediation.impl.View
	{
		protected InboxRecord Record;

		public virtual void SetData(InboxRecord record)
		{
			Record = record;
		}

		public virtual bool IsRecord(InboxRecord record)
		{
			return Record == record;
		}

	}
}
