// Stand-in for the game engine's Animator. There are no animation clips here: the animator keeps
// the state last played and the parameters set, and knows no states of a controller, so code that
// waits for a state finds none and goes on at once.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int shortNameHash { get; internal set; }
		public int fullPathHash { get { return shortNameHash; } }
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return Animator.StringToHash(name) == shortNameHash; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		readonly HashSet<int> triggers = new HashSet<int>();
		int state;

		public static int StringToHash(string name) { return (name ?? "").GetHashCode(); }

		public bool HasState(int layerIndex, int stateID) { return false; }
		public void Play(string stateName) { Play(StringToHash(stateName)); }
		public void Play(string stateName, int layer) { Play(StringToHash(stateName)); }
		public void Play(int stateNameHash) { state = stateNameHash; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { shortNameHash = state, normalizedTime = 1f }; }

		public void SetTrigger(string name) { triggers.Add(StringToHash(name)); }
		public void ResetTrigger(string name) { triggers.Remove(StringToHash(name)); }
		public bool IsTriggerSet(string name) { return triggers.Contains(StringToHash(name)); }
		public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(StringToHash(name), out var v) && (bool)v; }
		public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(StringToHash(name), out var v) ? (float)v : 0f; }
		public void SetInteger(string name, int value) { parameters[StringToHash(name)] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(StringToHash(name), out var v) ? (int)v : 0; }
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
