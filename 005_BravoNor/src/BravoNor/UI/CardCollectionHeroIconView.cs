/*
 * Single hero icon in the collection view. It sets its sprite from a hero id, plays either a
 * reveal or an instant-show animation trigger, and reports taps through OnTappedSignal. A missing
 * Animator, icon set or Image makes the matching call do nothing.
 */
using BravoNor.HeroSelect;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
  public class CardCollectionHeroIconView : MonoBehaviour
  {
    public Signal OnTappedSignal = new Signal();

    // hierarchy
    public HeroIconResourceConfig HeroIconSet;
    public Image HeroIcon;

    // params
    public Animator Animator;
    public string RevealAnimTrigger;
    public string SnapShowAnimTrigger;

    public void Show()
    {
      if (Animator != null) {
        Animator.SetTrigger(RevealAnimTrigger);
      }
    }

    public void SnapShow()
    {
      if (Animator != null) {
        Animator.SetTrigger(SnapShowAnimTrigger);
      }
    }

    public void SetHeroIcon(string heroId)
    {
      if (HeroIconSet == null || HeroIcon == null)
      {
        return;
      }

      // The sprite comes from HeroIconResourceConfig's string indexer keyed by hero id.
      Sprite sprite = HeroIconSet[heroId];
      HeroIcon.sprite = sprite;
    }

    public void Tapped()
    {
      OnTappedSignal.Dispatch();
    }
  }
}
