/*
 * Creates a new transition on each call from the two screen names and the injected instantiator,
 * finished signal, top HUD config stack and social service. Every transition therefore shares
 * these same collaborators.
 */
using BravoNor.Common;
using BravoNor.Social;
using BravoNor.UI;

namespace BravoNor
{
	/// <summary>
	/// Makes the transition between two screens, by name.
	/// </summary>
	public class ScreenTransitionFactory
	{
		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		[Inject]
		public ScreenTransitionFinishedSignal ScreenTransitionFinishedSignal { private get; set; }

		[Inject]
		public TopHudConfigStack TopHudConfigStack { private get; set; }

		[Inject]
		public SocialService SocialService { private get; set; }

		public ScreenTransition CreateTransition(string fromScreenName, string toScreenName)
		{
			return new ScreenTransition(fromScreenName, toScreenName, ResourceInstantiator, ScreenTransitionFinishedSignal, TopHudConfigStack, SocialService);
		}
	}
}
