/*
 * Names the cheat and diagnostic commands known to the automation server: game control such as
 * winning, losing and speed changes, screenshots and device info, and profile, inventory and
 * unlock edits.
 */
namespace Assets.Scripts.AutomationServer
{
	public enum AutomationCheatCommandType
    {
		PerformanceMetrics,
		PlayAutomatedGame,
		WinGame,
		LoseGame,
		ResetProfile,
		SpeedUpGame,
		ResetGameSpeed,
        EnableAutoPlay,
        DisableAutoPlay,
		EnableAlwaysShowReturnToHqButton,
        JumpToNode,
		DeviceInfo,
		StartContinuousScreenshots,
        StopContinuousScreenshots,
		GameDebugInfo, 
		AddCardToInventory,
		AddGems,
		AddHeroesToInventory,
		AllowCashPurchases,
		UseCheatsPurchaseFlow,
		SkipTutorials,
		UnlockAllHeroes,
		SetGamesCompletedAsPlants,
		SetGamesCompletedAsZombies,
        UnlockZombieHq,
	}
}
