using System;
using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// Listens for one outcome of a service: the first success or failure reaches its handler and
	/// removes both handlers from the service.
	/// </summary>
	public class ServiceSubscription
	{
		public void Subscribe(Service service, Action onSuccess, Action<ServiceFailure> onFailure)
		{
			Action success = null;
			Action<ServiceFailure> failure = null;
			success = () =>
			{
				Unsubscribe(service, success, failure);
				onSuccess();
			};
			failure = reason =>
			{
				Unsubscribe(service, success, failure);
				onFailure(reason);
			};
			service.OnSuccess += success;
			service.OnFailure += failure;
		}

		private static void Unsubscribe(Service service, Action success, Action<ServiceFailure> failure)
		{
			service.OnSuccess -= success;
			service.OnFailure -= failure;
		}
	}
}
