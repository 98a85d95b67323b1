// Stand-in for the game engine's player loop. Not part of the engine's API: the host and the tests
// drive it (Tick, RunFrames, RunUntil, Reset). Each frame: queued main-thread work, pending Starts,
// Update, coroutines, the animators, LateUpdate, end-of-frame coroutines, then the queued Destroys.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> awake = new HashSet<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(float at, Action action)> timed = new List<(float, Action)>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly ConcurrentQueue<Action> mainThread = new ConcurrentQueue<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double lastTick;

		/// <summary>Seconds each frame adds to Time.time; 0 uses the real clock.</summary>
		public static float SimulatedDeltaTime { get; set; }

		internal static IEnumerable<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToArray(); } }
		internal static double RealTime { get { return clock.Elapsed.TotalSeconds; } }

		/// <summary>The root GameObjects of the scene.</summary>
		public static GameObject[] GetRoots() { return Roots.ToArray(); }

		static int generation;

		/// <summary>Creates the scene's root objects (the host sets it); a scene loaded anew is built by it again.</summary>
		public static Action BuildScene { get; set; }

		/// <summary>At the start of the next frame: the scene's objects are destroyed and the scene built again.</summary>
		internal static void LoadScene()
		{
			Post(() =>
			{
				DestroyRoots();
				BuildScene();
			});
		}

		static void DestroyRoots()
		{
			foreach (var r in roots.ToArray())
			{
				DestroyNow(r);
			}
		}

		/// <summary>Runs an action on the main thread at the start of the next frame (safe from any thread); dropped if the scene is reset first.</summary>
		public static void Post(Action action)
		{
			var posted = generation;
			mainThread.Enqueue(() =>
			{
				if (posted == generation)
				{
					action();
				}
			});
		}

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		internal static void After(float seconds, Action action) { timed.Add((Time.time + seconds, action)); }
		internal static void QueueDestroy(Object obj) { if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj); }
		internal static bool IsAwake(MonoBehaviour mb) { return awake.Contains(mb); }

		/// <summary>Clears the scene and all engine state (tests).</summary>
		public static void Reset()
		{
			DestroyRoots();
			roots.Clear();
			awake.Clear();
			pendingStart.Clear();
			started.Clear();
			coroutines.Clear();
			invokes.Clear();
			timed.Clear();
			destroyQueue.Clear();
			while (mainThread.TryDequeue(out _)) { }
			generation++;
			Input.Clear();
			Time.Reset();
			Application.quitRequested = false;
			lastTick = RealTime;
		}

		public static void RunFrames(int count)
		{
			for (var i = 0; i < count; i++)
			{
				Tick();
			}
		}

		/// <summary>Runs frames until the condition holds; false when maxFrames pass first.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames = 1000, int sleepMs = 0)
		{
			for (var i = 0; i < maxFrames; i++)
			{
				if (condition())
				{
					return true;
				}
				Tick();
				if (sleepMs > 0)
				{
					System.Threading.Thread.Sleep(sleepMs);
				}
			}
			return condition();
		}

		public static void Tick()
		{
			var now = RealTime;
			// The real-clock step is not capped, so a long stall gives one large frame. Unity
			// limits Time.deltaTime to Time.maximumDeltaTime, a third of a second by default.
			var dt = SimulatedDeltaTime > 0 ? SimulatedDeltaTime : (float)(now - lastTick);
			lastTick = now;
			Time.Advance(dt);
			Input.BeginFrame();

			while (mainThread.TryDequeue(out var action))
			{
				Guard(action);
			}
			foreach (var t in timed.Where(t => t.at <= Time.time).ToArray())
			{
				timed.Remove(t);
				Guard(t.action);
			}
			// No FixedUpdate pass runs in this loop, unlike Unity, which calls FixedUpdate in
			// Time.fixedDeltaTime steps before Update.
			RunPendingStarts();
			foreach (var mb in ActiveBehaviours())
			{
				if (started.Contains(mb))
				{
					CallMessage(mb, "Update", null);
				}
			}
			RunInvokes();
			StepCoroutines(false);
			Animator.Advance(Time.deltaTime);
			foreach (var mb in ActiveBehaviours())
			{
				if (started.Contains(mb))
				{
					CallMessage(mb, "LateUpdate", null);
				}
			}
			StepCoroutines(true);
			ProcessDestroys();
			Input.EndFrame();
		}

		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		static List<MonoBehaviour> ActiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var root in roots.ToArray())
			{
				foreach (var go in root.SelfAndDescendants())
				{
					if (go.activeInHierarchy)
					{
						list.AddRange(go.components.OfType<MonoBehaviour>().Where(m => m.enabled && !m.destroyed && awake.Contains(m)));
					}
				}
			}
			return list;
		}

		static void RunPendingStarts()
		{
			while (pendingStart.Count > 0)
			{
				var batch = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (var mb in batch)
				{
					if (!mb.destroyed && mb.isActiveAndEnabled && started.Add(mb))
					{
						CallMessage(mb, "Start", null);
					}
				}
			}
		}

		internal static void ScheduleStart(MonoBehaviour mb)
		{
			if (!started.Contains(mb) && !pendingStart.Contains(mb))
			{
				pendingStart.Add(mb);
			}
		}

		internal static void Awaken(Component c)
		{
			if (c is MonoBehaviour mb && awake.Add(mb))
			{
				CallMessage(mb, "Awake", null);
				if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				{
					CallMessage(mb, "OnEnable", null);
					ScheduleStart(mb);
				}
			}
		}

		static bool ActiveBelow(GameObject go, GameObject top)
		{
			for (var t = go.transform; t != null; t = t.parent)
			{
				if (!t.gameObject.activeSelf && t.gameObject != top)
				{
					return false;
				}
				if (t.gameObject == top)
				{
					return true;
				}
			}
			return true;
		}

		internal static void Activate(GameObject go)
		{
			foreach (var g in go.SelfAndDescendants().ToArray())
			{
				if (!g.activeInHierarchy)
				{
					continue;
				}
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!awake.Contains(mb))
					{
						Awaken(mb);
					}
					else if (mb.enabled)
					{
						CallMessage(mb, "OnEnable", null);
						ScheduleStart(mb);
					}
				}
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (var g in go.SelfAndDescendants().ToArray())
			{
				if (!ActiveBelow(g, go))
				{
					continue;
				}
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (awake.Contains(mb) && mb.enabled)
					{
						CallMessage(mb, "OnDisable", null);
					}
					coroutines.RemoveAll(c => c.owner == mb);
				}
			}
		}

		static void ProcessDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				var batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var obj in batch)
				{
					DestroyNow(obj);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				var active = go.activeInHierarchy;
				foreach (var g in go.SelfAndDescendants().Reverse().ToArray())
				{
					// The transform goes last: a component's OnDestroy may still walk up the tree.
					foreach (var c in g.components.Skip(1).Append(g.components[0]).ToArray())
					{
						DestroyComponent(c, active && g.activeInHierarchy);
					}
				}
				foreach (var g in go.SelfAndDescendants().ToArray())
				{
					g.destroyed = true;
				}
				if (go.transform.parent != null)
				{
					go.transform.parent.children.Remove(go.transform);
				}
				roots.Remove(go);
			}
			else if (obj is Transform t)
			{
				DestroyNow(t.gameObject);
			}
			else if (obj is Component c)
			{
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c.destroyed)
			{
				return;
			}
			if (c is MonoBehaviour mb)
			{
				if (awake.Contains(mb))
				{
					if (active && mb.enabled)
					{
						CallMessage(mb, "OnDisable", null);
					}
					CallMessage(mb, "OnDestroy", null);
				}
				awake.Remove(mb);
				started.Remove(mb);
				pendingStart.Remove(mb);
				coroutines.RemoveAll(co => co.owner == mb);
				invokes.RemoveAll(i => i.owner == mb);
			}
			c.destroyed = true;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			lock (methods)
			{
				if (!methods.TryGetValue((type, name), out var m))
				{
					for (var t = type; t != null && m == null; t = t.BaseType)
					{
						m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
							.Where(x => x.Name == name && x.GetParameters().Length <= 1)
							.OrderBy(x => x.GetParameters().Length)
							.FirstOrDefault();
					}
					methods[(type, name)] = m;
				}
				return m;
			}
		}

		internal static void CallMessage(object target, string name, object arg)
		{
			var m = Method(target.GetType(), name);
			if (m == null)
			{
				return;
			}
			try
			{
				var result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine && target is MonoBehaviour mb && name == "Start")
				{
					StartCoroutine(mb, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
		}

		/// <summary>Sends OnApplicationPause / OnApplicationQuit and the like to every active behaviour.</summary>
		public static void Broadcast(string message, object arg = null)
		{
			foreach (var mb in ActiveBehaviours())
			{
				CallMessage(mb, message, arg);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
			{
				return null;
			}
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, root = routine };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutine(MonoBehaviour owner, object routine)
		{
			foreach (var co in coroutines.Where(c => c.owner == owner && (c == routine || c.root == routine || (routine is string s && c.root.GetType().Name.Contains("<" + s + ">")))).ToArray())
			{
				co.done = true;
				coroutines.Remove(co);
			}
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (var co in coroutines.Where(c => c.owner == owner).ToArray())
			{
				co.done = true;
				coroutines.Remove(co);
			}
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done || co.endOfFrame != endOfFrame || (!endOfFrame && co.startedFrame == Time.frameCount))
				{
					continue;
				}
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(co);
					continue;
				}
				if (co.Ready())
				{
					Step(co);
				}
			}
		}

		static void Step(Coroutine co)
		{
			co.waitingFor = null;
			co.resumeAt = -1;
			co.endOfFrame = false;
			co.startedFrame = Time.frameCount;
			while (co.stack.Count > 0)
			{
				var top = co.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.stack.Clear();
					break;
				}
				if (!moved)
				{
					co.stack.Pop();
					continue;
				}
				var current = top.Current;
				if (current == null)
				{
					return;
				}
				if (current is WaitForSeconds w)
				{
					co.resumeAt = Time.time + w.seconds;
					return;
				}
				if (current is WaitForSecondsRealtime wr)
				{
					// Real-time waits count scaled Time.time here, so Time.timeScale stretches
					// them and a simulated step advances them. Unity waits unscaled wall-clock
					// seconds.
					co.resumeAt = Time.time + wr.waitTime;
					return;
				}
				if (current is WaitForEndOfFrame)
				{
					co.endOfFrame = true;
					return;
				}
				if (current is Coroutine other)
				{
					if (!other.done)
					{
						co.waitingFor = () => other.done;
						return;
					}
					continue;
				}
				if (current is CustomYieldInstruction custom)
				{
					if (custom.keepWaiting)
					{
						co.waitingFor = () => !custom.keepWaiting;
						return;
					}
					continue;
				}
				if (current is AsyncOperation op)
				{
					if (!op.isDone)
					{
						co.waitingFor = () => op.isDone;
						return;
					}
					continue;
				}
				if (current is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				// Any other value, WaitForFixedUpdate included, resumes on the next frame's
				// coroutine pass, since no fixed step runs. Unity resumes WaitForFixedUpdate after
				// FixedUpdate.
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add((owner, method, Time.time + time, repeat));
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Any(i => i.owner == owner && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (var inv in invokes.ToArray())
			{
				if (inv.at > Time.time || !invokes.Contains(inv))
				{
					continue;
				}
				invokes.Remove(inv);
				if (inv.owner.destroyed)
				{
					continue;
				}
				if (inv.repeat > 0)
				{
					invokes.Add((inv.owner, inv.method, inv.at + inv.repeat, inv.repeat));
				}
				CallMessage(inv.owner, inv.method, null);
			}
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal bool endOfFrame;
		internal float resumeAt = -1;
		internal int startedFrame;
		internal Func<bool> waitingFor;

		internal Coroutine() { }

		internal bool Ready()
		{
			if (waitingFor != null)
			{
				return waitingFor();
			}
			return resumeAt < 0 || Time.time >= resumeAt;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly double until;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; until = EngineLoop.RealTime + time; }
		public override bool keepWaiting { get { return EngineLoop.RealTime < until; } }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		public virtual bool isDone { get; internal set; }
		/// <summary>
		/// Progress is only ever 0 or 1 here, unlike Unity, which reports fractional progress while
		/// an operation runs.
		/// </summary>
		public virtual float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed;
		internal void Complete() { isDone = true; completed?.Invoke(this); }
	}
}
