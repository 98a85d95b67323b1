using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Networking;
using BravoNor.Utilities;
using Pvz.Game;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The battle's context, one per game: the game's state, its presentation (animation queue,
	/// entity views, hero intros), the game-over signals and the local services that apply each
	/// move to this client's game. The PvP classes of the app's context read the state and wrap
	/// or replay moves on the local services (named PvpContextKey.LOCAL), and the app's game
	/// tracking listens to the game-over signals, so those are bound cross-context; a new game's
	/// context binds them anew. The game's end asks the app for the won or lost screen.
	/// </summary>
	public class BaseContext : MVCSContext
	{
		private readonly List<Service> LocalServices = new List<Service>();

		public BaseContext(MonoBehaviour view)
			: base(view, ContextStartupFlags.AUTOMATIC)
		{
		}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			injectionBinder.Unbind<ICommandBinder>();
			injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
		}

		protected override void mapBindings()
		{
			var entities = new EntityModel();
			injectionBinder.Bind<GameModel>().ToValue(new GameModel { EntityModel = entities }).CrossContext();
			injectionBinder.Bind<EntityModel>().ToValue(entities).CrossContext();
			injectionBinder.Bind<MtRandom>().ToValue(new MtRandom()).CrossContext();
			injectionBinder.Bind<InstanceManager>().ToValue(new InstanceManagerImpl()).CrossContext();
			injectionBinder.Bind<PlayerEntityFinder>().ToValue(new PlayerEntityFinder()).CrossContext();

			injectionBinder.Bind<GameWonSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameLostSignal>().ToSingleton().CrossContext();
			commandBinder.Bind<GameWonSignal>().To<DispatchShowGameOverScreenSignalCommand>();
			commandBinder.Bind<GameLostSignal>().To<DispatchShowGameOverScreenSignalCommand>();
			injectionBinder.Bind<EffectAnimationQueue>().ToSingleton();
			injectionBinder.Bind<EffectAnimationFactory>().ToSingleton();
			injectionBinder.Bind<EntityViewMapper>().ToSingleton();
			injectionBinder.Bind<MakeIntros>().To<HeroIntroMaker>().ToSingleton();
			injectionBinder.Bind<HeroViewFromGuidFactory>().ToSingleton();
			injectionBinder.Bind<PlayValidator>().ToSingleton();

			// The presentation of the game's records, the cards' playability and release, and
			// the inspection of the cards on the board.
			injectionBinder.Bind<TweenFactory>().ToValue(TweenFactory.GetInstance());
			injectionBinder.Bind<NonEntityViewMapper>().ToSingleton();
			injectionBinder.Bind<AnimationEventActionFactory>().ToSingleton();
			injectionBinder.Bind<CardMoveRecordProcessor>().ToSingleton();
			injectionBinder.Bind<CardResetRecordProcessor>().ToSingleton();
			injectionBinder.Bind<GameInputStateHolder>().ToSingleton();
			injectionBinder.Bind<PlayCache>().ToSingleton();
			injectionBinder.Bind<CardPlayabilitySetter>().ToSingleton();
			injectionBinder.Bind<CardInHandReleasedSignal>().ToSingleton();
			injectionBinder.Bind<CardReleaseBehaviorFactory>().To<CardReleaseBehaviorFactory>();
			injectionBinder.Bind<PlayableLocationEntityFinder>().ToSingleton();
			injectionBinder.Bind<LocationSorter>().ToSingleton();
			injectionBinder.Bind<CardInspectionUtilities>().ToSingleton();

			BindLocal<StartGameService>(new LocalStartGameService());
			BindLocal<PlayCardService>(new LocalPlayCardService());
			BindLocal<EndTurnService>(new LocalEndTurnService());
			BindLocal<ConcedeService>(new LocalConcedeService());
			BindLocal<MulliganService>(new LocalMulliganService());
			BindLocal<EndMulliganService>(new LocalEndMulliganService());
			BindLocal<SelectTargetService>(new LocalSelectTargetService());
			BindLocal<PlaySuperblockCardService>(new LocalPlaySuperblockCardService());
			BindLocal<EndSuperblockService>(new LocalEndSuperblockService());
			BindLocal<ForceEndTurnService>(new LocalForceEndTurnService());
		}

		/// <summary>
		/// The service is injected here (postBindings), not by whichever context asks for it first,
		/// so it gets this context's view, animation queue and signals.
		/// </summary>
		private void BindLocal<T>(T service) where T : Service
		{
			LocalServices.Add(service);
			injectionBinder.Bind<T>().ToValue(service).ToInject(false).ToName(PvpContextKey.LOCAL).CrossContext();
		}

		protected override void postBindings()
		{
			foreach (var service in LocalServices)
			{
				injectionBinder.injector.Inject(service);
			}
		}

		public override void Launch()
		{
			Debug.Log("Battle context started (BaseContext on " + ((GameObject)contextView).name + ")");
		}
	}
}
