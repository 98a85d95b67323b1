namespace BravoNor.Engine.Data {
    /// <summary>
    /// The counters kept on the user, by name.
    /// </summary>
    public enum UserTag {
        ShowAllCards,
        TeamBuilder,
        FREE_CARD_TRAINING,
        IsOnboarded,
        HasInitialized,
        WinCountSinceInstallAsPlant,
        WinCountSinceInstallAsZombie,
        TutorialForEnergyPopup,
        TutorialForFirstSelectionPopup,
        TutorialForInGameDisplaysPopup,
        TutorialForInGameDisplaysModDropdownHelpMessage,
        TutorialForHowToUpgradeCardsPopup,
        TutorialForXpScreen,
        TutorialForWorldMapSwipe,
        TutorialForActionCostsPopup,
        TutorialForRarityPopup,
        TutorialForProgressionMapNavigation,
        TutorialForCollectionCardUnlock,
        TutorialForFirstLevelUpPopup,
        TutorialForLevelUpWithShards,
        TutorialForEvosPopup,
        TutorialCardSelectFirstView,
        TutorialForStaminaLessThanCostPopup,
        TutorialForPlayerElixirPopup,
        TutorialForStaminaRecharging,
        TutorialForPartyPlay
    }
}
