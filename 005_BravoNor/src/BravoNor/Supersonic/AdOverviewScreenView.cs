/*
 * Switches an ad screen between an overview panel and a reward panel, and turns button presses
 * into signals for a mediator to act on. UI button events call the public On...Pressed methods,
 * which dispatch the three signals; the view keeps no ad state of its own. On the reward panel,
 * the collect button is shown in turn with the watch-again button and its label. ShowNewReward
 * shows the collect button, and pressing collect swaps to watch-again right after dispatching.
 * SetVideoAvailability gives both watch buttons the same interactable state and label key.
 */
using BravoNor.Game;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Supersonic
{
  public class AdOverviewScreenView : View
  {
    public readonly Signal CloseButtonPressedSignal = new Signal();
    public readonly Signal WatchAdButtonPressedSignal = new Signal();
    public readonly Signal CollectRewardButtonPressedSignal = new Signal();
    /// <summary>
    /// Localization keys chosen by SetVideoAvailability, one for each availability state.
    /// </summary>
    private const string LOC_KEY_WATCH_AD_BUTTON = "WATCH_AD_BUTTON";
    private const string LOC_KEY_NO_ADS_AVAILABLE = "NO_ADS_AVAILABLE";
    public GameObject OverviewScreenRoot;
    public GameObject RewardScreenRoot;
    public HeroesButton OverviewWatchAdButton;
    public HeroesButton RewardScreenWatchAdButton;
    public HeroesButton RewardScreenCollectRewardButton;
    public GameObject WatchAnotherLabel;
    
    public void OnWatchAdButtonPressed ()
    {
      WatchAdButtonPressedSignal.Dispatch();
    }

    public void OnCollectRewardButtonPressed()
    {
      CollectRewardButtonPressedSignal.Dispatch();
      // The swap is done locally right after the dispatch, whatever the listeners do with it.
      ShowWatchAnotherAdButton();
    }

    public void OnCloseButtonPressed ()
    {
      CloseButtonPressedSignal.Dispatch();
    }

    public void ShowOverview ()
    {
      OverviewScreenRoot.SetActive(true);
      RewardScreenRoot.SetActive(false);
    }

    public void ShowNewReward ()
    {
      OverviewScreenRoot.SetActive(false);
      RewardScreenRoot.SetActive(true);
      UpdateRewardScreenButtons(false);
    }

    public void SetVideoAvailability (bool isVideoAvailable)
    {
      // For example, false picks NO_ADS_AVAILABLE and makes both watch buttons non-interactable,
      // including the one on the hidden panel.
      string label = isVideoAvailable ? LOC_KEY_WATCH_AD_BUTTON : LOC_KEY_NO_ADS_AVAILABLE;
      
      OverviewWatchAdButton.interactable = isVideoAvailable;
      OverviewWatchAdButton.SetLabel(label);

      RewardScreenWatchAdButton.interactable = isVideoAvailable;
      RewardScreenWatchAdButton.SetLabel(label);
    }

    private void UpdateRewardScreenButtons (bool isRewardCollected)
    {
      // The collect button never shows together with the watch button: true hides collect and
      // shows watch-again with its label.
      RewardScreenCollectRewardButton.gameObject.SetActive(!isRewardCollected);
      RewardScreenWatchAdButton.gameObject.SetActive(isRewardCollected);
      WatchAnotherLabel.SetActive(isRewardCollected);
    }

    public void ShowPostRewardCollectButton(bool isVideoAvailable)
    {
      // Resets the reward panel to the collect state and then refreshes both watch buttons for the
      // given availability.
      UpdateRewardScreenButtons(false);
      SetVideoAvailability(isVideoAvailable);
    }

    private void ShowWatchAnotherAdButton ()
    {
      UpdateRewardScreenButtons(true);
    }
  }
}
