/*
 * Holds the serialized references the recycle mediator reads: labels and a loc key for the stack
 * state, the animator and its trigger name, and buttons for both states. Its base type carries
 * RecycleExtraCardsScreenContext.
 */
using BravoNor.Common;
using TMPro;
using UnityEngine;

namespace BravoNor.UI
{
  public class RecycleExtraCardsScreenView : ScreenView<RecycleExtraCardsScreenContext>
  {
    //Stack Screen
    public TextMeshProUGUI RecycledCardCount;
    public string RecycledCardCountLocStringKey;
    public TextMeshProUGUI RewardSparkCount;

    public Animator ScreenAnimator;
    public string TransitionToConfirmationAnimTrigger;

    public HeroesButton RecycleExtrasButton;
    public HeroesButton CancelButton;

    //Confirmation Screen
    public HeroesButton ContinueButton;
  }
}
