using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;
using BravoNor.Application;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
	/// <summary>
	/// Does the engine's part: creates the scene's root objects with their components, runs the frame
	/// loop and carries out the input lines a person types (tree, click PATH, type PATH TEXT, key
	/// escape, quit).
	/// </summary>
	public static class Host
	{
		static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

		/// <summary>
		/// Starts the bundle server stand-in, then creates the scene (and again when it is loaded
		/// anew): the app's root, whose AppRoot starts the app context as it wakes (the app's start
		/// sequence creates the social layer), with the back button handler and the debug menu, and
		/// the scene's main camera.
		/// </summary>
		public static void Start()
		{
			BundleServer.FileServer.Start();
			EngineLoop.BuildScene = BuildScene;
			BuildScene();
		}

		static void BuildScene()
		{
			new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
			var app = new GameObject("ApplicationRoot");
			app.AddComponent<AppRoot>();
			app.AddComponent<BravoNor.Common.ShitThatDoesntBelongInUnityScreenLoader>();
			app.AddComponent<BravoNor.Cheats.Automation.DebugMenuComponent>();
		}

		public static int Main(string[] args)
		{
			Start();
			var reader = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					lines.Enqueue(line);
				}
			}) { IsBackground = true };
			reader.Start();

			while (!Application.quitRequested)
			{
				var frameStart = DateTime.UtcNow;
				while (lines.TryDequeue(out var line))
				{
					Handle(line);
				}
				EngineLoop.Tick();
				var wait = 1000 / Math.Max(1, Application.targetFrameRate) - (int)(DateTime.UtcNow - frameStart).TotalMilliseconds;
				if (wait > 0)
				{
					Thread.Sleep(wait);
				}
			}
			return 0;
		}

		/// <summary>Carries out one input line.</summary>
		public static void Handle(string line)
		{
			var parts = line.Trim().Split(new[] { ' ' }, 2);
			switch (parts[0])
			{
				case "":
					break;
				case "tree":
					Console.Write(Tree());
					break;
				case "click":
					var target = parts.Length > 1 ? GameObject.Find(parts[1]) : null;
					Console.WriteLine(target != null && EventSystem.Click(target) ? "clicked " + parts[1] : "nothing to click at " + (parts.Length > 1 ? parts[1] : ""));
					break;
				case "type":
					var words = parts.Length > 1 ? parts[1].Split(new[] { ' ' }, 2) : new string[0];
					var field = words.Length == 2 ? GameObject.Find(words[0])?.GetComponent<UnityEngine.UI.InputField>() : null;
					if (field != null)
					{
						field.Type(words[1]);
						Console.WriteLine("typed into " + words[0]);
					}
					else
					{
						Console.WriteLine("no input field at " + (words.Length > 0 ? words[0] : ""));
					}
					break;
				case "key":
					if (parts.Length > 1 && Enum.TryParse(parts[1], true, out KeyCode key))
					{
						Input.PressKey(key);
					}
					else
					{
						Console.WriteLine("unknown key");
					}
					break;
				case "quit":
					Application.Quit();
					break;
				default:
					Console.WriteLine("commands: tree | click PATH | type PATH TEXT | key NAME | quit");
					break;
			}
		}

		/// <summary>The active objects, one a line, each with its components and any text it shows.</summary>
		public static string Tree()
		{
			var text = new StringBuilder();
			foreach (var root in EngineLoop.GetRoots())
			{
				Print(root.transform, 0, text);
			}
			return text.ToString();
		}

		static void Print(Transform t, int depth, StringBuilder text)
		{
			var go = t.gameObject;
			if (!go.activeInHierarchy)
			{
				return;
			}
			var components = go.GetComponents<Component>().Where(c => !(c is Transform)).ToArray();
			text.Append(new string(' ', depth * 2)).Append(go.name);
			if (components.Length > 0)
			{
				text.Append(" [").Append(string.Join(", ", components.Select(c => c.GetType().Name))).Append(']');
			}
			foreach (var c in components)
			{
				var shown = c.GetType().GetProperty("text", typeof(string))?.GetValue(c) as string;
				if (!string.IsNullOrEmpty(shown))
				{
					text.Append(" \"").Append(shown.Replace("\n", "\\n")).Append('"');
				}
			}
			text.AppendLine();
			foreach (Transform child in t)
			{
				Print(child, depth + 1, text);
			}
		}
	}
}
