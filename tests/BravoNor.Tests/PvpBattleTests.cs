/*
 * Plays a whole PvP match through the running app. The host start and two button clicks make the
 * app send the signed-in player's makeMatch. A second party then posts JSON with its own persona
 * headers to complete the pairing and send moves. Assertions read two logs: engine log messages
 * with their game time, captured through the logMessageReceived hook, and the server's request log
 * filtered by path. All waiting goes through RunUntil, which steps the engine loop until a
 * condition holds or its budget runs out. OpponentFindsTheMatch sets opponentTicket, so it must
 * run before OpponentSends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Game;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using IxlaRia;
using Newtonsoft.Json.Linq;
using ProtoBuf.Meta;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// A PvP game from the program's start: the app as the host starts it (signed in through the
	/// social framework), landing Play, hero select Play, against the game server stand-in (a fresh
	/// one per test, polls of two seconds) and an opponent who speaks to the server as the other
	/// client would: a zombie with Captain Brainz.
	/// </summary>
	public class PvpBattleTests : ServerScene, IDisposable
	{
		/// <summary>
		/// One shared serializer builds the protobuf bytes that travel base64-encoded in the "sd"
		/// and "p" fields, and decodes the client's selection from makeMatch.
		/// </summary>
		static readonly ModelSerializationPlatform Serializer = new ModelSerializationPlatform(RuntimeTypeModel.Default);

		/// <summary>
		/// Every engine log line, with Time.time when it arrived; both the handler and Logged take
		/// the lock on this list.
		/// </summary>
		readonly List<(string text, float time)> log = new List<(string, float)>();
		string opponentTicket;
		/// <summary>
		/// The play id of the opponent's next move; OpponentSends post-increments it, so the ids
		/// sent are 0, 1, 2 and so on.
		/// </summary>
		int opponentPlayId;

		public PvpBattleTests()
		{
			// Subscribing in the constructor makes the log cover the app's start; xUnit builds a
			// new instance per test, so each test starts with an empty log.
			UnityEngine.Application.logMessageReceived += OnLog;
		}

		/// <summary>
		/// The class lists IDisposable itself, so disposal reaches this method, which unhooks the
		/// handler before the base teardown runs.
		/// </summary>
		public new void Dispose()
		{
			UnityEngine.Application.logMessageReceived -= OnLog;
			base.Dispose();
		}

		void OnLog(string text, string stackTrace, LogType type)
		{
			lock (log)
			{
				log.Add((text, Time.time));
			}
		}

		[Fact]
		public void PlayOnHeroSelectAsksForAMatchWithTheChosenHeroAndDeckAsTheSignedInPlayer()
		{
			ClickPlayOnHeroSelect();

			// A server line reads persona, method, path, request body, " -> ", response; Single
			// also fails if the client asked twice.
			var makeMatch = ServerLines("/matchmaking/v1/makeMatch").Single();
			Assert.StartsWith(IxlaRiaUser.StaticPersonaID + " POST", makeMatch);
			Assert.EndsWith("{\"ty\":\"WaitingForMatch\",\"eta\":5}", makeMatch);
			// The request JSON is the text from the first '{' up to the " -> " that precedes the
			// response.
			var body = JObject.Parse(makeMatch.Substring(makeMatch.IndexOf('{'), makeMatch.IndexOf(" -> ") - makeMatch.IndexOf('{')));
			// The client sends "P" here, while the opponent in OpponentFindsTheMatch sends "Z".
			Assert.Equal("P", (string)body["f"]);
			var selection = Serializer.Deserialize(Convert.FromBase64String((string)body["sd"]), new PlayerSelectionData());
			Assert.Equal(IxlaRiaUser.StaticPersonaID + " Plant hero Penelopea deck Default_Penelopea", selection.ToString());
			Assert.Equal("hero_penelopea", selection.HeroAssetId);

			OpponentFindsTheMatch();
			// The ticket is set only once the pairing has completed on the client side.
			Assert.True(RunUntil(() => App.GetInstance<PvpModel>().MatchmakingTicket != null));
			Assert.Equal("bob Zombie hero CptBrainz deck Default_CptBrainz", App.GetInstance<PvpModel>().OpponentSelectionData.ToString());
			Assert.Contains(ServerLines("/matchmaking/v1/joinMatch"), l => l.StartsWith(IxlaRiaUser.StaticPersonaID) && l.Contains("MatchReady"));
		}

		[Fact]
		public void TheMatchMadeStartsTheBattleFromTheServersInitialStateWithTheHeroIntros()
		{
			ClickPlayOnHeroSelect();
			OpponentFindsTheMatch();
			// Two "Hero life shown" lines mean both intros and both lives have played.
			Assert.True(RunUntil(() => Logged("[GAME] Hero life shown") == 2));

			var battle = Battle();
			var game = battle.GetInstance<GameModel>();
			// The battle context and the app context resolve the same GameModel instance.
			Assert.Same(game, App.GetInstance<GameModel>());
			Assert.Equal(GameState.IN_PROGRESS, game.GameState);
			Assert.Equal(FactionType.Plant, game.GetLocalPlayerFaction());
			// Maps each entity id to its Player component's PlayerId; Single throws unless every
			// entity has exactly one Player component.
			var players = battle.GetInstance<EntityModel>().GetAllEntities().ToDictionary(e => e.Id, e => ((Engine.Components.Player)e.GetComponents<Engine.Components.Player>().Single()).PlayerId);
			Assert.Equal(IxlaRiaUser.StaticPersonaID, players[game.LocalPlayerId]);
			Assert.Equal("bob", players[game.OpponentPlayerId]);

			// The board: each player's place with its hero's model and life, mapped to its entity.
			var views = battle.GetInstance<EntityViewMapper>();
			Assert.Equal("LocalPlayer Penelopea", views.GetViewObject<PlayerView>(game.LocalPlayerId).name);
			Assert.Equal("Opponent CptBrainz", views.GetViewObject<PlayerView>(game.OpponentPlayerId).name);
			Assert.NotNull(GameObject.Find("GameRoot/LocalPlayer Penelopea/Hero/hero_penelopea"));
			Assert.NotNull(GameObject.Find("GameRoot/Opponent CptBrainz/Life"));

			// The opponent's intro first, the local player's a second (the pace setting) later, then
			// the lives in the same order; the queue is then empty.
			var intros = log.Where(l => l.text.StartsWith("[GAME] Hero")).ToList();
			Assert.Equal(new[] { "[GAME] Hero intro: Opponent CptBrainz", "[GAME] Hero intro: LocalPlayer Penelopea", "[GAME] Hero life shown: player " + game.OpponentPlayerId, "[GAME] Hero life shown: player " + game.LocalPlayerId }, intros.Select(l => l.text));
			// The gap is allowed from 0.95 to 1.25 seconds around the one-second pace, to absorb
			// the stepping of the loop.
			Assert.InRange(intros[1].time - intros[0].time, 0.95f, 1.25f);
			Assert.Equal("EffectAnimationQueue []", battle.GetInstance<EffectAnimationQueue>().ToString());
			// Once started, the game polls for the opponent's moves.
			Assert.True(RunUntil(() => ServerLines("/pvp/v1/pvpPoll").Any(l => l.StartsWith(IxlaRiaUser.StaticPersonaID))));
		}

		[Fact]
		public void TheOpponentsMovesAreReplayedOnTheBattleAndItsConcedeWinsTheGame()
		{
			var game = StartBattle();
			var won = new List<MatchResult>();
			// Collects every result the battle's win signal dispatches.
			Battle().GetInstance<GameWonSignal>().AddListener(won.Add);
			var me = game.LocalPlayerId;
			var them = game.OpponentPlayerId;

			// The local end turn: applied on the battle, then sent.
			App.GetInstance<EndTurnService>().EndTurn(me);
			Assert.True(RunUntil(() => ServerLines("/pvp/v1/pvpSendUpdate").Any(l => l.Contains("\"ty\":\"EndTurn\""))));
			// Exactly one line shows the local end turn was applied once, not again when it was
			// echoed.
			Assert.Equal(1, Logged($"[GAME] Player {me} (local) ends the turn"));

			OpponentSends("EndTurn", new EndTurnCommandDto { PlayerEntityId = them });
			// Waits until the battle has applied the move and the PvP layer has logged it as
			// applied.
			Assert.True(RunUntil(() => Logged($"[GAME] Player {them} (opponent) ends the turn") == 1 && Logged("[PVP] Opponent's move applied") == 1));

			// Moves by a player who is not in this game are refused; a concede of that kind is dropped.
			OpponentSends("EndTurn", new EndTurnCommandDto { PlayerEntityId = 99 });
			OpponentSends("Concede", new ConcedeCommandDto { PlayerEntityId = 99 });
			// The refused end turn was sent first, so once the concede's line appears its failure
			// is already logged.
			Assert.True(RunUntil(() => Logged("[GAME] Player 99 concedes: not a player of this game") == 1));
			Assert.Equal(1, Logged("[PVP] Opponent's move failed: ILLEGAL_PLAYER_ID"));
			Assert.Equal(GameState.IN_PROGRESS, game.GameState);

			OpponentSends("Concede", new ConcedeCommandDto { PlayerEntityId = them });
			Assert.True(RunUntil(() => won.Count == 1));
			Assert.Equal(MatchResult.PlayerWon, won[0]);
			Assert.Equal(GameState.COMPLETED, game.GameState);
			Assert.Equal(1, Logged("[GAME] Game over: won (the opponent conceded), GameWonSignal"));
			// The game over, the client polls no more.
			RunUntil(() => false, 3);
			var polls = ServerLines("/pvp/v1/pvpPoll").Count;
			RunUntil(() => false, 3);
			Assert.Equal(polls, ServerLines("/pvp/v1/pvpPoll").Count);
		}

		[Fact]
		public void TheLocalPlayersConcedeLosesTheGameIsSentAndLaterMovesAreRefused()
		{
			var game = StartBattle();
			var lost = new List<MatchResult>();
			Battle().GetInstance<GameLostSignal>().AddListener(lost.Add);

			App.GetInstance<ConcedeService>().Concede(new Play { PlayerId = game.LocalPlayerId });

			// Checked without waiting: Concede dispatches the loss and completes the game
			// synchronously.
			Assert.Equal(new[] { MatchResult.PlayerLost }, lost);
			Assert.Equal(GameState.COMPLETED, game.GameState);
			// The concede must reach the server and get a PlayResponse back.
			Assert.True(RunUntil(() => ServerLines("/pvp/v1/pvpSendUpdate").Any(l => l.Contains("\"ty\":\"Concede\"") && l.EndsWith("{\"ty\":\"PlayResponse\"}"))));
			var sent = ServerLines("/pvp/v1/pvpSendUpdate").Count;

			var failures = new List<ServiceFailure>();
			var endTurn = App.GetInstance<EndTurnService>();
			endTurn.OnFailure += failures.Add;
			endTurn.EndTurn(game.LocalPlayerId);
			// The refusal reaches OnFailure synchronously, and the second sent count below shows
			// no request went out.
			Assert.Equal(new[] { ServiceFailure.UnableToValidatePlay }, failures);
			RunUntil(() => false, 1);
			Assert.Equal(sent, ServerLines("/pvp/v1/pvpSendUpdate").Count);
		}

		IInjectionBinder App
		{
			// Looks up ApplicationRoot on every read, so it only works after the host has started
			// the app.
			get { return ((BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<AppRoot>().context).injectionBinder; }
		}

		static IInjectionBinder Battle()
		{
			// GameRoot exists only once the match has begun, so this is called after the battle
			// starts.
			return ((BaseContext)GameObject.Find("GameRoot").GetComponent<GameRoot>().context).injectionBinder;
		}

		/// <summary>From the start to the game's first poll, with the intros played.</summary>
		GameModel StartBattle()
		{
			ClickPlayOnHeroSelect();
			OpponentFindsTheMatch();
			// Waits for the intros and the first poll, which makes later opponent moves land on a
			// polling client.
			Assert.True(RunUntil(() => Logged("[GAME] Hero life shown") == 2 && ServerLines("/pvp/v1/pvpPoll").Count > 0));
			return Battle().GetInstance<GameModel>();
		}

		void ClickPlayOnHeroSelect()
		{
			Host.Host.Start();
			Click("ApplicationRoot/LandingScreen/LandingScreen/PlayButton");
			Click("ApplicationRoot/HeroSelect/HeroSelectScreen/PlayButton");
			// Exactly one makeMatch must be logged; a second request would fail Single in the
			// callers.
			Assert.True(RunUntil(() => ServerLines("/matchmaking/v1/makeMatch").Count == 1));
		}

		static void Click(string path)
		{
			// Screens appear over several frames, so the button is awaited first; the message
			// names the missing path.
			Assert.True(RunUntil(() => GameObject.Find(path) != null), "no " + path);
			Assert.True(EventSystem.Click(GameObject.Find(path)));
		}

		/// <summary>
		/// The opponent asks for a match (paired with the waiting client), confirms it is there
		/// (held until the client confirms too) and asks for the game's initial state.
		/// </summary>
		void OpponentFindsTheMatch()
		{
			var selection = new PlayerSelectionData { PlayerId = "bob", Faction = FactionType.Zombie, HeroId = "CptBrainz", HeroAssetId = "hero_cptbrainz", DeckId = "Default_CptBrainz" };
			// The opponent runs on a task because joinMatch is held until the client confirms too,
			// and the client only advances while RunUntil steps the engine on this thread.
			var match = Task.Run(() =>
			{
				var sd = Convert.ToBase64String(Serializer.Serialize(selection));
				// The ticket comes back in "gi" and identifies this opponent in every later post.
				opponentTicket = (string)Post("/matchmaking/v1/makeMatch", new JObject { ["sd"] = sd, ["f"] = "Z" })["gi"];
				Post("/matchmaking/v1/joinMatch", new JObject { ["gi"] = opponentTicket, ["f"] = "Z" });
				Post("/pvp/v1/initGame", new JObject { ["gi"] = opponentTicket });
			});
			Assert.True(RunUntil(() => match.IsCompleted));
			// An HTTP or assertion failure inside the task shows up here as its exception.
			Assert.Null(match.Exception);
		}

		void OpponentSends(string type, GameCommandDto command)
		{
			// The command is protobuf-serialized and base64-encoded into "p", with the move type
			// in "ty".
			Post("/pvp/v1/pvpSendUpdate", new JObject { ["gi"] = opponentTicket, ["ty"] = type, ["playId"] = (opponentPlayId++).ToString(), ["p"] = Convert.ToBase64String(Serializer.Serialize(command)) });
		}

		JObject Post(string path, JObject body)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, ServerUrl + path) { Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json") };
			// These headers make the server treat the request as bob's, with a token matching his
			// persona.
			request.Headers.Add("PELBERIX-PERSONA-ID", "bob");
			request.Headers.Add("PELBERIX-AUTH-TOKEN", "token-bob");
			var response = new HttpClient().Send(request);
			// A non-OK status fails the test before the body is parsed.
			Assert.Equal(HttpStatusCode.OK, response.StatusCode);
			return JObject.Parse(response.Content.ReadAsStringAsync().Result);
		}

		int Logged(string start)
		{
			lock (log)
			{
				// Counts lines by prefix, so the callers may leave out trailing player ids or
				// details.
				return log.Count(l => l.text.StartsWith(start));
			}
		}

		List<string> ServerLines(string path)
		{
			lock (Server.Log)
			{
				// The spaces around the path keep one path from matching a longer one; Substring
				// drops the first field so lines begin with the persona.
				return Server.Log.Where(l => l.Contains(" POST " + path + " ")).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToList();
			}
		}

		static bool RunUntil(Func<bool> condition, double seconds = 20)
		{
			// Seconds become hundredths, so the default 20 is passed as 2000, along with 10.
			return EngineLoop.RunUntil(condition, (int)(seconds * 100), 10);
		}
	}
}
