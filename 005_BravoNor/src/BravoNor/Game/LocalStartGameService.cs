/*
 * Creates a view for every Player component on every entity, marks the game in progress, logs the
 * players, plays the intros opponent first and reports success. Each player view is instantiated
 * from a prefab and parented under the context view. It is registered with the view mapper under
 * its entity id and gets its hero once the asynchronous hero load calls back.
 */
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;
using Pvz.Game;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Starts this client's game from the initial state: a board place for each player entity,
	/// with the hero of that player's selection, then the hero intros.
	/// </summary>
	public class LocalStartGameService : StartGameService
	{
		private const string PLAYER_VIEW_PATH = "Prefabs/Game/PlayerView";

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject ContextView { private get; set; }

		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public EntityModel EntityModel { private get; set; }

		[Inject]
		public PvpModel PvpModel { private get; set; }

		[Inject]
		public EntityViewMapper EntityViewMapper { private get; set; }

		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		[Inject]
		public HeroViewFromGuidFactory HeroViewFactory { private get; set; }

		[Inject]
		public MakeIntros IntroMaker { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		public override void StartGame()
		{
			foreach (var entity in EntityModel.GetAllEntities())
			{
				// CreatePlayerView runs once per Player component, each time with the entity's id.
				foreach (Player player in entity.GetComponents<Player>())
				{
					CreatePlayerView(entity.Id, player);
				}
			}
			GameModel.GameState = GameState.IN_PROGRESS;
			Logger.LogDebug("GAME", $"Game started: local player {GameModel.LocalPlayerId} ({GameModel.LocalPlayerFaction}), opponent {GameModel.OpponentPlayerId}");
			// The local faction is set above: the intros find the opponent by it.
			IntroMaker.MakeIntros(IntroOrder.OpponentPlayerFirst);
			DispatchSuccessDelegate();
		}

		private void CreatePlayerView(int entityId, Player player)
		{
			bool isLocal = GameModel.IsLocalPlayer(entityId);
			if (isLocal)
			{
				GameModel.LocalPlayerFaction = player.Faction;
			}
			// Any entity that is not the local player takes the opponent's selection.
			PlayerSelectionData selection = isLocal ? PvpModel.PlayerSelectionData : PvpModel.OpponentSelectionData;

			var view = Object.Instantiate(ResourceLoader.LoadResource<GameObject>(PLAYER_VIEW_PATH)).GetComponent<PlayerView>();
			view.name = (isLocal ? "LocalPlayer " : "Opponent ") + selection.HeroId;
			view.transform.SetParent(ContextView.transform, false);
			EntityViewMapper.AddViewObject(entityId, view);
			// The hero arrives later through the callback. It is parented under the view's Hero
			// object with false, so it keeps its local position rather than its world position.
			HeroViewFactory.CreateHeroAsync(selection.HeroAssetId, hero => hero.GetGameObject().transform.SetParent(view.Hero.transform, false));
		}
	}
}
