/*
 * Header widget that sets a label by localization key, a count text, an icon and a shared text
 * colour. Every setter skips a reference that is left unassigned, so prefabs can leave out any of
 * these parts.
 */
using BravoNor.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
  public class CardCollectionHeaderView : MonoBehaviour
  {
    public LocalizedTextSetter HeaderLabel;
    public TextMeshProUGUI HeaderLabelText;
    public TextMeshProUGUI CountLabel;
    public Image Icon;

    /// <summary>
    /// Applies the same colour to both the header label and the count label.
    /// </summary>
    public void SetLabelColor(Color color)
    {
      if (HeaderLabelText != null)
      {
        HeaderLabelText.color = color;
      }

      if (CountLabel != null)
      {
        CountLabel.color = color;
      }
    }

    public void SetHeader(string localizationKey)
    {
      if (HeaderLabel != null)
      {
        HeaderLabel.SetText(localizationKey);
        HeaderLabel.SetKey(localizationKey);
      }
    }
    
    public void SetIcon(Sprite sprite)
    {
      if (Icon != null)
      {
        Icon.sprite = sprite;
      }
    }

    public void SetCount(string text)
    {
      if (CountLabel != null)
      {
        CountLabel.text = text;
      }
    }
  }
}
