/*
 * Runs the game's social layer through xUnit facts that step the engine loop frame by frame and
 * then check signals, bound instances and logged messages. The constructor clears NIMBLE_FAIL_ONCE
 * and subscribes to Unity's log, so every message lands in log and every exception message also
 * lands in exceptions. Dispose fails the fact if any exception was left, then unsubscribes, clears
 * the variable and disposes the base scene. StartHost, StartWithoutSocial and
 * RunUntilBootstrapDone are the shared entry points the facts build on. Some facts change
 * process-wide state (environment variables, static user properties, the config singleton) and set
 * part of it back themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carrot;
using IxlaRia;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// The social framework (IxlaRia) as the game's start creates it, against the Nimble SDK stand-in.
	/// </summary>
	public class SocialFrameworkTests : Scene, IDisposable
	{
		/// <summary>
		/// Every Unity log message in arrival order; facts assert on exact lines or prefixes in it.
		/// </summary>
		readonly List<string> log = new List<string>();
		/// <summary>
		/// Only messages logged as exceptions. Dispose requires it to be empty, and Activate
		/// removes the ones it has already charged to a cheat command.
		/// </summary>
		readonly List<string> exceptions = new List<string>();

		public SocialFrameworkTests()
		{
			// Cleared before anything starts, so a value left by an earlier fact cannot make
			// setups fail here.
			Environment.SetEnvironmentVariable("NIMBLE_FAIL_ONCE", null);
			// Each test instance subscribes its own handler, which is why Dispose must remove it
			// before the next fact runs.
			UnityEngine.Application.logMessageReceived += OnLog;
		}

		void OnLog(string message, string stackTrace, LogType type)
		{
			log.Add(message);
			if (type == LogType.Exception)
			{
				exceptions.Add(message);
			}
		}

		/// <summary>
		/// Because the class lists IDisposable again, the interface maps to this method rather than
		/// to Scene's, so base.Dispose has to be called explicitly at the end.
		/// </summary>
		public new void Dispose()
		{
			// Checked first, so any exception logged during a fact fails that fact even when its
			// own assertions passed.
			Assert.Empty(exceptions);
			UnityEngine.Application.logMessageReceived -= OnLog;
			Environment.SetEnvironmentVariable("NIMBLE_FAIL_ONCE", null);
			base.Dispose();
		}

		/// <summary>The host's start; the app's start sequence creates the social layer.</summary>
		internal static IxlaRiaInterface StartHost()
		{
			Host.Host.Start();
			// Waits until the host's start has instantiated the interface prefab under
			// ApplicationRoot; the same path is then used to fetch its component.
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find("ApplicationRoot/IxlaRiaInterface(Clone)") != null, 600, 5), "the start made no social layer");
			return GameObject.Find("ApplicationRoot/IxlaRiaInterface(Clone)").GetComponent<IxlaRiaInterface>();
		}

		static bool RunUntilBootstrapDone(IxlaRiaInterface ixlaRia, int maxFrames = 200)
		{
			var done = false;
			// The listener is attached before the loop runs, so a dispatch during those frames is
			// caught; RunUntil returns false if maxFrames pass first.
			ixlaRia.GetSignal<BootstrapDoneSignal>().AddListener(() => done = true);
			return EngineLoop.RunUntil(() => done, maxFrames);
		}

		[Fact]
		public void HostStartRunsTheBootFlowFromLaunchToBootstrapDone()
		{
			var ixlaRia = StartHost();
			Assert.IsType<IxlaRiaDefaultContext>(ixlaRia.context);

			Assert.True(RunUntilBootstrapDone(ixlaRia));
			// Extra frames so that work triggered by the bootstrap-done signal has run before the
			// checks.
			EngineLoop.RunFrames(3);

			var persona = NimbleBridge_NexusService.GetComponent().GetPersona();
			Assert.Equal(persona.personaId, IxlaRiaUser.StaticPersonaID);
			Assert.Equal(persona.displayName, ixlaRia.GetPersonaName());
			var status = ixlaRia.GetServiceStatus();
			Assert.True(status.NimbleInitializeInvoked);
			Assert.True(status.FriendsAndInvitesFetched);
			Assert.False(ixlaRia.GetInstance<BootstrapController>().IsConnectionInProgress);
			Assert.True(ixlaRia.GetInstance<NimbleMessagingService>().IsMessagingServiceConnected);
			Assert.Equal(UserPresenceStandardStatusID.Online, ixlaRia.PresenceGetPlayerCurrent().StatusID);
			// The expected line is built from the persona, so id 42 with name X must appear as "=>
			// Nimble persona: 42 (X)".
			Assert.Contains("=> Nimble persona: " + persona.personaId + " (" + persona.displayName + ")", log);
		}

		[Fact]
		public void AFailedSetupIsRetriedAndTheBootFlowStillCompletes()
		{
			// Makes the nexus and messaging setups fail once each; the assertions below expect
			// exactly one of each failure and then a full recovery.
			Environment.SetEnvironmentVariable("NIMBLE_FAIL_ONCE", "nexus,messaging");
			var ixlaRia = StartHost();
			var messagingFailures = 0;
			// Attached after StartHost returns, so it counts only messaging failures that come
			// later in the frame loop.
			ixlaRia.GetSignal<SetupMessagingServiceFailedSignal>().AddListener(() => messagingFailures++);

			Assert.True(RunUntilBootstrapDone(ixlaRia));

			// Single, not Contains: the retried initialize must not log a second error.
			Assert.Single(log, line => line.StartsWith("=> Nimble Initialize Error"));
			Assert.Equal(1, messagingFailures);
			Assert.True(ixlaRia.GetServiceStatus().NimbleInitializeFailedWithoutIdentityInvoked);
			Assert.True(ixlaRia.GetInstance<NimbleMessagingService>().IsMessagingServiceConnected);
			Assert.Equal(NimbleBridge_NexusService.GetComponent().GetPersona().personaId, IxlaRiaUser.StaticPersonaID);
		}

		/// <summary>An interface that does not start the social services by itself.</summary>
		static IxlaRiaInterface StartWithoutSocial()
		{
			// A bare object with no parent, so view paths in later facts start at
			// "IxlaRiaInterface" rather than under ApplicationRoot.
			return new GameObject("IxlaRiaInterface").AddComponent<IxlaRiaInterface>();
		}

		[Fact]
		public void NoEmbedStartEndsInTheDisabledFlowWithoutTheSocialServices()
		{
			var ixlaRia = StartWithoutSocial();
			var disabledDone = false;
			ixlaRia.GetSignal<StartDisabledSocialFlowSignal>().AddListener(() => disabledDone = true);
			// Any bootstrap-done fails the fact from inside the listener, which proves the social
			// flow never completed.
			ixlaRia.GetSignal<BootstrapDoneSignal>().AddListener(() => Assert.Fail("the social flow ran"));

			ixlaRia.SocialStartService(SocialStartConfig.NoEmbed);

			Assert.True(EngineLoop.RunUntil(() => disabledDone, 100));
			// Extra frames give a late social flow time to show itself before the checks.
			EngineLoop.RunFrames(5);
			Assert.False(ixlaRia.GetInstance<IIxlaRiaConfig>().SocialSystemEnabled);
			Assert.Equal(NimbleBridge_NexusService.GetComponent().GetPersona().personaId, ixlaRia.GetInstance<IxlaRiaUser>().PersonaID);
			Assert.False(ixlaRia.GetInstance<NimbleMessagingService>().IsMessagingServiceConnected);
			Assert.False(ixlaRia.GetInstance<BootstrapController>().IsConnectionInProgress);
			// The config singleton outlives this fact, so it is switched back on for the facts
			// that follow.
			IxlaRiaConfig.Instance.SocialSystemEnabled = true;
		}

		[Fact]
		public void BootstrapRetriesWaitLongerEachTimeUntilReset()
		{
			// The controller is wired by hand with its own coroutine runner, with no injection
			// context involved.
			var runner = new CoroutineRunner { contextView = new GameObject("Runner") };
			runner.PostConstruct();
			var retried = new RetrySetupPresenceServiceSignal();
			var controller = new BootstrapController { RoutineRunner = runner, RetrySetupPresenceServiceSignal = retried };
			var delays = new List<float>();
			float asked = 0;
			// Each entry is the time from asking for a retry to the retry signal firing.
			retried.AddListener(() => delays.Add(Time.time - asked));
			Action retry = () =>
			{
				asked = Time.time;
				controller.RetrySetupPresenceService();
				var count = delays.Count;
				// Blocks until this retry adds a delay, for at most 100 frames.
				EngineLoop.RunUntil(() => delays.Count > count, 100);
			};

			retry();
			retry();
			retry();
			controller.ResetRetryDelayAndAttempts();
			retry();

			// Each delay is 1.5 times the previous one: 0.5, then 0.75, then 1.125. After the
			// reset the fourth retry starts again at 0.5.
			var expected = new[] { 0.5f, 0.75f, 1.125f, 0.5f };
			Assert.Equal(expected.Length, delays.Count);
			for (var i = 0; i < expected.Length; i++)
			{
				// The allowed range reaches further above the expected value than below it,
				// because the signal can only be seen on a frame after the delay has run out.
				Assert.InRange(delays[i], expected[i] - 0.01f, expected[i] + 0.11f);
			}
		}

		[Fact]
		public void ViewSetVisibilityOpensTheLayersView()
		{
			var ixlaRia = StartWithoutSocial();
			EngineLoop.RunFrames(1);

			ixlaRia.ViewSetVisibility(SocialViewLayer.NameEntry, new SocialViewVisibilityParams(SocialViewLayerAction.Show));
			EngineLoop.RunFrames(2);

			// The view is instantiated under the interface's AntViewRoot, and its mediator must be
			// attached.
			var view = GameObject.Find("IxlaRiaInterface/AntViewRoot/NameEntryPrefab(Clone)");
			Assert.NotNull(view);
			Assert.NotNull(view.GetComponent<NameEntryMediator>());
			Assert.True(ixlaRia.ViewHasAnyOpen());
		}

		[Fact]
		public void EveryCheatOfTheMenuRunsWithoutFailing()
		{
			StartHost();
			EngineLoop.RunFrames(40);
			// These names are passed to OpenPath exactly as written, leading space included.
			var categories = new[] { " Connection", "Persona", "Identity", "Friends", "Presence", "Social", "Facebook", "DrateDor", "Challenge", "Chat", "Inbox" };
			var failed = new List<string>();
			foreach (var category in categories)
			{
				Activate(CarrotCheatManager.Instance.CommandDatabase.OpenPath("IxlaRiaTestMain", category), category, failed);
			}
			Assert.Empty(failed);
		}

		void Activate(CheatCommandGroup group, string path, List<string> failed)
		{
			// ToArray takes a snapshot, so a command that changes its group while running cannot
			// break the loop.
			foreach (var command in group.Commands.ToArray())
			{
				if (command is CheatCommandGroup subGroup)
				{
					// Sub-groups are walked recursively, and the path grows by the separator and
					// the group name.
					Activate(subGroup, path + CheatPath.PathSeparator + command.Name, failed);
				}
				else if (command.Name != "Crash Game" && command.Name != "Create Exception")
				{
					// Only exceptions logged after this point are charged to this command. They
					// are then removed, so Dispose does not report them a second time and the next
					// command starts clean.
					var before = exceptions.Count;
					command.OnActivate(path);
					EngineLoop.RunFrames(15);
					failed.AddRange(exceptions.Skip(before).Select(e => command.Name + ": " + e));
					exceptions.RemoveRange(before, exceptions.Count - before);
				}
			}
		}

		[Fact]
		public void UserInstanceAndStaticPropertiesShareTheirValues()
		{
			// Setting instance properties must write through to the static ones, and reading them
			// back must come from the static values, as the assertions check both ways.
			var user = new IxlaRiaUser();
			user.PersonaID = "1000123";
			user.IsCoppaCompliant = true;
			user.PlayerPresence = UserPresence.CreateDefault_Busy();
			Assert.Equal("1000123", IxlaRiaUser.StaticPersonaID);
			Assert.True(IxlaRiaUser.StaticIsCoppaCompliant);
			Assert.Equal(UserPresenceStandardStatusID.Busy, IxlaRiaUser.StaticPlayerPresence.StatusID);

			IxlaRiaUser.StaticPlayerFBName = "Ann";
			IxlaRiaUser.StaticIsCoppaCompliant = false;
			Assert.Equal("Ann", new IxlaRiaUser().PlayerFBName);
			Assert.False(user.IsCoppaCompliant);
		}

		[Fact]
		public void TheCheatMenuIsBuiltOnceTheCheatManagerExists()
		{
			var ixlaRia = StartWithoutSocial();
			EngineLoop.RunFrames(3);
			// No cheat manager exists yet; the menu must appear only after one is added.
			Assert.False(CarrotCheatManager.Exists);

			ixlaRia.gameObject.AddComponent<CarrotCheatManager>();
			EngineLoop.RunFrames(3);

			var database = CarrotCheatManager.Instance.CommandDatabase;
			// The Persona group must hold exactly these commands, in this order.
			Assert.Equal(new[] { "Name Entry", "Simple Persona", "Reset", "Display Cached Persona", "Coppa" },
				database.OpenPath("IxlaRiaTestMain", "Persona").Commands.Select(c => c.Name).ToArray());
			Assert.Contains("Fetch Friends", database.OpenPath("IxlaRiaTestMain", "Friends").Commands.Select(c => c.Name));
			var coppa = (CheatToggle)database.OpenPath("IxlaRiaTestMain", "Persona").FindGroup("Coppa").Commands[0];
			coppa.OnActivate("Persona~Coppa");
			// Activating the toggle must write its value into the static COPPA flag.
			Assert.Equal(coppa.Value, IxlaRiaUser.StaticIsCoppaCompliant);

			var showSocialButton = database.OpenPath("IxlaRiaTestMain", "Social").Commands.First(c => c.Name == "Show Social Button");
			showSocialButton.OnActivate("Social~Show Social Button");
			EngineLoop.RunFrames(1);
			var button = GameObject.Find("IxlaRiaInterface/AntViewRoot/SocialButton(Clone)");
			Assert.NotNull(button);
			Assert.NotNull(button.GetComponent<SocialButtonMediator>());
		}

		static T App<T>()
		{
			// Resolves T from the application's injection binder. The cast fails if the root's
			// context is not an AppContext.
			return ((BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<BravoNor.Application.AppRoot>().context).injectionBinder.GetInstance<T>();
		}

		[Fact]
		public void TheGamesStartCreatesOneSocialLayerUnderTheApplicationRootAndGoesOnOnceNimbleLoggedIn()
		{
			var ixlaRia = StartHost();
			Assert.True(RunUntilBootstrapDone(ixlaRia));
			EngineLoop.RunFrames(3);

			Assert.Single(UnityEngine.Object.FindObjectsOfType<IxlaRiaInterface>());
			Assert.Equal("ApplicationRoot", ixlaRia.transform.parent.name);
			Assert.NotNull(GameObject.Find("ApplicationRoot/AntViewHeroes(Clone)"));
			Assert.Contains(log, l => l.Contains("StartSocialServiceCommand took"));
			var social = (BravoNor.Social.HeroesSocialService)App<BravoNor.Social.SocialService>();
			Assert.False(social.IsKillSwitched());
			Assert.Equal(NimbleBridge_NexusService.GetComponent().GetDisplayName(), social.GetUserPersonaDisplayName());
		}

		[Fact]
		public void SocialSwitchedOffByGatsStartsWithoutTheSocialServices()
		{
			System.IO.Directory.CreateDirectory(DataFolder);
			// Written before the host starts, so the start reads AntelopeSocialActive as false and
			// takes the disabled flow.
			System.IO.File.WriteAllText(System.IO.Path.Combine(DataFolder, "GatsProperties.json"), "{\"AntelopeSocialActive\": false}");
			var ixlaRia = StartHost();
			var disabledDone = false;
			ixlaRia.GetSignal<StartDisabledSocialFlowSignal>().AddListener(() => disabledDone = true);
			Assert.True(EngineLoop.RunUntil(() => disabledDone, 100));
			EngineLoop.RunFrames(3);

			var social = (BravoNor.Social.HeroesSocialService)App<BravoNor.Social.SocialService>();
			Assert.True(social.IsKillSwitched());
			Assert.False(IxlaRiaConfig.Instance.SocialSystemEnabled);
			Assert.Equal(string.Empty, social.GetUserPersonaDisplayName());
			Assert.False(ixlaRia.GetInstance<NimbleMessagingService>().IsMessagingServiceConnected);
			// The singleton is switched back on for later facts.
			IxlaRiaConfig.Instance.SocialSystemEnabled = true;
		}

		[Fact]
		public void APersonaPickedBeforeSettlesTheSameConflictAndTheRestartWaitsForTheNetwork()
		{
			var ixlaRia = StartHost();
			Assert.True(RunUntilBootstrapDone(ixlaRia));
			var world = NimbleBridgeRuntime.World;
			var me = world.Nexus.GetPersona().personaId;
			var ann = world.Nexus.Join("Ann").personaId;
			var localData = App<BravoNor.LocalDataStore.LocalDataProvider>();
			// The stored history says the local persona was picked last time between these two
			// identities.
			localData.GetLocalData().ProfileSelectionHistory = new BravoNor.Engine.IdentityReconciliationHistory
			{
				Selections = new List<BravoNor.Engine.IdentityReconciliationSelections> { new BravoNor.Engine.IdentityReconciliationSelections { IdentitiesToPickFrom = new List<string> { ann, me }, IdentityPicked = me } }
			};
			var social = (BravoNor.Social.HeroesSocialService)App<BravoNor.Social.SocialService>();
			social.NotifyAboutIdentityReconciliationHistory();
			var keptMine = 0;
			// Counts conflicts that were settled while keeping the current identity.
			ixlaRia.GetSignal<ConflictResolveWithoutIdentityChangeSignal>().AddListener(() => keptMine++);
			// A login account tied to the other persona; logging in with it raises the identity
			// conflict.
			world.DrateDor.AddAccount("ann@example.com", "secret", ann);
			ixlaRia.DispatchSignal<OpenDrateDorLoginViewSignal>();
			ixlaRia.DispatchSignalWithValue<LoginToDrateDorWithPaswordSignal, DrateDorLoginWithPasswordData>(new DrateDorLoginWithPasswordData { UserEmail = "ann@example.com", AccountPassword = "secret" });
			EngineLoop.RunFrames(10);

			Assert.Equal(1, keptMine);
			// Because the history settles the conflict, no reconciliation menu is shown and the
			// persona stays unchanged.
			Assert.Null(GameObject.Find("ApplicationRoot/IxlaRiaInterface(Clone)/AntViewRoot/MenuIdentityReconciliation(Clone)"));
			Assert.Equal(me, world.Nexus.GetPersona().personaId);

			var onlineRequired = 0;
			var identityChanged = 0;
			App<BravoNor.Identity.OnlineRequiredForIdentityReconciliationSignal>().AddListener(() => onlineRequired++);
			App<BravoNor.Identity.IdentityChangedSignal>().AddListener(() => identityChanged++);
			// The first soft restart runs while unreachable and the second after the variable is
			// cleared. Across the two, one online-required and one identity-changed signal are
			// expected.
			Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "NotReachable");
			ixlaRia.DispatchSignal<SocialTriggerSoftRestartSignal>();
			Environment.SetEnvironmentVariable("UNITY_REACHABILITY", null);
			ixlaRia.DispatchSignal<SocialTriggerSoftRestartSignal>();
			Assert.Equal(1, onlineRequired);
			Assert.Equal(1, identityChanged);
		}
	}
}
