/*
 * Bundles two parameterless callbacks, one for each connectivity outcome.
 */
using System;

namespace IxlaRia
{
    public struct CheckNetworkConnectivityResponse
	{
		public Action NetworkConnectedAction;
		public Action NetworkNotConnectedAction;
	}
}
