/*
 * Header variant that plays an intro by firing ShowTrigger on its Animator, and does nothing when
 * no Animator is assigned.
 */
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
  public class CardCollectionHeaderWithIntroView : CardCollectionHeaderView
  {
    // serialized
    public Animator Animator;
    public string ShowTrigger;

    public void Show()
    {
      if (Animator != null) {
        Animator.SetTrigger(ShowTrigger);
      }
    }
  }
}
