/*
 * Shows the current hero's custom decks on the view's fixed set of deck buttons and turns button
 * presses into selecting, creating, editing and deleting decks. BuildButtons puts deck i on
 * View.Buttons[i] and records each pairing in DeckSlots, which every press handler searches to
 * find the deck behind a button. Deleting takes two steps: OnTrashPressed stores the deck's file
 * name and asks for confirmation, and OnDeckDeleted runs when the confirm screen dispatches
 * CustomDeckDeletedSignal. The chosen deck is written to GameConfig.PlayerSelectionData.DeckId,
 * which BuildButtons reads to place the highlight.
 */
using System;
using System.Collections.Generic;
using BravoNor.CustomDeckList;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.HeadQuarters
{
    using CustomDeckList = BravoNor.Engine.Data.CustomDeckList;

    public class DeckChoiceScreenViewMediator : Mediator
    {
        private const int AUTO_DECK_INDEX = 0;

        [Inject]
        public DeckChoiceScreenView View { private get; set; }
        [Inject]
        public GameConfig GameConfig { private get; set; }
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        [Inject]
        public CustomDeckListProvider CustomDeckListProvider { private get; set; }
        [Inject]
        public HeroDataService HeroDataService { private get; set; }
        [Inject]
        public CustomDeckDeletedSignal CustomDeckDeletedSignal { private get; set; }
        [Inject]
        public ShowDeleteTeamConfirmSignal ShowDeleteTeamConfirmSignal { private get; set; }
        [Inject]
        public SelectAndEditDeckSignal SelectAndEditDeckSignal { private get; set; }

        /// <summary>
        /// One entry per view button, in button order, rebuilt from scratch by each BuildButtons
        /// call.
        /// </summary>
        private List<DeckSlot> DeckSlots;
        /// <summary>
        /// Set only by OnTrashPressed and read by OnDeckDeleted, so it names the deck the confirm
        /// screen was opened for.
        /// </summary>
        private string SelectedDeckFileName;

        public override void OnRegister()
        {
            base.OnRegister();

            // DeckSlots must exist before the handlers added below can look buttons up in it.
            this.BuildButtons();
            View.OnDeckPressedSignal.AddListener(this.OnDeckButtonPressed);
            View.OnEditPressedSignal.AddListener(this.OnEditButtonPressed);
            View.OnTrashPressedSignal.AddListener(this.OnTrashPressed);
            View.OnDismissSignal.AddListener(this.OnDismiss);
            CustomDeckDeletedSignal.AddListener(this.OnDeckDeleted);
        }

        public override void OnRemove()
        {
            View.OnDeckPressedSignal.RemoveListener(this.OnDeckButtonPressed);
            View.OnEditPressedSignal.RemoveListener(this.OnEditButtonPressed);
            View.OnTrashPressedSignal.RemoveListener(this.OnTrashPressed);
            View.OnDismissSignal.RemoveListener(this.OnDismiss);
            CustomDeckDeletedSignal.RemoveListener(this.OnDeckDeleted);
            base.OnRemove();
        }

		void OnDeckDeleted()
		{
			this.ScreenLoader.PopScreensAndShowPrevious(1);

			// The list is read before anything is removed, so the deleted deck is still in it and
			// its index can be found.
			List<CustomDeckList> deckLists = this.CustomDeckListProvider.GetDeckListsForHero(GameConfig.PlayerSelectionData.HeroId);
			CustomDeckList selectedDeckList = deckLists.Find(list => list.DeckFileName == SelectedDeckFileName);

			// If the deleted deck was the selected one, selection moves to the deck before it, or
			// to the one after it when it was first. Example: deleting index 2 selects index 1.
			if (GameConfig.PlayerSelectionData.DeckId == selectedDeckList.DeckFileName)
			{
				int deletedDeckIndex = deckLists.IndexOf(selectedDeckList);
				// When the first deck is deleted this needs a second deck. BuildButtons shows the
				// trash button only when the hero has more than one deck, so index 1 exists in
				// that case.
				int previousDeckIndex = deletedDeckIndex > 0 ? deletedDeckIndex - 1 : 1;
				GameConfig.PlayerSelectionData.DeckId = deckLists[previousDeckIndex].DeckFileName;
			}

			// Removes and saves before the rebuild reads the provider again.
			this.CustomDeckListProvider.ClearDeckAndPersist(selectedDeckList.DeckFileName);
			this.BuildButtons();
		}

        private void BuildButtons()
        {
            List<CustomDeckList> deckLists = this.CustomDeckListProvider.GetDeckListsForHero(GameConfig.PlayerSelectionData.HeroId);
            var heroDefaultDeckFileName = HeroTextConstants.GetDefaultDeckFileName(GameConfig.PlayerSelectionData.HeroId);
            this.DeckSlots = new List<DeckSlot>();
			for (int i = 0; i < View.Buttons.Count; i++)
			{
				DeckChoiceButton button = View.Buttons[i];

                // Buttons beyond the deck count become empty slots, and decks beyond the button
                // count get no button.
                if (i < deckLists.Count)
				{
                    var deckFileName = deckLists[i].DeckFileName;
					View.MakeButtonForDeck(button, deckLists[i].DeckName);

                    // This overrides the trash state that MakeButtonForDeck just turned on. The
                    // trash button stays only when the hero has at least two decks and this deck
                    // is not the hero's default deck, so neither the default deck nor a lone last
                    // deck can be deleted.
                    button.TrashButton.gameObject.SetActive(deckLists.Count > 1 && deckFileName != heroDefaultDeckFileName);
					// The view leaves the highlight alone for deck buttons, so it is set here by
					// matching the selected deck's file name.
					button.HighlightImage.gameObject.SetActive(GameConfig.PlayerSelectionData.DeckId == deckLists[i].DeckFileName);

					this.DeckSlots.Add(new DeckSlot() { Button = button, DeckList = deckLists[i] });
				}
				else
				{
					// Only the first empty slot shows the create label. Example: four buttons and
					// two decks give deck, deck, create, blank.
					View.MakeButtonEmpty(button, i == deckLists.Count);
					this.DeckSlots.Add(new DeckSlot() { Button = button, DeckList = null });
                }
            }
        }

        private void OnDismiss()
        {
            this.ScreenLoader.PopScreensAndShowPrevious();
        }

	    private void OnTrashPressed(DeckChoiceButton button)
		{
			// Trash is visible only on deck slots, so the slot found here holds a deck.
			this.SelectedDeckFileName = this.DeckSlots.Find(s => s.Button == button).DeckList.DeckFileName;
			this.ShowDeleteTeamConfirmSignal.Dispatch();
		}

        private void OnDeckButtonPressed(DeckChoiceButton button)
        {
            DeckSlot slot = this.DeckSlots.Find(s => s.Button == button);
            CustomDeckList deckList = slot.DeckList;

            // A null DeckList marks an empty slot, and pressing it creates a deck and opens it for
            // editing.
            if (deckList == null)
            {
                string newDeckName = this.CreateNewDeck(GameConfig.PlayerSelectionData.HeroId);
                this.OnDismiss();
                // CreateNewDeck returns the file name, so the edit signal receives a file name
                // here, as it does in OnEditButtonPressed.
                this.SelectAndEditDeckSignal.Dispatch(newDeckName);
            }
            else
            {
                GameConfig.PlayerSelectionData.DeckId = deckList.DeckFileName;
                this.OnDismiss();
            }
        }

        private void OnEditButtonPressed(DeckChoiceButton button)
        {
            // The screen is dismissed first, even for an empty slot, which then dispatches
            // nothing.
            this.OnDismiss();

            DeckSlot slot = this.DeckSlots.Find(s => s.Button == button);
            CustomDeckList deckList = slot.DeckList;
            if (deckList != null)
            {
                this.SelectAndEditDeckSignal.Dispatch(deckList.DeckFileName);
            }
        }

        private string CreateNewDeck(string heroId)
        {
            HeroConfig hero = this.HeroDataService.GetHero(heroId);
            DeckData data = new DeckData();
            // A new deck starts with only the hero's superpower cards in its pool.
            data.SuperpowerPoolCardIds.AddRange(hero.SuperpowerCardIds);

            int teamNameIndex = GetUniqueDeckNumber(heroId);
            // Example: with Team_h_1 and Team_h_2 on file for hero h, the index is 3, which gives
            // name Team_3 and file name Team_h_3.
            string teamName = "Team_" + teamNameIndex;
            string teamFileName = MakeNewDeckFileName(heroId, teamNameIndex);
            CustomDeckListProvider.PersistDeck(GameConfig.PlayerSelectionData.HeroId, data, teamName, teamFileName, String.Empty);


            return teamFileName;
        }

        private int GetUniqueDeckNumber(string heroId)
        {
            var teamNameIndex = 1;
            var deckLists = this.CustomDeckListProvider.GetDeckListsForHero(heroId);
            // Finds the lowest positive number whose file name is free, so gaps are reused: with
            // Team_h_1 and Team_h_3 present it returns 2. Only file names are compared, not
            // display names.
            while (deckLists.Exists(d => d.DeckFileName == MakeNewDeckFileName(heroId, teamNameIndex)))
            {
                teamNameIndex++;
            }

            return teamNameIndex;
        }

        private string MakeNewDeckFileName(string heroId, int index)
        {
            return "Team_" + heroId + "_" + index;
        }

        /// <summary>
        /// Returns the first slot without a deck in button order, or null when every button holds
        /// one.
        /// </summary>
        private DeckSlot GetNextAvailableSlot()
        {
            foreach (DeckSlot slot in this.DeckSlots)
            {
                if (slot.DeckList == null)
                {
                    return slot;
                }
            }

            return null;
        }

        private int SlotIndex(DeckSlot slot)
        {
            return this.DeckSlots.IndexOf(slot);
        }

        /// <summary>
        /// Pairs a view button with the deck shown on it, and DeckList stays null for an empty
        /// button.
        /// </summary>
        private class DeckSlot
        {
            public DeckChoiceButton Button;
            public CustomDeckList DeckList;
        }
    }
}
