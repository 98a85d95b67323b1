// Stand-in for the game's matchmaking and PvP server (the paths the client's MultiplayerUrlFactory
// names) and the crafting server's craftSell and inventory sync. It pairs a plant and a zombie who ask for a match,
// asks both to confirm they are there, hands each a ticket, builds the first game state from their
// two selections and relays each player's moves to the other's long poll. A sale of cards is
// paid in sparks at each card's price in the game's card data (Resources/Data/Cards.json) and kept
// for the player, whose next inventory sync gets the cards and sparks changed. Bad input gets an error
// status with a ServerErrorResponseDto body. Every request is logged, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using ProtoBuf.Meta;

namespace GameServer
{
	public class Server
	{
		const string PersonaHeader = "PELBERIX-PERSONA-ID";
		const string TokenHeader = "PELBERIX-AUTH-TOKEN";

		static readonly ModelSerializationPlatform Serializer = new ModelSerializationPlatform(RuntimeTypeModel.Default);

		readonly HttpListener listener = new HttpListener();
		readonly TimeSpan pollWait;
		readonly TimeSpan joinWait;
		readonly object gate = new object();
		readonly List<Seat> waiting = new List<Seat>();
		readonly Dictionary<string, Seat> seats = new Dictionary<string, Seat>();
		readonly Random random = new Random();
		readonly Dictionary<string, JObject> inventoryChanges = new Dictionary<string, JObject>();

		public readonly int Port;

		/// <summary>The log, one line per request: persona, method, path, body and the answer.</summary>
		public readonly List<string> Log = new List<string>();

		public Server(int port, int pollSeconds, int joinSeconds)
		{
			Port = port;
			pollWait = TimeSpan.FromSeconds(pollSeconds);
			joinWait = TimeSpan.FromSeconds(joinSeconds);
		}

		public void Start()
		{
			listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
			listener.Start();
			Write($"listening on http://127.0.0.1:{Port} (long polls {pollWait.TotalSeconds} s, match confirmation {joinWait.TotalSeconds} s)");
			Task.Run(Accept);
		}

		public void Stop()
		{
			listener.Close();
		}

