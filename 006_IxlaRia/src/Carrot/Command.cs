using System;

namespace Carrot
{
	/// <summary>
	/// An asynchronous piece of work: Start runs it, and when it finishes it sets its status and
	/// calls OnDone, which hands the command to the callback given to Start.
	/// </summary>
	public abstract class Command
	{
		protected string status = CommandStatus.Pending;

		private Action<Command> DoneCallback;

		public string Status
		{
			get { return status; }
		}

		public bool IsSuccess
		{
			get { return status == CommandStatus.Success; }
		}

		public void Start(Action<Command> callback)
		{
			DoneCallback = callback;
			StartCommand();
		}

		protected abstract void StartCommand();

		protected void SetStatus(string newStatus)
		{
			status = newStatus;
		}

		protected void SetStatusSuccess()
		{
			status = CommandStatus.Success;
		}

		/// <summary>
		/// Calls the done callback once; a command that finishes twice reports only the first time.
		/// </summary>
		protected void OnDone()
		{
			Action<Command> callback = DoneCallback;
			DoneCallback = null;
			if (callback != null)
			{
				callback(this);
			}
		}
	}
}
