/*
 * Holds per-screen back-button settings as serialized fields and has no logic of its own.
 */
using System;
using UnityEngine;

namespace BravoNor.UI
{
  public class AndroidBackButtonHandler : MonoBehaviour
  {
    public BackButtonBehaviour BackButtonBehaviour;
    public String ScreenName;
    public UnityEngine.Events.UnityEvent OnBackButtonPressed;
  }
}
