// Stand-in for the game engine's Animator. There are no animation clips here: the animator keeps
// the state last played and the parameters set, and knows no states of a controller, so code that
// waits for a state finds none and goes on at once. A prefab may give an animator a controller in
// States (each state's name, tag, length, the state it goes on to at its end, the triggers that
// leave it, the animation events it sends and the children its clip shows and hides); such an
// animator runs it each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int shortNameHash { get; internal set; }
		public int tagHash { get; internal set; }
		public int fullPathHash { get { return shortNameHash; } }
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return Animator.StringToHash(name) == shortNameHash; }
	}

	/// <summary>A state of the stand-in's controller (see the file's comment).</summary>
	[Serializable]
	public class AnimatorControllerState
	{
		public string Name;
		public string Tag;
		public float Length;
		public string Next;
		public List<AnimatorControllerTransition> Transitions = new List<AnimatorControllerTransition>();
		public List<AnimationEvent> Events = new List<AnimationEvent>();
		/// <summary>Paths, from the animator's object, of the children set active and inactive on entering.</summary>
		public List<string> Show = new List<string>();
		public List<string> Hide = new List<string>();
	}

	/// <summary>Leaves a state for To when Trigger is set.</summary>
	[Serializable]
	public class AnimatorControllerTransition
	{
		public string Trigger;
		public string To;
	}

	public class AnimatorControllerParameter
	{
		public string name;
		public int nameHash { get { return Animator.StringToHash(name); } }
	}

	/// <summary>Calls functionName on the animator's object when its state reaches time.</summary>
	[Serializable]
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class Animator : Behaviour
	{
		static readonly List<Animator> running = new List<Animator>();

		readonly Dictionary<int, object> values = new Dictionary<int, object>();
		readonly HashSet<int> triggers = new HashSet<int>();
		int state;
		AnimatorControllerState current;
		float stateTime;

		public List<AnimatorControllerState> States = new List<AnimatorControllerState>();

		public Animator()
		{
			running.Add(this);
		}

		public static int StringToHash(string name) { return (name ?? "").GetHashCode(); }

		public bool HasState(int layerIndex, int stateID) { return States.Exists(s => StringToHash(s.Name) == stateID); }
		public void Play(string stateName) { Play(StringToHash(stateName)); }
		public void Play(string stateName, int layer) { Play(StringToHash(stateName)); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName)); }
		public void Play(int stateNameHash)
		{
			state = stateNameHash;
			var played = States.Find(s => StringToHash(s.Name) == stateNameHash);
			if (played != null)
			{
				Enter(played);
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (current == null)
			{
				return new AnimatorStateInfo { shortNameHash = state, normalizedTime = 1f };
			}
			return new AnimatorStateInfo { shortNameHash = StringToHash(current.Name), tagHash = StringToHash(current.Tag), normalizedTime = current.Length > 0 ? stateTime / current.Length : 1f };
		}

		void Enter(AnimatorControllerState next)
		{
			current = next;
			state = StringToHash(next.Name);
			stateTime = 0;
			next.Show.ForEach(path => transform.Find(path).gameObject.SetActive(true));
			next.Hide.ForEach(path => transform.Find(path).gameObject.SetActive(false));
		}

		/// <summary>Runs the controllers of the animators in the scene by a frame's time (the player loop calls it).</summary>
		internal static void Advance(float deltaTime)
		{
			running.RemoveAll(a => a == null);
			foreach (var animator in running.ToArray())
			{
				if (animator.States.Count > 0 && animator.enabled && animator.gameObject.activeInHierarchy)
				{
					animator.Step(deltaTime * animator.speed);
				}
			}
		}

		/// <summary>Runs the controller by the time given at once (0 applies the triggers set).</summary>
		public void Update(float deltaTime)
		{
			if (States.Count > 0)
			{
				Step(deltaTime * speed);
			}
		}

		/// <summary>The controller's parameters: the triggers its transitions leave states on.</summary>
		public AnimatorControllerParameter[] parameters
		{
			get
			{
				var names = new List<string>();
				States.ForEach(s => s.Transitions.ForEach(t => { if (!names.Contains(t.Trigger)) names.Add(t.Trigger); }));
				return names.ConvertAll(n => new AnimatorControllerParameter { name = n }).ToArray();
			}
		}

		void Step(float deltaTime)
		{
			if (current == null)
			{
				Enter(States[0]);
			}
			var before = stateTime;
			stateTime += deltaTime;
			var left = current;
			foreach (var e in left.Events)
			{
				if (e.time > before && e.time <= stateTime || e.time == 0 && before == 0)
				{
					gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
				}
			}
			if (current != left)
			{
				return;
			}
			foreach (var t in left.Transitions)
			{
				if (triggers.Remove(StringToHash(t.Trigger)))
				{
					Enter(States.Find(s => s.Name == t.To));
					return;
				}
			}
			if (!string.IsNullOrEmpty(left.Next) && stateTime >= left.Length)
			{
				Enter(States.Find(s => s.Name == left.Next));
			}
		}

		public void SetTrigger(int id) { triggers.Add(id); }
		public void SetTrigger(string name) { triggers.Add(StringToHash(name)); }
		public void ResetTrigger(string name) { triggers.Remove(StringToHash(name)); }
		public bool IsTriggerSet(string name) { return triggers.Contains(StringToHash(name)); }
		public void SetBool(string name, bool value) { values[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { values[id] = value; }
		public bool GetBool(string name) { return values.TryGetValue(StringToHash(name), out var v) && (bool)v; }
		public void SetFloat(string name, float value) { values[StringToHash(name)] = value; }
		public float GetFloat(string name) { return values.TryGetValue(StringToHash(name), out var v) ? (float)v : 0f; }
		public void SetInteger(string name, int value) { values[StringToHash(name)] = value; }
		public int GetInteger(string name) { return values.TryGetValue(StringToHash(name), out var v) ? (int)v : 0; }
		public float speed { get; set; } = 1f;
	}

	/// <summary>Layers as bits; value is the mask.</summary>
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}
}

namespace UnityEngine.Assertions
{
	public class AssertionException : System.Exception
	{
		public AssertionException(string message) : base(message) { }
	}

	public static class Assert
	{
		public static void IsTrue(bool condition) { IsTrue(condition, null); }
		public static void IsTrue(bool condition, string message) { if (!condition) throw new AssertionException(message ?? "Value was False"); }
		public static void IsFalse(bool condition) { IsTrue(!condition, "Value was True"); }
		public static void IsFalse(bool condition, string message) { IsTrue(!condition, message); }
		public static void IsNotNull(object value) { IsNotNull(value, null); }
		public static void IsNotNull(object value, string message) { IsTrue(value != null && !(value is Object o && o == null), message ?? "Value was Null"); }
		public static void IsNull(object value) { IsTrue(value == null || (value is Object o && o == null), "Value was not Null"); }
		public static void AreEqual<T>(T expected, T actual) { IsTrue(Equals(expected, actual), "Values are not equal: " + expected + " != " + actual); }
	}
}
