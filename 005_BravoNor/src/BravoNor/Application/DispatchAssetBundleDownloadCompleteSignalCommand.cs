/*
 * Command whose only job is to dispatch the argument-less asset bundle download complete signal.
 */
namespace BravoNor.Application
{
	public class DispatchAssetBundleDownloadCompleteSignalCommand : HeroesCommand
	{
		[Inject]
		public AssetBundleDownloadCompleteSignal DownloadCompleteSignal { private get; set; }

		public override void Execute()
		{
			DownloadCompleteSignal.Dispatch();
		}
	}
}
