using strange.extensions.mediation.impl;
using SupersonicSdk;

namespace BravoNor.Supersonic
{
  /// <summary>
  /// The ad overview: its watch buttons work only while the ad network has a rewarded video
  /// filled. Watching shows the fake ad screen (the video's stand-in in the game); once it is
  /// closed the reward screen shows. Close pops the overview.
  /// </summary>
  public class AdOverviewScreenMediator : Mediator
  {
    [Inject] public AdOverviewScreenView View { private get; set; }
    [Inject] public ScreenLoader ScreenLoader { private get; set; }
    [Inject] public ShowFakeAdScreenSignal ShowFakeAdScreenSignal { private get; set; }
    [Inject] public FakeAdScreenClosedSignal FakeAdScreenClosedSignal { private get; set; }

    public override void OnRegister()
    {
      View.ShowOverview();
      View.SetVideoAvailability(SupersonicAgent.IsRewardedVideoAvailable());
      View.CloseButtonPressedSignal.AddListener(OnClosePressed);
      View.WatchAdButtonPressedSignal.AddListener(OnWatchAdPressed);
      View.CollectRewardButtonPressedSignal.AddListener(OnCollectRewardPressed);
    }

    public override void OnRemove()
    {
      View.CloseButtonPressedSignal.RemoveListener(OnClosePressed);
      View.WatchAdButtonPressedSignal.RemoveListener(OnWatchAdPressed);
      View.CollectRewardButtonPressedSignal.RemoveListener(OnCollectRewardPressed);
      FakeAdScreenClosedSignal.RemoveListener(OnAdClosed);
    }

    private void OnClosePressed()
    {
      ScreenLoader.PopScreen();
    }

    private void OnWatchAdPressed()
    {
      FakeAdScreenClosedSignal.AddOnce(OnAdClosed);
      ShowFakeAdScreenSignal.Dispatch();
    }

    private void OnAdClosed()
    {
      View.ShowNewReward();
    }

    /// <summary>
    /// The view has swapped to its watch-another button; whether it works is asked again.
    /// </summary>
    private void OnCollectRewardPressed()
    {
      View.SetVideoAvailability(SupersonicAgent.IsRewardedVideoAvailable());
    }
  }
}
