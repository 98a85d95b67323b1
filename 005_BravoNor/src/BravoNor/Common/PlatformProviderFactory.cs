/*
 * Builds a platform provider from the platform the engine reports it is running on.
 */
namespace BravoNor.Common
{
	public static class PlatformProviderFactory
	{
		public static PlatformProvider CreatePlatformProvider()
		{
			return new PlatformProvider(UnityEngine.Application.platform);
		}
	}
}
