/*
 * Drives a tab toggle's Animator by firing one fixed trigger name per tab. Each trigger string
 * must exist in the assigned Animator controller.
 */
using BravoNor.Common;
using BravoNor.Game;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
  public class AnimatedToggleView : View
  {
    public Animator Animator;
    public string AnimatorBoolValue;

    public void PacksTabSelected()
    {
      Animator.SetTrigger("PacksTabSelected");
    }

    public void GemsTabSelected()
    {
      Animator.SetTrigger("GemsTabSelected");
    }

    public void FeaturedTabSelected()
    {
      Animator.SetTrigger("FeaturedTabSelected");
    }
  }
}
