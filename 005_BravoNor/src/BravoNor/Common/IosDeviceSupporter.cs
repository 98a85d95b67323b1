/*
 * Device-support policy whose check reports every device as supported.
 */
using BravoNor.Engine;

namespace BravoNor.Common
{
	public class IosDeviceSupporter : DeviceSupporter
	{
		[Inject]
		public GatsClientInterface GatsClient { private get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		/// <summary>
		/// A property name and a default device list in which each entry ends in a semicolon.
		/// </summary>
		public const string GATS_BAD_DEVICE_LIST_PROPERTY = "UnsupportedIosDevices";

		public const string GATS_BAD_DEVICE_LIST_DEFAULT = "iPodTouch5Gen;iPhone4S;iPad2Gen;iPadMini1Gen;";

		public IosDeviceSupporter ()
		{
		}
		
		#region DeviceSupporter implementation

		public bool IsCurrentDeviceSupported()
		{
			return true;

		}
		#endregion
	}
}
