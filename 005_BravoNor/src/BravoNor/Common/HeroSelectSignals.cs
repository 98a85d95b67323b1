/*
 * Declares StrangeIoC signal types for screen-stack navigation, headquarters narratives, results
 * screens, hero select, team builder, content locking, asset bundle progress and deck selection.
 * Each is an empty subclass, so listeners tell signals apart only by type. The generic argument is
 * the one value a dispatch carries, and the plain Signal subclasses carry nothing.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	public class ScreenTransitionFinishedSignal : Signal<ScreenRequest> {} 
	public class PopScreensSignal : Signal<int> {}
	public class PopToScreenSignal : Signal<string> {}

	// Head Quarters
	public class ZombieHqUnlockNarrativeDoneSignal: Signal {}
	public class PlantHqUnlockNarrativeDoneSignal: Signal {}
	public class BackOutOfHeadQuartersSignal: Signal {}

	// ResultsScreen
	public class YouWonScreenDismissedSignal: Signal {}
	public class YouLostScreenDismissedSignal: Signal {}

	// Hero Select
	public class ShowHeroSelectSignal: Signal<ScreenStackType>{}

	// Team Builder
	public class ShowTeamBuilderSignal: Signal{}
	public class ShowDeleteTeamConfirmSignal: Signal{}
	public class TeamBuilderVisibleSignal: Signal{}

	public class ShowContentLockedSignal: Signal{}
	public class CloseContentLockedSignal: Signal{}

	public class AssetBundlesDownloadProgressViewLoadedSignal: Signal {}

	public class DeckSelectionChangedSignal: Signal<string> {}
	public class SelectAndEditDeckSignal: Signal<string> {}
	public class HeroSelectScreenVisibleSignal: Signal {}
	public class CustomDeckDeletedSignal: Signal {}
}
