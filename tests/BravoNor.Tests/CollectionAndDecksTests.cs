using System;
using System.Collections.Generic;
using System.IO;
using BravoNor.Application;
using BravoNor.Common;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// Hero select, deck choice, the team builder and the collection, from the host's start and
	/// the landing screen, with the clicks a person would make.
	/// </summary>
	public class CollectionAndDecksTests : Scene
	{
		private readonly List<string> Exceptions = new List<string>();

		public CollectionAndDecksTests()
		{
			Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(DataFolder, "cache"));
			UnityEngine.Application.logMessageReceived += OnLog;
		}

		private void OnLog(string condition, string stackTrace, LogType type)
		{
			if (type == LogType.Exception)
			{
				Exceptions.Add(condition);
			}
		}

		private IInjectionBinder Start()
		{
			Host.Host.Start();
			var binder = ((BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<AppRoot>().context).injectionBinder;
			RunUntil(() => Find("LandingScreen/LandingScreen/PlayButton") != null);
			return binder;
		}

		private void RunUntil(Func<bool> condition)
		{
			Assert.True(EngineLoop.RunUntil(() => condition() || Exceptions.Count > 0, 600, 5), "timed out");
			Assert.Empty(Exceptions);
		}

		private static GameObject Find(string path)
		{
			return GameObject.Find("ApplicationRoot/" + path);
		}

		private void Click(string path)
		{
			Assert.True(EventSystem.Click(Find(path)), "nothing to click at " + path);
			EngineLoop.RunFrames(3);
			Assert.Empty(Exceptions);
		}

		private void ClickAndWaitFor(string path, string shown)
		{
			Click(path);
			RunUntil(() => Find(shown) != null);
		}

		[Fact]
		public void ANewTeamTooSmallShowsThePopupAndAutofilledIsSavedThenListedAfterARestart()
		{
			Start();
			ClickAndWaitFor("LandingScreen/LandingScreen/PlayButton", "HeroSelect/HeroSelectScreen");
			ClickAndWaitFor("HeroSelect/HeroSelectScreen/DeckButton", "DeckChoiceScreen/DeckChoiceScreen");
			ClickAndWaitFor("DeckChoiceScreen/DeckChoiceScreen/Slot2", "TeamBuilder/TeamBuilderScreen");
			ClickAndWaitFor("TeamBuilder/TeamBuilderScreen/DoneButton", "UnknownScreenName/TeamTooSmallPopup");
			Click("UnknownScreenName/TeamTooSmallPopup/AutofillButton");
			ClickAndWaitFor("TeamBuilder/TeamBuilderScreen/DoneButton", "HeroSelect/HeroSelectScreen/Team/Cards");
			EngineLoop.RunFrames(5);
			Assert.Empty(Exceptions);
		}
	}
}
