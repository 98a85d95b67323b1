using System.Collections.Generic;
using System.Linq;
using BravoNor.Cheats;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Records;
using BravoNor.Game;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// The battle's pieces as its context binds them, on a battle made under the started app:
	/// the records' presentation, the inspection of the board's cards, the cards' playability and
	/// their release from the hand.
	/// </summary>
	public class BattlePiecesTests : Scene
	{
		readonly IInjectionBinder battle;

		public BattlePiecesTests()
		{
			Host.Host.Start();
			EngineLoop.RunFrames(2);
			battle = ((BaseContext)new GameObject("GameRoot").AddComponent<GameRoot>().context).injectionBinder;
		}

		CardViewComponent Card(int entityId, Transform parent = null)
		{
			var card = Object.Instantiate(Resources.Load<GameObject>("Prefabs/CardShell/CardShell"), parent, false).GetComponent<CardViewComponent>();
			card.CardEntityId = entityId;
			battle.GetInstance<EntityViewMapper>().AddViewObject(entityId, card);
			return card;
		}

		LaneViewComponent Lane(int entityId)
		{
			var lane = new GameObject("Lane " + entityId).AddComponent<LaneViewComponent>();
			battle.GetInstance<EntityViewMapper>().AddViewObject(entityId, lane);
			return lane;
		}

		Entity Entity(int id, params Engine.Component[] components)
		{
			var entity = new Entity { Id = id };
			foreach (var component in components)
			{
				entity.AddComponent(component);
			}
			battle.GetInstance<EntityModel>().Entities.Add(entity);
			return entity;
		}

		/// <summary>
		/// A move puts the card's view in the lane's; a reset then shows the state given, drops the
		/// highlight and the card's effects, keeps its dimming and lets the queue go on a tenth of
		/// a second later.
		/// </summary>
		[Fact]
		public void RecordsMoveACardIntoALaneThenResetItsView()
		{
			var card = Card(5);
			var lane = Lane(9);
			battle.GetInstance<CardMoveRecordProcessor>().ProcessRecord(new CardMoveRecord { CardId = 5, DestinationId = 9 });
			EngineLoop.RunFrames(2);
			Assert.Same(card, lane.GetCardViews().Single());

			card.SetPlayable(false);
			card.SetIsOverActiveTarget(true);
			new GameObject("Burn").transform.SetParent(card.VisualEffects.transform, false);
			battle.GetInstance<CardResetRecordProcessor>().ProcessCardResetRecord(new CardResetRecord { CardId = 5, CardState = new EntityState { SunCost = 3, Attack = 4, Health = 5 } });
			EngineLoop.RunFrames(1);

			Assert.Equal(new[] { "3", "4", "5" }, new[] { card.CostText.text, card.AttackText.text, card.HealthText.text });
			Assert.False(card.ActiveTargetHighlight.activeSelf);
			Assert.Equal(0, card.VisualEffects.transform.childCount);
			Assert.Equal(0.5f, card.Frame.GetComponent<Image>().color.r);
			Assert.Contains("CardResetEffectAnimation (playing)", battle.GetInstance<EffectAnimationQueue>().ToString());
			EngineLoop.RunFrames(1);
			Assert.Equal("EffectAnimationQueue []", battle.GetInstance<EffectAnimationQueue>().ToString());
		}

		/// <summary>
		/// A card in a lane is inspected among the lanes' cards in board order, the environment
		/// after its lane's cards; the opponent's face-down card is left out, one's own is not.
		/// </summary>
		[Fact]
		public void InspectingALaneCardListsTheInspectableCardsOfEveryLane()
		{
			var game = battle.GetInstance<GameModel>();
			game.LocalPlayerFaction = FactionType.Plant;
			var mapper = battle.GetInstance<NonEntityViewMapper>();
			mapper.AddViewObject(NonEntityViewId.LocalMulliganScreen, new Mulligan());
			foreach (var hand in new[] { NonEntityViewId.AllyHand, NonEntityViewId.OpponentHand, NonEntityViewId.AllySuperblockHand, NonEntityViewId.OpponentSuperblockHand })
			{
				mapper.AddViewObject(hand, new GameObject(hand.ToString()).AddComponent<LocalHandViewComponent>());
			}
			Entity(11, new Lane());
			Entity(10, new Lane());
			var left = Lane(10);
			var right = Lane(11);
			Entity(20, new Card { Guid = 3 }, new Plants(), new LaneElement());
			Entity(21, new Card { Guid = 40 }, new Zombies(), new FaceDown(), new LaneElement());
			Entity(22, new Card { Guid = 7 }, new Plants(), new FaceDown(), new LaneElement());
			Entity(23, new Card { Guid = 9 }, new Plants(), new Environment());
			Card(22, right.transform);
			Card(21, left.transform);
			Card(20, left.transform);
			left.ActiveEnvironment = Card(23);

			var config = battle.GetInstance<CardInspectionUtilities>().GatherInspectionConfigForEntityAndNeighbors(22);

			Assert.Equal(new[] { 3, 9, 7 }, config.ItemsToBeViewed.Select(item => item.CardId));
			Assert.Equal(2, config.InitiallyViewedItemIndex);
			Assert.Empty(battle.GetInstance<CardInspectionUtilities>().GatherInspectionConfigForEntityAndNeighbors(21).ItemsToBeViewed);
		}

		/// <summary>
		/// While a card is to be picked, a card the game offers a move is playable, others are
		/// dimmed; watching changes nothing. A release goes out at once, or after the fake latency.
		/// </summary>
		[Fact]
		public void CardsArePlayableByTheirMovesAndAReleaseWaitsForTheFakeLatency()
		{
			var card = Card(5);
			var other = Card(6);
			battle.GetInstance<PlayCache>().SetPlaysForCard(5, new List<Play>());
			var setter = battle.GetInstance<CardPlayabilitySetter>();
			setter.SetCardPlayability(other);
			Assert.Equal(1f, other.Dimmer.Target);
			battle.GetInstance<GameInputStateHolder>().GameInputState = GameInputState.SelectCardToPlayActive;
			setter.SetCardPlayability(card);
			setter.SetCardPlayability(other);
			Assert.Equal(new[] { 1f, 0.5f }, new[] { card.Dimmer.Target, other.Dimmer.Target });

			var hand = new GameObject("Hand").AddComponent<LocalHandViewComponent>();
			hand.DragCollisionOffset = new Vector3(0, 2, 0);
			var released = new List<Vector3>();
			battle.GetInstance<CardInHandReleasedSignal>().AddListener(released.Add);
			var stateMachine = new CardInHandStateMachine();
			var factory = battle.GetInstance<CardReleaseBehaviorFactory>();
			factory.Initialize(hand, stateMachine);
			factory.Create().Execute(new Vector3(1, 1, 0));
			Assert.Equal(new[] { new Vector3(1, 3, 0) }, released);
			Assert.Equal(CardInHandStateMachine.DragState.Released, stateMachine.State);

			battle.GetInstance<DebugConfig>().FakePvpLatencyTimeInMilliseconds = 250;
			factory.Create().Execute(new Vector3(5, 0, 0));
			EngineLoop.RunFrames(2);
			Assert.Single(released);
			EngineLoop.RunFrames(2);
			Assert.Equal(new Vector3(5, 2, 0), released.Last());
		}

		class Mulligan : MulliganView
		{
			public List<CardView> GetCards()
			{
				return new List<CardView>();
			}
		}
	}
}
