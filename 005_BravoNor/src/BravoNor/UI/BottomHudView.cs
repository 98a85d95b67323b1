/*
 * Groups the bottom HUD's store, collection and chat buttons so their interaction can be switched
 * together. Start disables all three, and they stay disabled until SetInteractionDisabled(false)
 * is called, which BottomHudViewMediator does when EnableBottomHudSignal fires.
 */
using BravoNor.Social;
using BravoNor.Store;
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using Mediator = strange.extensions.mediation.impl.Mediator;
using View = strange.extensions.mediation.impl.View;
using CollectionButtonView = BravoNor.CollectionScreen.CollectionButtonView;
using EnableBottomHudSignal = BravoNor.UI.EnableBottomHudSignal;

namespace BravoNor.UI
{
  public class BottomHudView : View
  {
    public StoreButtonView StoreButtonView;
    public CollectionButtonView CollectionButtonView;
    public ChatHudIconView ChatHudIconView;

    protected override void Start()
    {
      base.Start();
      // Runs after Awake, so the buttons start locked even if the prefab leaves them enabled.
      SetInteractionDisabled(true);
    }

    public void SetInteractionDisabled(bool disable)
    {
      StoreButtonView.SetInteractionDisabled(disable);
      CollectionButtonView.SetInteractionDisabled(disable);
      ChatHudIconView.SetInteractionDisabled(disable);
    }
  }
}
