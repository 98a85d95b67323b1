/*
 * Signal type whose TeamTooSmallBoxParameters payload describes which team-too-small popup to
 * show.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	public class ShowTeamTooSmallSignal : Signal<TeamTooSmallBoxParameters> { }
}
