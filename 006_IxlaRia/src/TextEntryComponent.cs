/*
 * Relays events from the attached InputField to two optional callbacks that other code assigns:
 * one when the field is selected, one when editing ends. A callback left null makes its event do
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

[RequireComponent(typeof(InputField))]
public class TextEntryComponent : MonoBehaviour, ISelectHandler
{
    private InputField TextInputComponent;
    public Action OnTextInputSelectedAction;
    public Action OnTextInputDoneAction;

    void Start()
    {
        TextInputComponent = GetComponent<InputField>();
        TextInputComponent.onEndEdit.AddListener(OnTextInputEndEdit);
    }

    public void OnSelect(BaseEventData eventData)
    {
        if (OnTextInputSelectedAction != null)
        {
            OnTextInputSelectedAction();
        }
    }

    /// <summary>
    /// The finished text in args is not passed on to the done callback.
    /// </summary>
    public void OnTextInputEndEdit(string args)
    {
        if (OnTextInputDoneAction != null)
        {
            OnTextInputDoneAction();
        }
    }
}
