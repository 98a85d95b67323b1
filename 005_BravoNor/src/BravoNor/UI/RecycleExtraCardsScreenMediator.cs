/*
 * Mediates the recycle-extra-cards screen. OnRegister reads the context from the view, subscribes
 * to its three buttons and fills in the count and spark labels. Tapping recycle posts the excess
 * counts as JSON to the crafting sell endpoint with auth and version headers and shows a spinner.
 * On success it plays the confirmation transition, sends a crafting analytics event and requests a
 * detailed inventory sync. The spinner is hidden and the success signal sent only once that sync
 * completes. On failure it hides the spinner and shows a generic message box.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Crafting;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.UI
{
  public class RecycleExtraCardsScreenMediator : strange.extensions.mediation.impl.Mediator
  {
    /// <summary>
    /// A relative path that GenerateSellUrl appends to the base crafting URL.
    /// </summary>
    private const string SELL_CARDS_API = "v1/craftSell";

    [Inject]
    public RecycleExtraCardsScreenView View { private get; set; }

    [Inject]
    public WebRequestFactory WebRequestFactory { private get; set; }

    [Inject]
    public WebRequestProcessor WebRequestProcessor { private get; set; }

    [Inject]
    public ShowGenericMessageBoxSignal ShowGenericMessageBoxSignal { private get; set; }

    [Inject]
    public LocalizationMapper LocalizationMapper { private get; set; }

    [Inject]
    public ScreenLoader ScreenLoader { private get; set; }

    [Inject]
    public ShowForegroundNetworkRequestSpinnerSignal ShowForegroundNetworkRequestSpinnerSignal { private get; set; }

    [Inject]
    public HideForegroundNetworkRequestSpinnerSignal HideForegroundNetworkRequestSpinnerSignal { private get; set; }

    [Inject]
    public ServerEnvironment ServerEnvironment { private get; set; }

    [Inject]
    public SellAllCardsSucceededSignal SellAllCardsSucceededSignal { private get; set; }

    [Inject]
    public ISyncCoordinator SyncCoordinator { private get; set; }

    [Inject]
    public SendCopernicusCraftingEventSignal SendCopernicusCraftingEventSignal { private get; set; }

    public override void OnRegister()
    {
      base.OnRegister();

      RecycleExtraCardsScreenContext context = View.GetContext();

      View.RecycleExtrasButton.TapSignal.AddListener(OnRecycleExtrasButtonTapped);
      View.CancelButton.TapSignal.AddListener(OnCancelButtonTapped);
      View.ContinueButton.TapSignal.AddListener(OnOkButtonTapped);

      // Fill in strings
      if (View.RecycledCardCount != null)
      {
        // The localized string is used as a format with a {0} slot that receives the excess card
        // total.
        View.RecycledCardCount.text = GetFormattedTextString(View.RecycledCardCountLocStringKey, context.TotalExcessCards);
      }
      if (View.RewardSparkCount != null)
      {
        // For example, a spark total of 250 shows as +250.
        View.RewardSparkCount.text = "+" + context.TotalSparksValue;
      }
    }

    public override void OnRemove()
    {
      base.OnRemove();
      View.RecycleExtrasButton.TapSignal.RemoveListener(OnRecycleExtrasButtonTapped);
      View.CancelButton.TapSignal.RemoveListener(OnCancelButtonTapped);
      View.ContinueButton.TapSignal.RemoveListener(OnOkButtonTapped);
      // Removing the sync action keeps a sync that is still pending from calling back into this
      // mediator after it is removed.
      SyncCoordinator.RemoveSyncCompleteAction(OnPlayerInventorySyncComplete);
    }

    private string GetFormattedTextString(string locKey, int intParam)
    {
      string locString = LocalizationMapper.TranslateString(locKey);

      return string.Format(locString, intParam);
    }

    private void OnRecycleExtrasButtonTapped()
    {
      Dictionary<string, int> excessCardsDictionary = new Dictionary<string, int>();

      // Card ids are turned into strings for the request's string-keyed map, so {123: 2} becomes
      // {"123": 2}. The context is read fresh from the view.
      foreach (KeyValuePair<int, int> excessCardInfoKVP in View.GetContext().ExcessCardCountsDictionary)
      {
        excessCardsDictionary.Add(excessCardInfoKVP.Key.ToString(), excessCardInfoKVP.Value);
      }

      SellAllExtraCardsDto dto = new SellAllExtraCardsDto { cards = excessCardsDictionary };

      WebRequest sellAllRequest = WebRequestFactory.CreateSerializedJsonPostRequest<SellAllExtraCardsDto, CraftCardResponseDto>(
        GenerateSellUrl(),
        dto,
        OnRecycleExtraCardsSuccess,
        OnRecycleExtraCardsFailure);

      // Both headers are added before Process so they go out with the request.
      WebRequestFactory.AddAuthTokenHeaders(sellAllRequest);
      WebRequestFactory.AddVersionsHeaders(sellAllRequest);

      WebRequestProcessor.Process(sellAllRequest);
      // The spinner stays up until either the sync-complete handler or the failure handler hides
      // it.
      ShowForegroundNetworkRequestSpinnerSignal.Dispatch();
    }

    private void OnCancelButtonTapped()
    {
      View.ScreenAnimator.Play("End");
      ScreenLoader.PopScreen();
    }

    /// <summary>
    /// Does the same thing as Cancel: plays the End animation and pops the screen.
    /// </summary>
    private void OnOkButtonTapped()
    {
      View.ScreenAnimator.Play("End");
      ScreenLoader.PopScreen();
    }

    private void OnRecycleExtraCardsSuccess(CraftCardResponseDto craftCardResponse)
    {
      // Switches the animator to the confirmation state, where ContinueButton lives.
      View.ScreenAnimator.SetTrigger(View.TransitionToConfirmationAnimTrigger);
      // DistinctCards falls back to 0 when the response has no soldCards list.
      SendCopernicusCraftingEventSignal.Dispatch(new CraftingEvent
      {
        TransactionType = "Sell",
        CardCount = craftCardResponse.soldCount,
        DistinctCards = craftCardResponse.soldCards != null ? craftCardResponse.soldCards.Count : 0,
        Sparks = craftCardResponse.sparks
      });

      SyncPlayerInventory();
    }

    private void SyncPlayerInventory()
    {
      // The order matters: first set the required level, then register the callback, then start
      // the sync.
      SyncCoordinator.RequestSyncLevel(SyncDataType.Inventory, SyncLevelRequired.Detailed); // inventory!
      SyncCoordinator.AddSyncCompleteAction(OnPlayerInventorySyncComplete);
      SyncCoordinator.SyncData();
    }

    private void OnPlayerInventorySyncComplete(ServerSyncResults result)
    {
      // The spinner shown at the tap is hidden only here, after the inventory is up to date, and
      // only then is success announced.
      HideForegroundNetworkRequestSpinnerSignal.Dispatch();
      SellAllCardsSucceededSignal.Dispatch();
    }

    private void OnRecycleExtraCardsFailure(ServerErrorResponseDto errorResponse)
    {
      // Uses a generic error string and a single OK button, whatever the server error was.
      GenericMessageBoxParameters parameters = new GenericMessageBoxParameters
      {
        ShowBackground = false,
        MessageText = LocalizationMapper.TranslateString("ACCOUNT_EMAILREG_REGISTER_ERROR_GENERIC_NIMBLE"),
        ButtonText = LocalizationMapper.TranslateString("BUTTON_OK"),
        OnButtonTapped = HandleRecycleExtraCardsFailedMessageBoxDismissed,
      };

      HideForegroundNetworkRequestSpinnerSignal.Dispatch();
      ShowGenericMessageBoxSignal.Dispatch(parameters);
    }

    private void HandleRecycleExtraCardsFailedMessageBoxDismissed()
    {
      // Pops only the message box, so the recycle screen stays open and the player can try again.
      ScreenLoader.PopScreenByName("GenericMessageBox");
    }

    private string GenerateSellUrl()
    {
      // Plain concatenation, so the base URL needs its own trailing separator; a base ending in /
      // is followed directly by v1/craftSell.
      return string.Format("{0}{1}", ServerEnvironment.GetBaseCraftingUrl(), SELL_CARDS_API);
    }
  }
}
