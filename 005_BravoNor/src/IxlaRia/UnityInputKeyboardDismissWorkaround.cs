using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IxlaRia
{
    /// <summary>
    /// Sits on an input field and passes its value changes and its end of edit to the view's handlers.
    /// </summary>
    public class UnityInputKeyboardDismissWorkaround : MonoBehaviour
    {
        public static UnityInputKeyboardDismissWorkaround AddComponentToInputField(InputField inputField, UnityAction<string> onValueChanged, UnityAction<string> onEndEdit)
        {
            inputField.onValueChanged.AddListener(onValueChanged);
            inputField.onEndEdit.AddListener(onEndEdit);
            return inputField.gameObject.AddComponent<UnityInputKeyboardDismissWorkaround>();
        }
    }
}
