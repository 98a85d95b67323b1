/*
 * Automation request kinds; None is first, so it is the zero default, besides gestures, queries,
 * screenshots, cheats and Error.
 */
namespace Assets.Scripts.AutomationServer
{
	public enum AutomationRequestType
    {
        None,
		Tap,
		Scroll,
		DragAndDrop,
		GetMessageHierarchy,
		KeepAlive,
		Quit,
		Screenshot,
		Cheat,
		Error,
		GetLocalizedText,
		GetProgressionConfiguration,
		GetUnlockedHeroes,
		StartGame,
		GetOffers,
		GetAllObjects,
		GetCardList,
		GetUserId
	}
}
