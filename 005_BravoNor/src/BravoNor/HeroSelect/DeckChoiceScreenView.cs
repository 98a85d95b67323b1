/*
 * Forwards deck, edit, trash and dismiss callbacks from the UI to signals that
 * DeckChoiceScreenViewMediator listens to, and lays out each DeckChoiceButton either for a deck or
 * as an empty slot. The view holds no deck data; the mediator decides which layout each button
 * gets and in what order.
 */
using System;
using System.Collections.Generic;
using BravoNor.Game;
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.HeroSelect
{
    public class DeckChoiceScreenView : View
    {
        [Serializable]
        public class HeroButtonAsset
        {
            public string HeroId;
            public Sprite ButtonAsset;
        }

        /// <summary>
        /// Order matters here: the mediator shows the deck at index i on Buttons[i].
        /// </summary>
        public List<DeckChoiceButton> Buttons;

        public Signal<DeckChoiceButton> OnDeckPressedSignal = new Signal<DeckChoiceButton>();
        public Signal<DeckChoiceButton> OnTrashPressedSignal = new Signal<DeckChoiceButton>();
        public Signal<DeckChoiceButton> OnEditPressedSignal = new Signal<DeckChoiceButton>();
        public Signal OnDismissSignal = new Signal();

        public void OnButtonPressed(DeckChoiceButton button)
        {
            OnDeckPressedSignal.Dispatch(button);
        }

        public void OnEditPressed(DeckChoiceButton button)
        {
            OnEditPressedSignal.Dispatch(button);
        }

        public void OnTrashPressed(DeckChoiceButton button)
        {
            OnTrashPressedSignal.Dispatch(button);
        }

        public void OnDismiss()
        {
            this.OnDismissSignal.Dispatch();
        }

        public int GetButtonIndex(DeckChoiceButton button)
        {
            return Buttons.IndexOf(button);
        }

        public void MakeButtonForDeck(DeckChoiceButton button, string deckName)
        {
            button.DeckName.gameObject.SetActive(true);
            // Trash is shown unconditionally, and the mediator hides it again for decks that must
            // not be deleted. The highlight is left for the caller to set.
            button.TrashButton.gameObject.SetActive(true);
            button.EditButton.gameObject.SetActive(true);
            button.DeckName.text = deckName;

            button.CreateLabel.gameObject.SetActive(false);
        }

        public void MakeButtonEmpty(DeckChoiceButton button, bool showCreateLabel)
        {
            button.DeckName.gameObject.SetActive(false);
            button.TrashButton.gameObject.SetActive(false);
            button.EditButton.gameObject.SetActive(false);

            // The highlight is cleared too, so an emptied slot never keeps a selection mark.
            button.CreateLabel.gameObject.SetActive(showCreateLabel);
            button.HighlightImage.gameObject.SetActive(false);
        }
    }
}
