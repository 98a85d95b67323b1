/*
 * Registers presence bindings: a single shared UserPresenceMap, so every injection sees the same
 * meanings, plus the commands run when PresenceBroadcastSignal and PresenceBroadcastLastSignal are
 * dispatched. No mediators are bound.
 */
using Carrot;
using UnityEngine;

namespace IxlaRia
{
	public class PresenceBinder : BinderHelper
	{
		public override void BindInjections (strange.extensions.injector.api.IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind <UserPresenceMap> ().ToSingleton ();
		}

		public override void BindMediators (strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
		}

		public override void BindCommands (strange.extensions.command.api.ICommandBinder commandBinder)
		{
			commandBinder.Bind <PresenceBroadcastSignal> ().To <PresenceBroadcastCommand> ();
			commandBinder.Bind <PresenceBroadcastLastSignal> ().To <PresenceBroadcastLastCommand> ();
		}
	}
}
