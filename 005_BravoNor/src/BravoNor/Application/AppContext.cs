using System.Collections.Generic;
using Assets.Scripts.AutomationServer;
using BravoNor.Audio;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.GameOver;
using BravoNor.Multiplayer.Networking;
using BravoNor.Progression;
using BravoNor.Quests;
using BravoNor.Social;
using BravoNor.Store;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace BravoNor.Application
{
	/// <summary>
	/// The game's context: signals run commands, every area's binder adds its bindings, and Launch
	/// starts the app.
	/// </summary>
	public class AppContext : MVCSContext
	{
		public AppContext(MonoBehaviour view)
			: base(view, ContextStartupFlags.AUTOMATIC)
		{
		}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			injectionBinder.Unbind<ICommandBinder>();
			injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
		}

		/// <summary>
		/// The binders of the game's areas, in the order they bind.
		/// </summary>
		protected virtual IEnumerable<MvcsContextBinder> Binders()
		{
			yield return AudioBinder.GetInstance();
			yield return ContentDeliveryBinder.GetInstance();
			yield return new ApplicationBinder();
			yield return new SocialBinder();
			yield return new QuestBinder();
			yield return new GameOverBinder();
			yield return new CopernicusBinder();
		}

		protected override void mapBindings()
		{
			ScanForAnnotatedClasses("BravoNor");
			injectionBinder.Bind<FunnelProgressTracker>().ToSingleton();
			injectionBinder.Bind<UIBehaviorProgressTracker>().ToSingleton();

			// PvP networking: its three binders, then what their classes inject. The game server's
			// base URL is a setting, pointing at the stand-in on this machine (README).
			PvpClientBinder.BindDependencies(injectionBinder.injector);
			PvpClientBinder.BindServices(injectionBinder.injector);
			MatchmakingClientBinder.BindDependencies(injectionBinder.injector);
			PvpServerCommunicationBinder.BindDependencies(injectionBinder.injector);
			PvpImplementationBinder.BindDependencies(injectionBinder.injector, Settings.Get("BRAVONOR_GAME_SERVER_URL", "http://127.0.0.1:8480"));

			foreach (var binder in Binders())
			{
				Debug.Log("AppContext binds " + binder.GetType().Name);
				binder.Bind(this);
			}
			CheatBinder.Bind(this);
		}

		public override void Launch()
		{
			Debug.Log("AppContext launched");
			// The funnel's GameStarts step goes out in the session: once the start sequence has
			// started it and sent its start event.
			FunnelProgressTracker funnelProgressTracker = injectionBinder.GetInstance<FunnelProgressTracker>();
			injectionBinder.GetInstance<SendCopernicusSessionStartEventSignal>().AddOnce((signal, args) => funnelProgressTracker.Initialize());
			injectionBinder.GetInstance<AppStartSignal>().Dispatch();
			((GameObject)contextView).AddComponent<AutomationServerController>();
		}
	}
}
