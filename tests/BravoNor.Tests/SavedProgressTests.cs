/*
 * Checks what the app's saved data reads back as. The first test covers the funnel tracker's
 * progress file across two app starts. The rest call the serializers and the GalveTix protobuf
 * model directly. They check round-trips, how reading into an existing record merges, that a
 * duplicate map key throws, that an unknown field is skipped, and how subtype and unsupported
 * effect types behave. Only the first test starts the host; the others need no running app.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Matchmaking;
using BravoNor.Progression;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// Saved progress: the funnel tracker saves through the protobuf model GalveTix and loads it
	/// on the next start; the model's rules for records it reads into.
	/// </summary>
	public class SavedProgressTests : Scene
	{
		/// <summary>
		/// One platform over GalveTix, shared by every test as a static.
		/// </summary>
		static readonly ModelSerializationPlatform Model = new ModelSerializationPlatform(new GalveTix());

		/// <summary>
		/// The file the funnel tracker writes, inside the scene's data folder.
		/// </summary>
		string FunnelFile { get { return Path.Combine(DataFolder, "FunnelProgress.bin"); } }

		/// <summary>
		/// Starts the host and returns the funnel tracker from the app's injection binder.
		/// </summary>
		static FunnelProgressTracker StartApp()
		{
			Host.Host.Start();
			var context = (BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<AppRoot>().context;
			return context.injectionBinder.GetInstance<FunnelProgressTracker>();
		}

		[Fact]
		public void FunnelStepCompletedInOneRunIsLoadedInTheNext()
		{
			var tracker = StartApp();
			// Right after start, the file already records version 2 with the splash step
			// completed.
			var saved = new FunnelProgressSerializer().Deserialize(File.ReadAllBytes(FunnelFile));
			Assert.Equal(2, saved.FunnelVersion);
			Assert.Equal((int)CopernicusFunnelEventsVersionTwo.HeroesSplash, saved.LastCompletedFunnelEvent);
			tracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.HeroSelection);
			// Resets between the two runs; the progress file survives, as the second read shows.
			Reset();

			// The next run loads HeroSelection: the start's steps and an earlier step are done already.
			StartApp().CompleteEvent(CopernicusFunnelEventsVersionTwo.EnterPlantHq);
			saved = new FunnelProgressSerializer().Deserialize(File.ReadAllBytes(FunnelFile));
			Assert.Equal((int)CopernicusFunnelEventsVersionTwo.HeroSelection, saved.LastCompletedFunnelEvent);
		}

		[Fact]
		public void FunnelPersistenceRoundTrips()
		{
			var serializer = new FunnelProgressSerializer();
			// A negative time is kept as given, which shows the field holds signed values.
			var progress = new FunnelPersistence { FunnelVersion = 2, LastCompletedFunnelEvent = 2800, TimeSpentSoFarOnCurrentEvent = -5 };

			var read = serializer.Deserialize(serializer.Serialize(progress));

			Assert.Equal(2, read.FunnelVersion);
			Assert.Equal(2800, read.LastCompletedFunnelEvent);
			Assert.Equal(-5, read.TimeSpentSoFarOnCurrentEvent);
		}

		[Fact]
		public void UIBehaviorProgressRoundTrips()
		{
			var serializer = new UIBehaviorProgressSerializer();
			var progress = new UIBehaviorProgressPersistence { UIBehaviorEntrySource = 3, UIBehaviorType = 7, TimeSpentSoFarOnCurrentEvent = 42 };

			var read = serializer.Deserialize(serializer.Serialize(progress));

			Assert.Equal(3, read.UIBehaviorEntrySource);
			Assert.Equal(7, read.UIBehaviorType);
			Assert.Equal(42, read.TimeSpentSoFarOnCurrentEvent);
		}

		[Fact]
		public void ReadingIntoAnExistingRecordMergesItsMapsAndOverwritesScalars()
		{
			var bytes = Model.Serialize(new PlayerInventory
			{
				Cards = new Dictionary<int, int> { { 3, 1 } },
				Events = new Dictionary<string, EventProgress> { { "spring", new EventProgress { Points = 4, Done = 1 } } },
				GemsEarned = 9,
				InstallDate = long.MaxValue,
			});
			var cards = new Dictionary<int, int> { { 1, 2 } };
			var existing = new PlayerInventory { Cards = cards, GemsEarned = 1, BatchIdentifier = "kept" };

			// Reading into an existing record returns that same object. Maps merge into the
			// existing dictionary instance: key 1 is kept and key 3 is added. Scalars present in
			// the bytes overwrite, so GemsEarned goes from 1 to 9. A field absent from the bytes,
			// BatchIdentifier, is left as it was.
			var read = Model.Deserialize(bytes, existing);

			Assert.Same(existing, read);
			Assert.Same(cards, read.Cards);
			Assert.Equal(new[] { 1, 3 }, read.Cards.Keys.OrderBy(k => k));
			Assert.Equal(4, read.Events["spring"].Points);
			Assert.Equal(1, read.Events["spring"].Done);
			Assert.Equal(9, read.GemsEarned);
			// long.MaxValue checks that the largest 64-bit value survives intact.
			Assert.Equal(long.MaxValue, read.InstallDate);
			Assert.Equal("kept", read.BatchIdentifier);
		}

		[Fact]
		public void NestedMapsAndDatesRoundTrip()
		{
			var installed = new DateTime(2016, 4, 28, 10, 30, 0, DateTimeKind.Utc);
			var user = new User
			{
				LegacyProperty_Id = "u1",
				LegacyProperty_InstallDateTime = installed,
				TagCounters = new Dictionary<string, int> { { "wins", 3 } },
				NamedDates = new Dictionary<string, Dictionary<string, long>> { { "quests", new Dictionary<string, long> { { "a", 1L << 40 }, { "b", -1 } } } },
			};

			var read = Model.Deserialize(Model.Serialize(user), new User());

			Assert.Equal("u1", read.LegacyProperty_Id);
			Assert.Equal(installed, read.LegacyProperty_InstallDateTime);
			Assert.Equal(3, read.TagCounters["wins"]);
			// 1L << 40 checks a value beyond 32 bits, and -1 checks a negative value inside a
			// nested map.
			Assert.Equal(1L << 40, read.NamedDates["quests"]["a"]);
			Assert.Equal(-1, read.NamedDates["quests"]["b"]);
		}

		[Fact]
		public void AKeyTwiceInAMapThrows()
		{
			var once = Model.Serialize(new PlayerInventory { Heroes = new Dictionary<string, int> { { "hero", 1 } } });
			// Concatenated protobuf messages read as one message, so the "hero" map entry arrives
			// twice. The model throws rather than letting the later entry win, and ThrowsAny also
			// accepts types derived from ArgumentException.
			var twice = once.Concat(once).ToArray();

			Assert.ThrowsAny<ArgumentException>(() => Model.Deserialize(twice, new PlayerInventory()));
		}

		[Fact]
		public void AnUnknownFieldIsSkipped()
		{
			var bytes = new FunnelProgressSerializer().Serialize(new FunnelPersistence { FunnelVersion = 2, LastCompletedFunnelEvent = 100 });
			// Field 9 as a length-delimited string "new", then field 2 again: the later value wins.
			var extended = bytes.Concat(new byte[] { 0x4A, 3, (byte)'n', (byte)'e', (byte)'w', 0x10, 0xC8, 0x01 }).ToArray();

			var read = new FunnelProgressSerializer().Deserialize(extended);

			Assert.Equal(2, read.FunnelVersion);
			Assert.Equal(200, read.LastCompletedFunnelEvent);
		}

		[Fact]
		public void PhaseSubtypeIsWrittenUnderItsBaseAndReadBack()
		{
			var bytes = Model.Serialize(new RevealPhaseEndEffect());

			Assert.Equal(new byte[] { 0x0A, 0 }, bytes);
			// The bytes read back as the subtype itself.
			Assert.IsType<RevealPhaseEndEffect>(Model.Deserialize(bytes, new RevealPhaseEndEffect()));
		}

		[Fact]
		public void EffectsAreWrittenAndReadByTheirOwnType()
		{
			var effect = new GainSunEffect { Duration = EffectDuration.Temporary, Amount = 2, GroupId = "g", ActivationTime = BravoNor.Engine.Components.Data.ActivationTime.OnDestroyed };

			var read = Model.Deserialize(Model.Serialize(effect), new GainSunEffect());

			Assert.Equal(EffectDuration.Temporary, read.Duration);
			Assert.Equal(2, read.Amount);
			Assert.Equal("g", read.GroupId);
			Assert.Equal(BravoNor.Engine.Components.Data.ActivationTime.OnDestroyed, read.ActivationTime);
			// The model rejects ExtraAttackEffect with NotSupportedException rather than writing
			// it.
			Assert.Throws<NotSupportedException>(() => Model.Serialize(new ExtraAttackEffect()));
		}
	}
}
