/*
 * Command that asks the injected device supporter whether this device is supported and, if it is
 * not, dispatches the not-supported message signal.
 */
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Common
{
	public class DeviceSupportCheckCommand : HeroesCommand
	{
		public DeviceSupportCheckCommand ()
		{
		}

		#region Injecttions
		[Inject]
		public ShowDeviceNotSupportedMessageSignal ShowDeviceNotSupportedMessageSignal {private get; set; }
		
		[Inject]
		public DeviceSupporter DeviceSupporter { private get; set; }

		#endregion

		public override void Execute ()
		{
			// Released only when the device is supported; otherwise the command stays retained
			// after the signal.
			Retain();

			bool isSupported = DeviceSupporter.IsCurrentDeviceSupported();

			if(!isSupported)
			{
				ShowDeviceNotSupportedMessageSignal.Dispatch();
			}
			else 
			{
				Release();
			}
		}
	}
}
