/*
 * Connects the bottom HUD's buttons to app-wide actions. Collection dispatches
 * ShowCollectionScreenSignal, store dispatches ShowStoreSignal with the default tab, and chat
 * toggles the friends list through SocialService. It also listens for EnableBottomHudSignal to
 * unlock the buttons that the view disables at start. OnRemove removes each listener that
 * OnRegister adds, using the same method targets.
 */
using BravoNor.CollectionScreen;
using BravoNor.Social;
using BravoNor.Store;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using Mediator = strange.extensions.mediation.impl.Mediator;

namespace BravoNor.UI
{
  public class BottomHudViewMediator : Mediator
  {
    [Inject] public BottomHudView View { private get; set; }
    [Inject] public EnableBottomHudSignal EnableBottomHudSignal { private get; set; }
    [Inject] public ShowCollectionScreenSignal ShowCollectionScreenSignal { private get; set; }
    [Inject] public ShowStoreSignal ShowStoreSignal { private get; set; }
    [Inject] public SocialService SocialService { private get; set; }

    public override void OnRegister ()
    {
      EnableBottomHudSignal.AddListener(EnableBottomHud);
      // Dispatch is passed as a method group; OnRemove builds an equal delegate from the same
      // signal instance, which lets RemoveListener match it.
      View.CollectionButtonView.Button.onClick.AddListener(ShowCollectionScreenSignal.Dispatch);
      View.StoreButtonView.Button.onClick.AddListener(ShowStore);
      View.ChatHudIconView.Button.onClick.AddListener(ToggleFriendsList);
    }

    public override void OnRemove ()
    {
      EnableBottomHudSignal.RemoveListener(EnableBottomHud);
      View.CollectionButtonView.Button.onClick.RemoveListener(ShowCollectionScreenSignal.Dispatch);
      View.StoreButtonView.Button.onClick.RemoveListener(ShowStore);
      View.ChatHudIconView.Button.onClick.RemoveListener(ToggleFriendsList);
    }

    private void ShowStore ()
    {
      ShowStoreSignal.Dispatch(StoreTab.Default);
    }

    private void ToggleFriendsList ()
    {
      // Toggle flips the current visibility, so repeated presses open and close the list.
      SocialService.SetFriendsListVisibility(IxlaRia.SocialViewLayerAction.Toggle);
    }

    private void EnableBottomHud ()
    {
      View.SetInteractionDisabled(false);
    }
  }
}
