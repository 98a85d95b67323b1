using BravoNor.Application;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Starts the telemetry session at the app's start: the session start is sent, and the
	/// content download's steps are reported from then on.
	/// </summary>
	public class StartCopernicusSessionCommand : HeroesCommand
	{
		[Inject] public CopernicusClient CopernicusClient { private get; set; }
		[Inject] public CopernicusAssetBundleDownloadTracker CopernicusAssetBundleDownloadTracker { private get; set; }
		[Inject] public SendCopernicusSessionStartEventSignal SendCopernicusSessionStartEventSignal { private get; set; }

		public override void Execute()
		{
			SendCopernicusSessionStartEventSignal.Dispatch(new CopernicusSessionStartEvent
			{
				SessionId = CopernicusClient.StartSession(),
				Platform = UnityEngine.Application.platform.ToString()
			});
		}
	}
}