		async Task Accept()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => Handle(context));
			}
		}

		async Task Handle(HttpListenerContext context)
		{
			var request = context.Request;
			var body = new StreamReader(request.InputStream).ReadToEnd();
			var persona = request.Headers[PersonaHeader];
			Reply reply;
			try
			{
				reply = await Answer(request.HttpMethod, request.Url.AbsolutePath, persona, request.Headers[TokenHeader], body);
			}
			catch (Exception e)
			{
				reply = Error(500, "server error", e.Message);
			}
			Write($"{persona ?? "-"} {request.HttpMethod} {request.Url.AbsolutePath} {Short(body)} -> {reply.Status} {Short(reply.Body)}");
			try
			{
				var bytes = Encoding.UTF8.GetBytes(reply.Body);
				context.Response.StatusCode = reply.Status;
				context.Response.ContentType = "application/json";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception)
			{
				// The client went away (a cancelled request); nobody reads this answer.
			}
		}

		async Task<Reply> Answer(string method, string path, string persona, string token, string body)
		{
			if (method != "POST")
			{
				return Error(405, "only POST is served", method + " " + path);
			}
			if (string.IsNullOrEmpty(persona) || string.IsNullOrEmpty(token))
			{
				return Error(401, "missing auth token or persona id", null);
			}
			JObject json;
			try
			{
				json = JObject.Parse(body);
			}
			catch (Exception)
			{
				return Error(400, "the body is not a JSON object", body);
			}
			switch (path)
			{
				case "/matchmaking/v1/makeMatch":
					return MakeMatch(persona, json, null);
				case "/matchmaking/v1/challenge":
					return MakeMatch(persona, json, Text(json, "o") ?? "");
				case "/matchmaking/v1/matchPoll":
					return await MatchPoll(persona, json);
				case "/matchmaking/v1/joinMatch":
					return await JoinMatch(persona, json);
				case "/pvp/v1/initGame":
					return InitGame(persona, json);
				case "/pvp/v1/pvpSendUpdate":
					return SendUpdate(persona, json);
				case "/pvp/v1/pvpPoll":
					return await Poll(persona, json);
			}
			if (path.EndsWith("/v1/craftSell"))
			{
				return CraftSell(persona, json);
			}
			if (path.EndsWith("/v1/syncInventory"))
			{
				return SyncInventory(persona);
			}
			return Error(404, "no such endpoint", path);
		}

		/// <summary>
		/// A new ask (makeMatch, or a challenge naming the other player's persona id in "o"). The
		/// first waiting player of the other faction who asked the same way (a challenge: who
		/// challenged this player) is paired with it, and both are asked to confirm (JoinMatch);
		/// else the player waits. An earlier ask of the player for the same faction is dropped.
		/// </summary>
		Reply MakeMatch(string persona, JObject json, string challenged)
		{
			var problem = ReadSelection(json, out var selection);
			if (problem != null)
			{
				return Error(400, problem, Text(json, "sd"));
			}
			if (challenged == "" || challenged == persona)
			{
				return Error(400, "a challenge names another player in \"o\"", challenged);
			}
			if (string.IsNullOrEmpty(selection.DeckId))
			{
				return Ok(Type("InvalidDeck"));
			}
			lock (gate)
			{
				waiting.RemoveAll(s => s.Persona == persona && s.Selection.Faction == selection.Faction);
				var seat = new Seat { Persona = persona, Selection = selection, SelectionText = Text(json, "sd"), Challenged = challenged, Ticket = "t" + (seats.Count + 1) };
				seats[seat.Ticket] = seat;
				return Ok(Pair(seat, false));
			}
		}

		/// <summary>
		/// Pairs the seat with the first waiting one that fits and asks both to confirm (JoinMatch
		/// for this seat; the other one's poll gets its own); else the seat waits, at the end of
		/// the line or, back from a pairing undone, at its head.
		/// </summary>
		JObject Pair(Seat seat, bool first)
		{
			var other = waiting.FirstOrDefault(s => s.Selection.Faction != seat.Selection.Faction
				&& (seat.Challenged == null ? s.Challenged == null : s.Persona == seat.Challenged && s.Challenged == seat.Persona));
			if (other == null)
			{
				waiting.Insert(first ? 0 : waiting.Count, seat);
				return Waiting("WaitingForMatch", seat);
			}
			waiting.Remove(other);
			other.Game = seat.Game = new Game { A = other, B = seat };
			other.Reply = JoinRequest(other);
			other.Notify();
			return JoinRequest(seat);
		}

		/// <summary>
		/// A waiting player's poll (the same body as its ask): held until the player is paired,
		/// then answered JoinMatch; RepollForMatch when the wait runs out first.
		/// </summary>
		async Task<Reply> MatchPoll(string persona, JObject json)
		{
			var problem = ReadSelection(json, out var selection);
			if (problem != null)
			{
				return Error(400, problem, Text(json, "sd"));
			}
			Seat seat;
			lock (gate)
			{
				seat = seats.Values.LastOrDefault(s => s.Persona == persona && s.Selection.Faction == selection.Faction && !s.Done);
			}
			if (seat == null)
			{
				return Error(404, "this player has not asked for a match", persona);
			}
			return await Wait(seat, pollWait, () => seat.TakeReply(), () => Waiting("RepollForMatch", seat));
		}

		/// <summary>
		/// A paired player confirms it is there ("gi" is its ticket); held until the other one
		/// confirms too, then MatchReady with the opponent's selection. When the other one does not
		/// confirm in time, the pairing is undone: the other one's ask is dropped (a later confirmation
		/// gets MatchFailed) and this player is paired again or waits, first in line.
		/// </summary>
		async Task<Reply> JoinMatch(string persona, JObject json)
		{
			Seat seat;
			lock (gate)
			{
				var problem = FindSeat(persona, json, out seat);
				if (problem != null)
				{
					return problem.Value;
				}
				if (seat.Game == null || seat.Done)
				{
					return Ok(Type("MatchFailed"));
				}
				seat.Confirmed = true;
				var other = seat.Game.Other(seat);
				seat.Game.Ready = other.Confirmed;
				other.Notify();
			}
			return await Wait(seat, joinWait, () => seat.Game != null && seat.Game.Ready ? MatchReady(seat) : null, () =>
			{
				var other = seat.Game.Other(seat);
				other.Done = true;
				other.Game = seat.Game = null;
				seat.Confirmed = false;
				return Pair(seat, true);
			});
		}

		Reply InitGame(string persona, JObject json)
		{
			lock (gate)
			{
				var problem = FindPlayingSeat(persona, json, out var seat);
				if (problem != null)
				{
					return problem.Value;
				}
				var game = seat.Game;
				if (game.EntityModel == null)
				{
					BuildFirstState(game);
				}
				return Ok(new JObject { ["ty"] = "InitialGameState", ["entityModel"] = game.EntityModel, ["rngSeedData"] = game.RngSeedData });
			}
		}

		/// <summary>
		/// The first state: one entity per player, holding its player id and faction from its
		/// selection (the first to ask is entity 1), and a fresh random seed; both players get the
		/// same.
		/// </summary>
		void BuildFirstState(Game game)
		{
			var model = new EntityModel();
			foreach (var seat in new[] { game.A, game.B })
			{
				var entity = new Entity { Id = model.Entities.Count + 1 };
				entity.AddComponent(new Player { PlayerId = seat.Selection.PlayerId, Faction = seat.Selection.Faction });
				model.Entities.Add(entity);
			}
			game.EntityModel = Convert.ToBase64String(Serializer.Serialize(model));
			game.RngSeedData = Convert.ToBase64String(Serializer.Serialize(new RngSeedData { Seed = (uint)random.Next(), Calls = 0 }));
		}

		/// <summary>
		/// A player's move: kept for the opponent's poll as {"ty", "playId", "p"}, numbered on.
		/// </summary>
		Reply SendUpdate(string persona, JObject json)
		{
			var type = Text(json, "ty");
			var playId = Text(json, "playId");
			var play = Text(json, "p");
			if (string.IsNullOrEmpty(type))
			{
				return Error(400, "the move has no type \"ty\"", null);
			}
			if (!int.TryParse(playId, out _))
			{
				return Error(400, "\"playId\" is not a number", playId);
			}
			if (play == null || !Convert.TryFromBase64String(play, new byte[play.Length], out _))
			{
				return Error(400, "\"p\" is not base64", play);
			}
			lock (gate)
			{
				var problem = FindPlayingSeat(persona, json, out var seat);
				if (problem != null)
				{
					return problem.Value;
				}
				var other = seat.Game.Other(seat);
				var message = new JObject { ["ty"] = type, ["playId"] = playId, ["p"] = play };
				other.Inbox.Add((other.Inbox.Count + 1, message.ToString(Formatting.None)));
				other.Notify();
			}
			return Ok(Type("PlayResponse"));
		}

		/// <summary>
		/// The player's messages after id "l", held until there is one; an empty batch when the
		/// wait runs out.
		/// </summary>
		async Task<Reply> Poll(string persona, JObject json)
		{
			if (!long.TryParse(Text(json, "l"), out var after))
			{
				return Error(400, "\"l\" is not a message id", Text(json, "l"));
			}
			Seat seat;
			lock (gate)
			{
				var problem = FindPlayingSeat(persona, json, out seat);
				if (problem != null)
				{
					return problem.Value;
				}
			}
			return await Wait(seat, pollWait, () => Messages(seat, after, false), () => Messages(seat, after, true));
		}

		static JObject Messages(Seat seat, long after, bool evenNone)
		{
			var batch = seat.Inbox.Where(m => m.Id > after).ToList();
			if (batch.Count == 0 && !evenNone)
			{
				return null;
			}
			return new JObject { ["ty"] = "PvpMessages", ["m"] = new JArray(batch.Select(m => m.Json)), ["l"] = batch.Count > 0 ? batch.Last().Id : after };
		}

		/// <summary>
		/// Sells the cards sent ({"cards": {"id": count}}) at their prices and answers with what was
		/// sold and the sparks paid; the player's next inventory sync gets the change.
		/// </summary>
		Reply CraftSell(string persona, JObject json)
		{
			if (!(json["cards"] is JObject cards))
			{
				return Error(400, "no \"cards\" object", null);
			}
			long sold = 0;
			long sparks = 0;
			foreach (var card in cards.Properties())
			{
				if (!int.TryParse(card.Name, out var id) || card.Value.Type != JTokenType.Integer || (long)card.Value <= 0)
				{
					return Error(400, "each card needs a numeric id and a positive count", card.ToString(Formatting.None));
				}
				if (!SellPrices.Value.TryGetValue(id, out var price))
				{
					return Error(400, "no such card", card.Name);
				}
				sold += (long)card.Value;
				sparks += price * (long)card.Value;
			}
			lock (gate)
			{
				if (!inventoryChanges.TryGetValue(persona, out var change))
				{
					inventoryChanges[persona] = change = new JObject { ["cards"] = new JObject(), ["sparks"] = 0L };
				}
				foreach (var card in cards.Properties())
				{
					change["cards"][card.Name] = (long)(change["cards"][card.Name] ?? 0L) - (long)card.Value;
				}
				change["sparks"] = (long)change["sparks"] + sparks;
			}
			return Ok(new JObject { ["soldCards"] = cards, ["soldCount"] = sold, ["sparks"] = sparks });
		}

		/// <summary>
		/// The changes made to the player's inventory since the last sync ({"cards": {"id": delta},
		/// "sparks": n}); they are handed over once.
		/// </summary>
		Reply SyncInventory(string persona)
		{
			lock (gate)
			{
				if (!inventoryChanges.Remove(persona, out var change))
				{
					change = new JObject { ["cards"] = new JObject(), ["sparks"] = 0L };
				}
				return Ok(change);
			}
		}

		/// <summary>The sparks each card sells for, by id, from the game's card data.</summary>
		static readonly Lazy<Dictionary<int, long>> SellPrices = new Lazy<Dictionary<int, long>>(() =>
			JArray.Parse(File.ReadAllText(Path.Combine(UnityEngine.Resources.Folder, "Data", "Cards.json")))
				.ToDictionary(card => (int)card["Guid"], card => (long)card["CraftingSell"]));

		/// <summary>
		/// Answers with ready() once it gives a reply, checking again on each change to the seat;
		/// with late() when the wait runs out first. Both run under the lock.
		/// </summary>
		async Task<Reply> Wait(Seat seat, TimeSpan wait, Func<JObject> ready, Func<JObject> late)
		{
			var deadline = Task.Delay(wait);
			while (true)
			{
				Task changed;
				lock (gate)
				{
					var reply = ready() ?? (deadline.IsCompleted ? late() : null);
					if (reply != null)
					{
						return Ok(reply);
					}
					changed = seat.Changed;
				}
				await Task.WhenAny(changed, deadline);
			}
		}

		Reply? FindSeat(string persona, JObject json, out Seat seat)
		{
			var ticket = Text(json, "gi");
			if (ticket == null || !seats.TryGetValue(ticket, out seat))
			{
				seat = null;
				return Error(404, "unknown ticket \"gi\"", ticket);
			}
			return seat.Persona == persona ? (Reply?)null : Error(403, "the ticket is another player's", ticket);
		}

		Reply? FindPlayingSeat(string persona, JObject json, out Seat seat)
		{
			var problem = FindSeat(persona, json, out seat);
			if (problem == null && (seat.Game == null || !seat.Game.Ready))
			{
				return Error(409, "the match is not ready", seat.Ticket);
			}
			return problem;
		}

		/// <summary>
		/// The selection in "sd" (base64 protobuf), checked against the faction letter "f" when
		/// one is sent; the problem with them, or null.
		/// </summary>
		static string ReadSelection(JObject json, out PlayerSelectionData selection)
		{
			selection = null;
			try
			{
				selection = Serializer.Deserialize(Convert.FromBase64String(Text(json, "sd")), new PlayerSelectionData());
			}
			catch (Exception)
			{
				return "\"sd\" is not a base64 protobuf PlayerSelectionData";
			}
			if (string.IsNullOrEmpty(selection.PlayerId))
			{
				return "the selection has no player id";
			}
			if (selection.Faction != FactionType.Plant && selection.Faction != FactionType.Zombie)
			{
				return "the selection has no faction";
			}
			var letter = Text(json, "f");
			if (letter != null && letter != (selection.Faction == FactionType.Plant ? "P" : "Z"))
			{
				return "the faction \"f\" is not the selection's";
			}
			return null;
		}

		static JObject JoinRequest(Seat seat)
		{
			return new JObject { ["ty"] = "JoinMatch", ["gi"] = seat.Ticket };
		}

		JObject MatchReady(Seat seat)
		{
			seat.Done = true;
			return new JObject { ["ty"] = "MatchReady", ["gi"] = seat.Ticket, ["sd"] = seat.Game.Other(seat).SelectionText };
		}

		/// <summary>
		/// The wait estimate: five seconds for each player of the same faction ahead in line, and
		/// five more.
		/// </summary>
		JObject Waiting(string type, Seat seat)
		{
			var ahead = waiting.TakeWhile(s => s != seat).Count(s => s.Selection.Faction == seat.Selection.Faction);
			return new JObject { ["ty"] = type, ["eta"] = 5 * (ahead + 1) };
		}

		static JObject Type(string type)
		{
			return new JObject { ["ty"] = type };
		}

		static string Text(JObject json, string key)
		{
			return json[key] is JValue value && value.Value != null ? value.Value.ToString() : null;
		}

		static Reply Ok(JObject body)
		{
			return new Reply { Status = 200, Body = body.ToString(Formatting.None) };
		}

		static Reply Error(int status, string detail, string debug)
		{
			var error = new ServerErrorResponseDto
			{
				ErrorCode = status == 400 ? ServerErrorResponseDto.ErrorCodes.DataFormation : ServerErrorResponseDto.ErrorCodes.None,
				ErrorDetail = detail,
				ErrorDebug = debug
			};
			return new Reply { Status = status, Body = JsonConvert.SerializeObject(error, new StringEnumConverter()) };
		}

		static string Short(string text)
		{
			return text.Length > 200 ? text.Substring(0, 197) + "..." : text;
		}

		void Write(string line)
		{
			line = DateTime.Now.ToString("HH:mm:ss.fff") + " " + line;
			lock (Log)
			{
				Log.Add(line);
			}
			Console.WriteLine("[game-server] " + line);
		}

		struct Reply
		{
			public int Status;
			public string Body;
		}

		class Game
		{
			public Seat A;
			public Seat B;
			public bool Ready;
			public string EntityModel;
			public string RngSeedData;

			public Seat Other(Seat seat)
			{
				return seat == A ? B : A;
			}
		}

		/// <summary>
		/// One ask for a match, and then that player's place in the game.
		/// </summary>
		class Seat
		{
			public string Persona;
			public string Ticket;
			public PlayerSelectionData Selection;
			public string SelectionText;
			public string Challenged;
			public Game Game;
			public bool Confirmed;
			public bool Done;
			public JObject Reply;
			public readonly List<(long Id, string Json)> Inbox = new List<(long, string)>();
			TaskCompletionSource<bool> changed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

			public Task Changed
			{
				get { return changed.Task; }
			}

			public void Notify()
			{
				var old = changed;
				changed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
				old.TrySetResult(true);
			}

			public JObject TakeReply()
			{
				var reply = Reply;
				Reply = null;
				return reply;
			}
		}
	}
}
