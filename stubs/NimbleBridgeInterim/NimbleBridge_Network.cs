// Stand-in for the network part of the Nimble SDK (NimbleBridge_Network): the status and whether
// the device is on Wi-Fi, read from the engine's reachability (setting UNITY_REACHABILITY).
// Interim: the same class as in the SDK stand-in of issue 4 (stubs/NimbleBridge/NimbleBridge.cs);
// drop this file when that one is merged.
using UnityEngine;

public class NimbleBridge_Network
{
	public enum NimbleBridge_Network_Status { STATUS_NONE, STATUS_OK, Network_Status_celular_EDGE, Network_Status_celular_HSDPA }

	static readonly NimbleBridge_Network component = new NimbleBridge_Network();

	public static NimbleBridge_Network GetComponent() { return component; }

	public NimbleBridge_Network_Status GetStatus()
	{
		return Application.internetReachability == NetworkReachability.NotReachable ? NimbleBridge_Network_Status.STATUS_NONE : NimbleBridge_Network_Status.STATUS_OK;
	}

	public bool IsWifi() { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
}
