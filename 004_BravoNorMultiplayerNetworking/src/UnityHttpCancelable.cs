using UnityEngine.Networking;

namespace BravoNor.Multiplayer.Networking
{
	/// <summary>
	/// Cancels one UnityHttp request: it is aborted and its delegate is not called.
	/// </summary>
	public class UnityHttpCancelable : Cancelable
	{
		private readonly UnityWebRequest Request;

		public bool IsCancelled { get; private set; }

		public UnityHttpCancelable(UnityWebRequest request)
		{
			Request = request;
		}

		public bool IsRetrying
		{
			get { return false; }
		}

		public void Cancel()
		{
			IsCancelled = true;
			Request.Abort();
		}
	}
}
