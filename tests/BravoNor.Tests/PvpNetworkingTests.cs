/*
 * Exercises PvP networking end to end by starting one app per client and rebinding parts of each
 * app's injection binder: the logger, the identity, the data sync, a per-client PvpModel and
 * GameModel, and the named local game services, which record every move they apply in the client's
 * move list. Tests call the app's matchmaking, challenge, game and web request objects, then pump
 * the engine loop with RunUntil until a condition on the log, the model, the move list or the
 * server's request log holds. Every logged message is kept with the Time.time of its writing, so
 * tests can check both order and spacing. StartGame matches two fresh clients and returns once
 * each has applied the starting move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Identity;
using BravoNor.Multiplayer.Networking;
using BravoNor.UI;
using Newtonsoft.Json.Linq;
using ProtoBuf.Meta;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// PvP networking through the binders AppContext runs, against the game server stand-in (a
	/// fresh one per test, long polls and match confirmations of two seconds). Each client is an
	/// app started as the host starts it; the test binds what the social framework and the game's
	/// battle context will bind: the identity, the channel logger, the game's state and its local
	/// services (which record the moves they apply).
	/// </summary>
	public class PvpNetworkingTests : ServerScene
	{
		[Fact]
		public void MatchmakingPairsAPlantWithAZombieAndEachGetsTheOthersSelection()
		{
			var plant = Client("alice", FactionType.Plant);
			var zombie = Client("bob", FactionType.Zombie);

			plant.Get<IMatchmakingClient>().FindMatchAsync();
			// Waiting for the plant's queued message before the zombie searches means the plant is
			// already waiting when the zombie's request arrives.
			Assert.True(RunUntil(() => plant.Logged("Waiting for a match, eta 5")));
			zombie.Get<IMatchmakingClient>().FindMatchAsync();

			Assert.True(RunUntil(() => plant.Model.MatchmakingTicket != null && zombie.Model.MatchmakingTicket != null));
			Assert.Equal("bob-player", plant.Model.OpponentSelectionData.PlayerId);
			Assert.Equal(FactionType.Zombie, plant.Model.OpponentSelectionData.Faction);
			Assert.Equal("alice-player", zombie.Model.OpponentSelectionData.PlayerId);
			// Both clients are in one match, but each holds its own ticket value.
			Assert.NotEqual(plant.Model.MatchmakingTicket, zombie.Model.MatchmakingTicket);
			// Each confirmed it is there (the I'm-here request) before the match was ready.
			Assert.Equal(2, ServerLines("/matchmaking/v1/joinMatch").Count(l => l.Contains("MatchReady")));
		}

		[Fact]
		public void CancelledMatchmakingIsNotConfirmedSoTheOtherPlayerIsPairedWithTheNext()
		{
			var quitter = Client("carol", FactionType.Plant);
			var zombie = Client("bob", FactionType.Zombie);
			var plant = Client("alice", FactionType.Plant);

			// The quitter must be queued before it cancels, so that the zombie is first paired
			// with a player who never confirms.
			quitter.Get<IMatchmakingClient>().FindMatchAsync();
			Assert.True(RunUntil(() => quitter.Logged("Waiting for a match")));
			quitter.Get<IMatchmakingClient>().CancelMatchmaking();
			// Paired with the quitter first, who does not confirm: waiting again.
			zombie.Get<IMatchmakingClient>().FindMatchAsync();
			Assert.True(RunUntil(() => zombie.Logged("Waiting for a match")));
			plant.Get<IMatchmakingClient>().FindMatchAsync();

			// This gets 15 seconds instead of the default 10 because the zombie's first pairing
			// has to lapse unconfirmed before it can be paired with the plant.
			Assert.True(RunUntil(() => zombie.Model.MatchmakingTicket != null && plant.Model.MatchmakingTicket != null, 15));
			Assert.Equal("alice-player", zombie.Model.OpponentSelectionData.PlayerId);
			Assert.Null(quitter.Model.MatchmakingTicket);
		}

		[Fact]
		public void AnInvalidDeckResyncsCardsAndInventoryThenMatchmakingGoesOn()
		{
			var plant = Client("alice", FactionType.Plant);
			var zombie = Client("bob", FactionType.Zombie);
			// A null deck makes the first makeMatch answer InvalidDeck. OnSync supplies a deck
			// only when a sync runs, so the second request is valid only if the client resyncs in
			// between.
			plant.Model.PlayerSelectionData.DeckId = null;
			plant.Sync.OnSync = () => plant.Model.PlayerSelectionData.DeckId = "deck-from-sync";

			plant.Get<IMatchmakingClient>().FindMatchAsync();
			zombie.Get<IMatchmakingClient>().FindMatchAsync();

			Assert.True(RunUntil(() => plant.Model.MatchmakingTicket != null && zombie.Model.MatchmakingTicket != null));
			Assert.Equal(new[] { "Cards FullSync", "Inventory FullSync" }, plant.Sync.Requested);
			// Only one of the plant's makeMatch lines carries InvalidDeck, so the request made
			// after the resync was accepted.
			Assert.Single(ServerLines("/matchmaking/v1/makeMatch"), l => l.StartsWith("alice") && l.Contains("InvalidDeck"));
		}

		[Fact]
		public void ADeckStillInvalidAfterTheResyncEndsMatchmakingWithoutASecondResync()
		{
			var plant = Client("alice", FactionType.Plant);
			// With no OnSync set, the resync leaves the deck null, so the retried request fails
			// the same way.
			plant.Model.PlayerSelectionData.DeckId = null;

			plant.Get<IMatchmakingClient>().FindMatchAsync();

			Assert.True(RunUntil(() => plant.Logged("Matchmaking failed")));
			Assert.Contains("Matchmaking failed: 0 DataFormation the deck is invalid after the resync ()", plant.Log);
			Assert.Equal(new[] { "Cards FullSync", "Inventory FullSync" }, plant.Sync.Requested);
			// Two InvalidDeck answers but only one pair of sync requests shows that the second
			// failure ends matchmaking rather than starting another resync.
			Assert.Equal(2, ServerLines("/matchmaking/v1/makeMatch").Count(l => l.Contains("InvalidDeck")));
		}

		[Fact]
		public void AChallengePairsOnlyTheTwoPlayersWhoChallengedEachOther()
		{
			var alice = Client("alice", FactionType.Plant);
			var bob = Client("bob", FactionType.Zombie);
			var dave = Client("dave", FactionType.Zombie);

			alice.Get<IChallengeMatchmakingClient>().CreateChallengeAsync("bob");
			dave.Get<IMatchmakingClient>().FindMatchAsync();
			// The zombie client is queued with an ordinary search alongside the plant's challenge.
			// A plain search would pair it with the plant, so the final asserts show that the
			// challenge restricts pairing.
			Assert.True(RunUntil(() => alice.Logged("Waiting for a match") && dave.Logged("Waiting for a match")));
			bob.Get<IChallengeMatchmakingClient>().CreateChallengeAsync("alice");

			Assert.True(RunUntil(() => alice.Model.MatchmakingTicket != null && bob.Model.MatchmakingTicket != null));
			Assert.Equal("bob-player", alice.Model.OpponentSelectionData.PlayerId);
			Assert.Null(dave.Model.MatchmakingTicket);
		}

		[Fact]
		public void TheGameStartsFromTheServersInitialStateTheSameForBothPlayers()
		{
			var (plant, zombie) = StartGame();

			Assert.Equal(plant.Game.LocalPlayerId, zombie.Game.OpponentPlayerId);
			Assert.Equal(zombie.Game.LocalPlayerId, plant.Game.OpponentPlayerId);
			Assert.NotEqual(plant.Game.LocalPlayerId, plant.Game.OpponentPlayerId);
			// Equal first draws from the two generators show that both were seeded from the same
			// server state.
			Assert.Equal(plant.Get<MtRandom>().NextUInt(), zombie.Get<MtRandom>().NextUInt());
			Assert.Equal(new[] { "StartGame" }, plant.Moves);
			Assert.Equal(new[] { "StartGame" }, zombie.Moves);
		}

		[Fact]
		public void EachMoveIsAppliedLocallySentAndReplayedOnTheOpponentsGameInOrder()
		{
			var (plant, zombie) = StartGame();
			var me = plant.Game.LocalPlayerId;

			// Each call goes through the app's unnamed service. The expected lists show that the
			// named local service records the move on the plant, and the replay records it on the
			// zombie.
			plant.Get<MulliganService>().Mulligan(new MulliganData { PlayerId = me, CardId = 7 });
			plant.Get<EndMulliganService>().EndMulligan(me);
			plant.Get<PlayCardService>().PlayCard(new Play { PlayerId = me });
			plant.Get<SelectTargetService>().SelectTarget(me, 2, 1);
			plant.Get<PlaySuperblockCardService>().PlayCard(new Play { PlayerId = me });
			plant.Get<EndSuperblockService>().KeepCard(me);
			plant.Get<EndTurnService>().EndTurn(me);
			plant.Get<ForceEndTurnService>().ForceEndTurn(new Play { PlayerId = me });
			plant.Get<ConcedeService>().Concede(new Play { PlayerId = me });

			var expected = new[] { $"Mulligan {me} 7", $"EndMulligan {me}", $"PlayCard {me}", $"SelectTarget {me} 2 1", $"PlaySuperblock {me}", $"KeepCard {me}", $"EndTurn {me}", $"ForceEndTurn {me}", $"Concede {me}" };
			Assert.Equal(expected, plant.Moves.Skip(1));
			// The count is 10: the starting move plus the nine made here.
			Assert.True(RunUntil(() => zombie.Moves.Count == 10));
			Assert.Equal(expected, zombie.Moves.Skip(1));
			Assert.Equal(GameState.COMPLETED, zombie.Game.GameState);
			// With the game over, neither player polls again (the poll out when it ended comes back).
			RunUntil(() => false, 3);
			var polls = ServerLines("/pvp/v1/pvpPoll").Count;
			RunUntil(() => false, 3);
			Assert.Equal(polls, ServerLines("/pvp/v1/pvpPoll").Count);
		}

		[Fact]
		public void AMoveMadeWhenTheLastSucceedsIsSentAfterItAndTheLastKeepsItsValues()
		{
			var (plant, zombie) = StartGame();
			var me = plant.Game.LocalPlayerId;
			var selectTarget = plant.Get<SelectTargetService>();
			var playCard = plant.Get<PlayCardService>();
			var endTurn = plant.Get<EndTurnService>();
			// Each handler removes itself before making the next call, so it runs for a single
			// success. Without that, the second SelectTarget's own success would call targetAgain
			// again, without end.
			Action targetAgain = null, end = null, concede = null;
			targetAgain = () => { selectTarget.OnSuccess -= targetAgain; selectTarget.SelectTarget(me, 3, 2); };
			end = () => { playCard.OnSuccess -= end; endTurn.EndTurn(me); };
			concede = () => { endTurn.OnSuccess -= concede; plant.Get<ConcedeService>().Concede(new Play { PlayerId = me }); };
			selectTarget.OnSuccess += targetAgain;
			playCard.OnSuccess += end;
			endTurn.OnSuccess += concede;

			selectTarget.SelectTarget(me, 2, 1);
			playCard.PlayCard(new Play { PlayerId = me });

			// The count is 6: the starting move plus five. The expected order puts each move made
			// in a success handler right after the move that triggered it, and the first target
			// still arrives as 2 1.
			Assert.True(RunUntil(() => zombie.Moves.Count == 6));
			Assert.Equal(new[] { $"SelectTarget {me} 2 1", $"SelectTarget {me} 3 2", $"PlayCard {me}", $"EndTurn {me}", $"Concede {me}" }, zombie.Moves.Skip(1));
		}

		[Fact]
		public void MovesGoOutOneAtATimeInOrderAndAMoveReceivedTwiceIsNotReplayed()
		{
			var (plant, zombie) = StartGame();
			var me = plant.Game.LocalPlayerId;

			for (var i = 0; i < 3; i++)
			{
				plant.Get<EndTurnService>().EndTurn(me);
			}

			Assert.True(RunUntil(() => zombie.Moves.Count == 4));
			var sent = ServerLines("/pvp/v1/pvpSendUpdate").Where(l => l.StartsWith("alice")).ToList();
			// Twelve characters cover "playId":"N" with its quotes for a one-digit id. This checks
			// that the three sends carried ids 0, 1 and 2 in that order.
			Assert.Equal(new[] { "\"playId\":\"0\"", "\"playId\":\"1\"", "\"playId\":\"2\"" }, sent.Select(l => l.Substring(l.IndexOf("\"playId\""), 12)));

			// The same move again (play id 2): the opponent reports it and does not apply it.
			Post("alice", "/pvp/v1/pvpSendUpdate", new JObject { ["gi"] = plant.Model.MatchmakingTicket, ["ty"] = "EndTurn", ["playId"] = "2", ["p"] = Convert.ToBase64String(new ModelSerializationPlatform(RuntimeTypeModel.Default).Serialize(new EndTurnCommandDto { PlayerEntityId = me })) });
			Assert.True(RunUntil(() => zombie.Logged("Duplicate move received")));
			Assert.Equal(4, zombie.Moves.Count);
		}

		[Fact]
		public void AFailedRequestIsRetriedThreeTimesFiveSecondsApartAndItsFinalFailureFreesTheQueue()
		{
			var (plant, zombie) = StartGame();
			// The server does not know this ticket, so every send is answered 404.
			plant.Model.MatchmakingTicket = "unknown";

			// The connector is called directly with a raw payload, so nothing is added to the
			// plant's move list.
			plant.Get<PvPGameConnector>().Send("EndTurn", new byte[] { 8, 1 });
			plant.Get<PvPGameConnector>().Send("EndTurn", new byte[] { 8, 1 });

			Assert.True(RunUntil(() => plant.Count("Sending a move failed") == 2, 20));
			var sends = ServerLines("/pvp/v1/pvpSendUpdate").Where(l => l.StartsWith("alice")).ToList();
			// Eight sends: two moves times four tries each (one try and three retries). The second
			// move reaching the server at all shows that the first one's final failure freed the
			// queue.
			Assert.Equal(8, sends.Count);
			Assert.All(sends, l => Assert.Contains("-> 404", l));
			// Six retry messages: three per move.
			Assert.Equal(6, plant.Log.Count(l => l.StartsWith("Server request failed, retrying") && l.EndsWith("/pvp/v1/pvpSendUpdate)")));
			Assert.Contains("Sending a move failed: PlayResponseError 404 None unknown ticket \"gi\"", plant.Log.First(l => l.Contains("Sending a move failed")));
			var tries = plant.Times("DoPost url: " + ServerUrl + "/pvp/v1/pvpSendUpdate").Take(4).ToList();
			// The first four tries belong to the first move. Zip pairs each try with the next,
			// giving three gaps that must each fall between five and ten seconds.
			Assert.All(tries.Zip(tries.Skip(1)), pair => Assert.InRange(pair.Second - pair.First, 5f, 10f));
		}

		[Fact]
		public void ARetryAnsweredAtOnceEndsTheRequestWithItsAnswer()
		{
			var client = Client("alice", FactionType.Plant);
			var http = new AtOnceHttp();
			// The binding is replaced before the factory and processor are fetched below, and the
			// test expects both to use the immediate client.
			client.Binder.Bind<HttpFactory>().ToValue(http);
			var answers = new List<string>();
			var request = client.Get<WebRequestFactory>().CreateStringGetRequest(ServerUrl + "/x", answers.Add, e => answers.Add("error " + e.StatusCode));
			request.RetryCount = 1;

			// Worked through AtOnceHttp: call 1 answers 503 and is retried, call 2 answers 200
			// with body "answer 2". The 503 never reaches the error handler.
			client.Get<WebRequestProcessor>().Process(request);
			Assert.Equal(new[] { "answer 2" }, answers);

			// The last try fails at once too: its error is the answer.
			http.Status = 500;
			// On the second run, call 3 answers 503 and call 4 answers Status 500. That last try's
			// error is passed to the error handler.
			client.Get<WebRequestProcessor>().Process(request);
			Assert.Equal(new[] { "answer 2", "error 500" }, answers);
		}

		[Fact]
		public void ServerErrorsReachTheHandlersAsParsedErrorResponses()
		{
			var plant = Client("alice", FactionType.Plant);
			// The server rejects a selection without a player id as 400, and the message ends with
			// the request's URL.
			plant.Model.PlayerSelectionData.PlayerId = null;
			plant.Get<IMatchmakingClient>().FindMatchAsync();
			Assert.True(RunUntil(() => plant.Logged("Matchmaking failed")));
			Assert.Contains("Matchmaking failed: 400 DataFormation the selection has no player id (" + ServerUrl + "/matchmaking/v1/makeMatch)", plant.Log);

			// Without a signed-in identity the requests carry no token or persona.
			var anonymous = Client(null, FactionType.Zombie);
			anonymous.Get<IMatchmakingClient>().FindMatchAsync();
			Assert.True(RunUntil(() => anonymous.Logged("Matchmaking failed")));
			Assert.Contains(anonymous.Log, l => l.Contains("Matchmaking failed: 401 None missing auth token or persona id"));

			// A server that cannot be reached is a connection error, after the retries.
			plant.Binder.Bind<MultiplayerUrlFactory>().ToValue(new MultiplayerUrlFactory("http://127.0.0.1:9"));
			plant.Get<PvpGameInitializer>().InitializeGame();
			Assert.True(RunUntil(() => plant.Logged("Game initialization failed"), 20));
			Assert.Contains(plant.Log, l => l.StartsWith("Game initialization failed: SERVER_CONNECTION_ERROR 0 ConnectionError"));

			// The engine-path client (the asset manifest download) hands over any status and body.
			int status = 0;
			// status stays 0 until the callback runs, which is what the wait below relies on.
			plant.Get<HttpFactory>().Create().Get(ServerUrl + "/AssetPathsManifest", (code, body) => status = code);
			Assert.True(RunUntil(() => status != 0));
			Assert.Equal(405, status);
		}

		[Fact]
		public void TheCraftSellRequestGoesThroughTheWebRequestPathWithItsHeaders()
		{
			var client = Client("alice", FactionType.Plant);
			var factory = client.Get<WebRequestFactory>();
			JObject answer = null;
			// The sold count 3 is the sum of the requested quantities, 2 and 1.
			var dto = new SellAllExtraCardsDto { cards = { ["12"] = 2, ["40"] = 1 } };

			var request = factory.CreateSerializedJsonPostRequest<SellAllExtraCardsDto, JObject>(ServerUrl + "/v1/craftSell", dto, r => answer = r, e => { });
			factory.AddAuthTokenHeaders(request);
			factory.AddVersionsHeaders(request);
			client.Get<WebRequestProcessor>().Process(request);

			Assert.True(RunUntil(() => answer != null));
			Assert.Equal(3, (int)answer["soldCount"]);
			Assert.Equal(2, (int)answer["soldCards"]["12"]);
			var headers = new Dictionary<string, string>();
			// The header providers are read into a dictionary after the request has run. The
			// assert compares keys in order: the content type first, then the two auth headers,
			// then the three version headers, following the order the calls above added them.
			request.HeaderProviders.ForEach(p => p.AddHeaders(headers));
			Assert.Equal(new[] { "Content-Type", "PELBERIX-AUTH-TOKEN", "PELBERIX-PERSONA-ID", "X-Pvzh-Platform", "X-Pvzh-Content-Version", "X-Pvzh-Client-Version" }, headers.Keys);
			Assert.Single(ServerLines("/v1/craftSell"), l => l.StartsWith("alice POST"));
		}

		(TestClient plant, TestClient zombie) StartGame()
		{
			var plant = Client("alice", FactionType.Plant);
			var zombie = Client("bob", FactionType.Zombie);
			plant.Get<IMatchmakingClient>().FindMatchAsync();
			zombie.Get<IMatchmakingClient>().FindMatchAsync();
			Assert.True(RunUntil(() => plant.Moves.Count == 1 && zombie.Moves.Count == 1));
			return (plant, zombie);
		}

		List<string> ServerLines(string path)
		{
			// The server log is read under its lock and returned as a copy, so later filtering
			// does not touch the shared list.
			lock (Server.Log)
			{
				// Padding the path with spaces on both sides keeps it from matching longer paths.
				// Dropping the first word makes the lines start with the persona, which tests
				// filter with StartsWith.
				return Server.Log.Where(l => l.Contains(" POST " + path + " ") || l.Contains(" GET " + path + " "))
					.Select(l => l.Substring(l.IndexOf(' ') + 1)).ToList();
			}
		}

		static bool RunUntil(Func<bool> condition, double seconds = 10)
		{
			// Seconds become a count of hundredths, passed with 10. For example, 15 seconds gives
			// 1500 and the default gives 1000. The cast truncates fractions.
			return EngineLoop.RunUntil(condition, (int)(seconds * 100), 10);
		}

		/// <summary>
		/// Starts an app as the host does and binds the test's share: the persona (none for null),
		/// the logger, the game's state, its local services and the data sync.
		/// </summary>
		static TestClient Client(string persona, FactionType faction)
		{
			Host.Host.Start();
			// Every Start adds another ApplicationRoot, so Last picks the one just made and each
			// client gets its own AppContext binder.
			var root = EngineLoop.GetRoots().Last(r => r.name == "ApplicationRoot");
			var client = new TestClient(((BravoNor.Application.AppContext)root.GetComponent<AppRoot>().context).injectionBinder);
			var binder = client.Binder;
			binder.Bind<ChannelLogger>().ToValue(client);
			// One TestIdentity answers both the identity and the auth token lookups.
			binder.Bind<AuthedIdentityProvider>().Bind<AuthTokenProvider>().ToValue(new TestIdentity(persona));
			binder.Bind<ISyncCoordinator>().ToValue(client.Sync);
			// Each client its own match state (the app binds it cross-context, shared by the clients here).
			binder.Bind<PvpModel>().ToValue(new PvpModel());
			binder.Bind<GameModel>().ToValue(client.Game);
			binder.Bind<EntityModel>().ToValue(new EntityModel());
			binder.Bind<MtRandom>().ToValue(new MtRandom());
			// PlayerEntityFinder is built once per client binder, from this client's own models.
			binder.Bind<PlayerEntityFinder>().ToSingleton();
			binder.Bind<InstanceManager>().ToValue(new Instances());
			var moves = client.Moves;
			// The local services are handed the same list that client.Moves returns, so every move
			// they apply shows up in the test's view of this client.
			Local<StartGameService>(binder, new LocalStart(moves));
			Local<PlayCardService>(binder, new LocalPlayCard(moves));
			Local<EndTurnService>(binder, new LocalEndTurn(moves));
			Local<ConcedeService>(binder, new LocalConcede(moves, client.Game));
			Local<MulliganService>(binder, new LocalMulligan(moves));
			Local<EndMulliganService>(binder, new LocalEndMulligan(moves));
			Local<SelectTargetService>(binder, new LocalSelectTarget(moves));
			Local<PlaySuperblockCardService>(binder, new LocalPlaySuperblock(moves));
			Local<EndSuperblockService>(binder, new LocalEndSuperblock(moves));
			Local<ForceEndTurnService>(binder, new LocalForceEndTurn(moves));
			// Every client starts with a valid deck id. Tests that need an invalid deck clear it
			// after this.
			client.Model.PlayerSelectionData = new PlayerSelectionData { PlayerId = persona + "-player", Faction = faction, DeckId = "deck-1" };
			return client;
		}

		static void Local<T>(IInjectionBinder binder, T service)
		{
			// The name PvpContextKey.LOCAL sets these apart from the app's unnamed services, which
			// the tests call.
			binder.Bind<T>().ToValue(service).ToName(PvpContextKey.LOCAL);
		}

		/// <summary>
		/// Log and times are parallel lists: each write adds one entry to both, so an index into
		/// Log finds the time of that message.
		/// </summary>
		class TestClient : ChannelLogger
		{
			public readonly IInjectionBinder Binder;
			public readonly List<string> Log = new List<string>();
			readonly List<float> times = new List<float>();
			public readonly List<string> Moves = new List<string>();
			public readonly GameModel Game = new GameModel();
			public readonly TestSync Sync = new TestSync();

			public TestClient(IInjectionBinder binder)
			{
				Binder = binder;
			}

			public PvpModel Model { get { return Binder.GetInstance<PvpModel>(); } }
			public T Get<T>() { return Binder.GetInstance<T>(); }
			public bool Logged(string start) { return Log.Any(l => l.StartsWith(start)); }
			public int Count(string start) { return Log.Count(l => l.StartsWith(start)); }
			/// <summary>
			/// Each message keeps its index so Times can read the matching entry in times.
			/// </summary>
			public IEnumerable<float> Times(string start) { return Log.Select((l, i) => (l, i)).Where(x => x.l.StartsWith(start)).Select(x => times[x.i]); }

			void Write(string channel, string message)
			{
				Log.Add(message);
				times.Add(Time.time);
				Debug.Log($"[{channel}] {message}");
			}

			public void LogVerbose(string channel, string message) { Write(channel, message); }
			/// <summary>
			/// Stripping the processor's prefix lets debug messages such as "DoPost url: ..." match
			/// with StartsWith.
			/// </summary>
			public void LogDebug(string channel, string message) { Write(channel, message.Replace("[JsonWebRequestProcessor] ", "")); }
			public void LogWarning(string channel, string message) { Write(channel, message); }
			public void LogError(string channel, string message) { Write(channel, message); }
		}

		/// <summary>
		/// A null persona means no identity and a null token, so requests go out without auth
		/// headers.
		/// </summary>
		class TestIdentity(string persona) : AuthedIdentityProvider, AuthTokenProvider
		{
			public string GetIdentity() { return persona; }
			public bool HasIdentity() { return persona != null; }
			public string GetCurrentAuthToken() { return persona == null ? null : "token-" + persona; }
		}

		/// <summary>The player data sync: records the levels asked for, runs OnSync, then the completion actions.</summary>
		class TestSync : ISyncCoordinator
		{
			public readonly List<string> Requested = new List<string>();
			readonly List<Action<ServerSyncResults>> done = new List<Action<ServerSyncResults>>();
			public Action OnSync = () => { };

			public void RequestSyncLevel(SyncDataType dataType, SyncLevelRequired level) { Requested.Add(dataType + " " + level); }
			public void AddSyncCompleteAction(Action<ServerSyncResults> action) { done.Add(action); }
			public void RemoveSyncCompleteAction(Action<ServerSyncResults> action) { done.Remove(action); }
			/// <summary>
			/// OnSync runs first so completion actions see what it changed. The copy lets an action
			/// remove itself while the list is walked.
			/// </summary>
			public void SyncData() { OnSync(); done.ToList().ForEach(a => a(new ServerSyncResults())); }
		}

		/// <summary>An HTTP client that answers at once: its first call fails (503), the next with Status.</summary>
		class AtOnceHttp : HttpFactory, IHttp
		{
			/// <summary>
			/// Counts every call, whether a get or a post. Odd calls answer 503 and even calls
			/// answer Status, so one retry always reaches Status.
			/// </summary>
			int calls;
			public int Status = 200;
			public IHttp Create() { return this; }
			public IHttp CreateWithoutUsingUnity() { return this; }
			public Cancelable Get(string url, HttpResponseDelegate answer) { return Post(url, null, answer, null); }
			public Cancelable Get(string url, HttpResponseDelegate answer, Dictionary<string, string> headers) { return Post(url, null, answer, headers); }
			public Cancelable Post(string url, string body, HttpResponseDelegate answer) { return Post(url, body, answer, null); }
			public Cancelable Post(string url, string body, HttpResponseDelegate answer, Dictionary<string, string> headers)
			{
				calls++;
				// The answer is delivered inside Post, before a cancelable is returned, so the
				// processor sees the result synchronously.
				answer(calls % 2 == 1 ? 503 : Status, "answer " + calls);
				return NullCancelable.Instance;
			}
		}

		class Instances : InstanceManager
		{
			/// <summary>
			/// Returning an object just calls its own pool-return handler with this manager.
			/// </summary>
			public void Return(Poolable poolable) { poolable.HandleReturnToPool(this); }
		}

		class LocalStart(List<string> moves) : StartGameService
		{
			/// <summary>
			/// Each local service records its move, then signals success right away, within the
			/// same call.
			/// </summary>
			public override void StartGame() { moves.Add("StartGame"); DispatchSuccessDelegate(); }
		}

		class LocalPlayCard(List<string> moves) : PlayCardService
		{
			public override void PlayCard(Play play) { moves.Add("PlayCard " + play.PlayerId); DispatchSuccessDelegate(); }
		}

		class LocalEndTurn(List<string> moves) : EndTurnService
		{
			public override void EndTurn(int playerId) { moves.Add("EndTurn " + playerId); DispatchSuccessDelegate(); }
		}

		class LocalConcede(List<string> moves, GameModel game) : ConcedeService
		{
			/// <summary>
			/// Concede also marks this client's game as completed. The polling check in the
			/// move-order test depends on that.
			/// </summary>
			public override void Concede(Play play) { moves.Add("Concede " + play.PlayerId); game.GameState = GameState.COMPLETED; DispatchSuccessDelegate(); }
		}

		class LocalMulligan(List<string> moves) : MulliganService
		{
			public override void Mulligan(MulliganData data) { moves.Add($"Mulligan {data.PlayerId} {data.CardId}"); DispatchSuccessDelegate(); }
		}

		class LocalEndMulligan(List<string> moves) : EndMulliganService
		{
			public override void EndMulligan(int playerId) { moves.Add("EndMulligan " + playerId); DispatchSuccessDelegate(); }
		}

		class LocalSelectTarget(List<string> moves) : SelectTargetService
		{
			public override void SelectTarget(int playerId, int targetId, int orderInLane) { moves.Add($"SelectTarget {playerId} {targetId} {orderInLane}"); DispatchSuccessDelegate(); }
		}

		class LocalPlaySuperblock(List<string> moves) : PlaySuperblockCardService
		{
			public override void PlayCard(Play play) { moves.Add("PlaySuperblock " + play.PlayerId); DispatchSuccessDelegate(); }
		}

		class LocalEndSuperblock(List<string> moves) : EndSuperblockService
		{
			public override void KeepCard(int playerId) { moves.Add("KeepCard " + playerId); DispatchSuccessDelegate(); }
		}

		class LocalForceEndTurn(List<string> moves) : ForceEndTurnService
		{
			public override void ForceEndTurn(Play play) { moves.Add("ForceEndTurn " + play.PlayerId); DispatchSuccessDelegate(); }
		}
	}
}
