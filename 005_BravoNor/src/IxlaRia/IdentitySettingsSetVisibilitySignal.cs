/*
 * Signal carrying SocialViewVisibilityParams; IdentitySettingsViewBinder binds it to
 * IdentitySettingsSetVisibilityCommand.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class IdentitySettingsSetVisibilitySignal : Signal<SocialViewVisibilityParams>
	{
	}
}
