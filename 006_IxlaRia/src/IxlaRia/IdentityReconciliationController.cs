/*
 * Settles a conflict between the signed-in profile and other candidate profiles, either on its own
 * or through a pick list and a confirmation screen. InitiateIdentityReconciliationFlow builds the
 * candidates, a virtual hook fills in their details, and
 * CheckAndAutoSelectProfileOnCertainConditions either decides or lets the list screen load one row
 * per candidate. Row presses reach SetSelectedIdentity, the load button reaches
 * DisplayConfirmationDialog, and LoadSelectedProfile ends the flow by comparing the pick with the
 * signed-in persona id. History records arrive through a fetched-history signal and let a repeated
 * set of candidates be settled without asking again.
 */
using strange.extensions.injector;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxlaRia
{
    public class IdentityReconciliationController
    {
        // MARK:- Signals

        [Inject]
        public IScreenLoader ScreenLoader		                        { protected get; set; }

        [Inject]
        public IdentityResolveConflictSignal IdentityResolveConflictSignal      { private get; set; }

        [Inject]
        public SocialTriggerSoftRestartSignal SocialTriggerSoftRestartSignal    { private get; set; }

        [Inject]
        public IxlaRiaUser IxlaRiaUser                                  { protected get; set; }

        [Inject]
        public IxlaRiaTelemetryModel IxlaRiaTelemetryModel              { protected get; set; }

        [Inject]
        public SendIxlaRiaTelemetrySignal SendIxlaRiaTelemetrySignal    { protected get; set; }

        [Inject]
        public IdentityReconciliationScreenDisplayedSignal IdentityReconciliationScreenDisplayedSignal      { private get; set; }

        [Inject]
        public ConflictResolveWithIdentityChangeSignal ConflictResolveWithIdentityChangeSignal      { private get; set; }

        [Inject]
        public ConflictResolveWithoutIdentityChangeSignal ConflictResolveWithoutIdentityChangeSignal        { private get; set; }

        /// <summary>
        /// Its IsAppSoftRestarting flag is raised only on the online remote-profile path in
        /// UseRemoteProfile.
        /// </summary>
        [Inject]
        public AntConfig AntConfig                                              { private get; set; }

        [Inject]
        public SaveToIdentityReconciliationHistorySignal SaveToIdentityReconciliationHistorySignal      { private get; set; }

        [Inject]
        public OnIdentityReconciliationHistoryFetchedSignal OnIdentityReconciliationHistoryFetchedSignal      { private get; set; }

		/// <summary>
		/// Dispatched with true after the remote-profile path and with false after the local one,
		/// so listeners can tell whether the profile is changing.
		/// </summary>
		[Inject]
		public IdentityConflictScreenBlockingDialogDismissedSignal IdentityConflictScreenBlockingDialogDismissedSignal	{ get; set; }

        [Inject]
        public SocialViewStatusEventSignal SocialViewStatusEventSignal  { protected get; set; }

        [Inject]
        public IIxlaRiaConfig IxlaRiaConfig                            { protected get; set; }

        // MARK:- Variables

        protected List<IdentityData> IdentityData;

        /// <summary>
        /// Null until the list screen loads, and still null if loading fails, in which case
        /// AddEntriesForConflictingIds does nothing.
        /// </summary>
        protected IdentityReconciliationMenuView View;

        protected IdentityReconciliationConfirmationMenuView ConfirmationView;

        /// <summary>
        /// Kept parallel to IdentityData: slot i holds the row for IdentityData[i], or null if that
        /// row's prefab failed to load. It starts empty, so SetSelectedIdentity can run before any
        /// screen exists.
        /// </summary>
        protected List<IdentityReconciliationEntryView> Entries = new List<IdentityReconciliationEntryView>();

        /// <summary>
        /// The candidate that LoadSelectedProfile and UseRemoteProfile act on. It is set from the
        /// first list row, from a row press, or from a replayed history choice.
        /// </summary>
        protected IdentityData SelectedIdentity;

        /// <summary>
        /// Holds every persona id passed in, corrupt ones included; this unpruned list is what each
        /// history save carries.
        /// </summary>
        private List<string> PersonaIDsToPickFrom;

        /// <summary>
        /// In-memory record of past picks, filled only from the fetched-history signal and read by
        /// CheckIfPlayerHasAlreadyMadeThisChoice.
        /// </summary>
        private ProfileReconciliationHistory ProfileReconciliationHistory;

        /// <summary>
        /// The persona id from the first history record that matches;
        /// AutoSelectPreviouslyChosenProfile reads it.
        /// </summary>
        private string PreviouslySelectedProfileIfOfferedTheSameChoice;

        /// <summary>
        /// Runs after injection, so the signal property is set before the listener is added;
        /// history starts empty for each controller instance.
        /// </summary>
        [PostConstruct]
        public void Init()
        {
            IxlaRiaLog.Log("=> Initializing IdentityReconciliationController");
            ProfileReconciliationHistory = new ProfileReconciliationHistory();
            ProfileReconciliationHistory.Selections = new List<ProfileReconciliationSelection>();
			OnIdentityReconciliationHistoryFetchedSignal.AddListener(OnIdentityReconciliationHistoryFetched);
        }

        /// <summary>
        /// Each fetched record is appended, and duplicates are kept; the first matching record in
        /// list order is the one that gets replayed.
        /// </summary>
        void OnIdentityReconciliationHistoryFetched(List<string> personaIDsToPickFrom, string personaIDPicked)
        {
            ProfileReconciliationHistory.Selections.Add(new ProfileReconciliationSelection(personaIDsToPickFrom, personaIDPicked));
        }

        /// <summary>
        /// Each candidate gets its position as its index, which SetSelectedIdentity later compares
        /// against the indices of the listed profiles. The persona list keeps every id, including
        /// corrupt ones pruned later, and is what gets saved to history.
        /// </summary>
        public void InitiateIdentityReconciliationFlow(string[] ids)
        {
            this.IdentityData = new List<IdentityData>(ids.Length);
            PersonaIDsToPickFrom = new List<string>();
            for (int i = 0; i < ids.Length; ++i)
            {
                // Goes through the virtual factory so a game can return its own IdentityData
                // subtype; the index stored is the position in ids.
                this.IdentityData.Add(CreateIdentityData(i, ids[i]));
                PersonaIDsToPickFrom.Add(this.IdentityData[i].GetPersonaID());
            }

            GatherIdentityDataForConflictingIDs();
            InitiateView();
        }

        protected virtual IdentityData CreateIdentityData(int index, string personaId)
        {
            return new IdentityData(index, personaId);
        }

        /// <summary>
        /// The framework knows nothing more of the profiles than their ids; a game fills in what
        /// it knows.
        /// </summary>
        protected virtual void GatherIdentityDataForConflictingIDs()
        {
        }

        protected virtual void InitiateView()
        {
            // When auto-selection settles the conflict, no screen is loaded at all.
            if (!CheckAndAutoSelectProfileOnCertainConditions())
            {
                ShowIdentityReconciliationScreen();
            }
        }

        /// <summary>
        /// Order matters: pruning runs first so the later checks see only usable profiles. Then a
        /// single survivor stays local and a remembered choice is replayed. Only if none apply is
        /// the screen shown.
        /// </summary>
        protected virtual bool CheckAndAutoSelectProfileOnCertainConditions()
        {
            PruneCorruptedEntries();
            // Zero or one usable profile left means there is nothing to choose, so the local
            // profile is used even if the one survivor is a different persona.
            var needToAutoSelect = CheckIfNeedToAutoSelect();
            if (needToAutoSelect)
            {
                UseLocalProfile();
                return true;
            }

            var previousSelection = CheckIfPlayerHasAlreadyMadeThisChoice();
            if(previousSelection)
            {
                AutoSelectPreviouslyChosenProfile();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the list of profiles to pick from.
        /// </summary>
        protected virtual void ShowIdentityReconciliationScreen()
        {
            // Dispatched before the load, so it fires even when LoadScreenView returns null.
            IdentityReconciliationScreenDisplayedSignal.Dispatch();
            View = ScreenLoader.LoadScreenView<IdentityReconciliationMenuView>(GlobalValues.IDENTITY_RECONCILIATION_MENU_PREFAB_PATH);

            // Also reached from GoBackToIdentityReconciliationScreen, so each return to the list
            // rebuilds the rows and resets the pick to the first row.
            AddEntriesForConflictingIds();
        }

        /// <summary>
        /// A past record matches when it has the same count and holds every current persona id.
        /// Order is ignored, so current [B, A] matches saved [A, B]. IdentityData is already pruned
        /// here, while the records this class saves hold the unpruned list.
        /// </summary>
        bool CheckIfPlayerHasAlreadyMadeThisChoice()
        {
            for(int i =0; i< ProfileReconciliationHistory.Selections.Count; ++i)
            {
                if(IdentityData.Count != ProfileReconciliationHistory.Selections[i].IdentitiesToPickFrom.Count)
                continue;

                bool areSelectionsIdentical = true;
                for(int j=0;j< IdentityData.Count; j++)
                {
                    if (ProfileReconciliationHistory.Selections[i].IdentitiesToPickFrom.Contains(IdentityData[j].GetPersonaID()) == false)
                        areSelectionsIdentical = false;
                }
                if(areSelectionsIdentical)
                {
                    PreviouslySelectedProfileIfOfferedTheSameChoice = ProfileReconciliationHistory.Selections[i].IdentityPicked;
                    return areSelectionsIdentical;
                }
            }
            return false;
        }

        protected void FindAndSelectRemoteIdentity()
        {
            for (int i = 0; i < IdentityData.Count; i++)
            {
                if( String.Equals(IdentityData[i].GetPersonaID(), IxlaRiaUser.PersonaID)  == false)
                {
                    SelectedIdentity = IdentityData[i].Clone();
                    break;
                }
            }
        }

        /// <summary>
        /// Keeps clones of usable entries in their original order and with their original indices.
        /// For candidates [a, b, c] with b corrupt, the kept indices are 0 and 2;
        /// SetSelectedIdentity compares those indices, not list positions.
        /// </summary>
        private void PruneCorruptedEntries()
        {
            var correctIdentityData = new List<IdentityData>();
            for (int i = 0; i < this.IdentityData.Count; ++i)
            {
                if (this.IdentityData[i].isDataCorrupt == false)
                {
                    correctIdentityData.Add(this.IdentityData[i].Clone());
                }
            }

            this.IdentityData = correctIdentityData;
        }

        private bool CheckIfNeedToAutoSelect()
        {
            return this.IdentityData.Count <= 1;
        }

        protected virtual void AddEntriesForConflictingIds()
        {
            // With no screen there are no rows, and SelectedIdentity is left as it was.
            if (View == null)
            {
                return;
            }

            SendIxlaRiaTelemetrySignal.Dispatch(
                GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_START,
                new Dictionary<string, string>() {
                    { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE, IxlaRiaTelemetryModel.IdentityReconciliationSource},
                    { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_TYPE, GlobalTelemetryValues.TELEMETRY_TYPE_FOR_CLICK}}
            );

            // Sized to the candidate count, with null slots included, so Entries[i] and
            // IdentityData[i] stay aligned.
            Entries = new List<IdentityReconciliationEntryView>(IdentityData.Count);
            for (int i = 0; i < IdentityData.Count; i++)
            {
                Entries.Add(ScreenLoader.LoadView<IdentityReconciliationEntryView>(GlobalValues.IDENTITY_RECONCILIATION_LIST_ITEM_PREFAB_PATH, View.GetIdentityReconciliationListParent()));
                if (Entries[i] != null)
                {
                    Entries[i].Setup(IdentityData[i]);
                    // The first row is selected by default; if that row failed to load, nothing is
                    // preselected here.
                    if (i == 0)
                    {
                        Entries[i].SelectIdentity(true);
                        SelectedIdentity = IdentityData[i].Clone();
                    }
                }
            }
        }

        /// <summary>
        /// Highlights the entry whose profile carries the stored index; entries that failed to load
        /// are skipped.
        /// </summary>
        public void SetSelectedIdentity(IdentityData data)
        {
            // Stored before the null check, so the selection holds even when no rows exist, as
            // when a history choice is replayed without a screen.
            SelectedIdentity = data.Clone();
            if (Entries == null)
            {
                return;
            }
            for (int i = 0; i < Entries.Count; i++)
            {
                if (Entries[i] == null)
                {
                    continue;
                }
                // Example: after pruning [a, b, c] with b corrupt, picking c (index 2) highlights
                // Entries[1], because IdentityData[1] carries index 2.
                if (SelectedIdentity.GetIndex() == IdentityData[i].GetIndex())
                {
                    Entries[i].SelectIdentity(true);
                }
                else
                {
                    Entries[i].SelectIdentity(false);
                }
            }
        }

        protected virtual void ShowIdentityReconciliationConfirmationScreen()
        {
            ConfirmationView = ScreenLoader.LoadScreenView<IdentityReconciliationConfirmationMenuView>(GlobalValues.IDENTITY_RECONCILIATION_CONFIRMATION_MENU_PREFAB_PATH);
            // If the confirmation screen cannot load, the list view is closed too and no telemetry
            // is sent.
            if (ConfirmationView == null)
            {
                View.Close();
                return;
            }

            SendIxlaRiaTelemetrySignal.Dispatch(
                GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_START,
                new Dictionary<string, string>() { { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE, IxlaRiaTelemetryModel.IdentityReconciliationSource},
                                                    { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_TYPE, GlobalTelemetryValues.TELEMETRY_TYPE_FOR_SUBMIT} }
            );

            ConfirmationView.Setup(SelectedIdentity);
        }

        public void DisplayConfirmationDialog()
        {
            // Completes the list-screen telemetry step before the confirmation screen sends its
            // own start event with the submit type.
            SendIxlaRiaTelemetrySignal.Dispatch(
                GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_COMPLETE,
                new Dictionary<string, string>() {
                    { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_SUBTYPE, string.Empty} });

            ShowIdentityReconciliationConfirmationScreen();
        }

        void AutoSelectPreviouslyChosenProfile()
        {
            // A remembered pick equal to the signed-in persona id needs no switch.
            if(String.Equals(IxlaRiaUser.PersonaID, PreviouslySelectedProfileIfOfferedTheSameChoice) )
            {
                UseLocalProfile();
                return;
            }
            else
            {
                // Goes through SetSelectedIdentity, so the replayed pick is stored the same way as
                // a row press before UseRemoteProfile reads it.
                for (int i = 0; i < IdentityData.Count; i++)
                {
                    if (string.Equals(IdentityData[i].GetPersonaID(), PreviouslySelectedProfileIfOfferedTheSameChoice))
                    {
                        SetSelectedIdentity(IdentityData[i]);
                        break;
                    }
                }
                UseRemoteProfile();
            }
        }

        public void LoadSelectedProfile()
        {
            // Any pick whose persona id differs from the signed-in user's counts as remote;
            // ConfirmationView is closed after either path.
            if(!String.Equals(IxlaRiaUser.PersonaID, this.SelectedIdentity.GetPersonaID()))
            {
                UseRemoteProfile();
            }
            else
            {
                UseLocalProfile();
            }
            ConfirmationView.Close();
        }

        protected void UseRemoteProfile()
        {
            // When offline, no identity change is signalled or saved to history, but the soft
            // restart and the dismissal below still fire.
            if(!IsOffline())
            {
                ConflictResolveWithIdentityChangeSignal.Dispatch();
                SendIxlaRiaTelemetrySignal.Dispatch(
                    GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_COMPLETE,
                    new Dictionary<string, string>() {
                        { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_SUBTYPE, GlobalTelemetryValues.TELEMETRY_SUBTYPE_FOR_NEW_PROFILE_CHOSEN} });

                IdentityResolveConflictSignal.Dispatch(this.SelectedIdentity.GetPersonaID());
                AntConfig.IsAppSoftRestarting = true;
                SaveToIdentityReconciliationHistorySignal.Dispatch(PersonaIDsToPickFrom, this.SelectedIdentity.GetPersonaID());
            }
            SocialTriggerSoftRestartSignal.Dispatch();
            // true marks a profile change, while UseLocalProfile sends false.
            IdentityConflictScreenBlockingDialogDismissedSignal.Dispatch(true);
        }

        void UseLocalProfile()
        {
            // Resolves to the signed-in persona id, so the active profile stays the same.
            IdentityResolveConflictSignal.Dispatch(IxlaRiaUser.PersonaID);
            ConflictResolveWithoutIdentityChangeSignal.Dispatch();
            SendIxlaRiaTelemetrySignal.Dispatch(
                GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_COMPLETE,
                new Dictionary<string, string>() {
                    { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_SUBTYPE, GlobalTelemetryValues.TELEMETRY_SUBTYPE_FOR_CURRENT_PROFILE_CHOSEN}});

            IdentityConflictScreenBlockingDialogDismissedSignal.Dispatch(false);
            // Saved as the record for this set of candidates, paired with the signed-in id.
            SaveToIdentityReconciliationHistorySignal.Dispatch(PersonaIDsToPickFrom, IxlaRiaUser.PersonaID);
        }

        /// <summary>
        /// Shows the list again, then closes the confirmation.
        /// </summary>
        public void GoBackToIdentityReconciliationScreen()
        {
            ShowIdentityReconciliationScreen();
            if (ConfirmationView != null)
            {
                ConfirmationView.Close();
            }
        }

        private bool IsOffline()
        {
            // Any network status other than STATUS_OK counts as offline.
            return IxlaRiaWrapper.Instance.NimbleNetworkWrapper.GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
        }
    }
}
