/*
 * Signal type carrying TeamTooSmallBoxParameters from ShowTeamTooSmallCommand to the popup
 * mediator.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	public class ConfigureTeamTooSmallPopupSignal : Signal<TeamTooSmallBoxParameters> { }
}
