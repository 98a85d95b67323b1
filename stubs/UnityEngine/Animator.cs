// Stand-in for the engine's Animator, with the members the social framework's views use. A view's
// animator here has no controller asset, so it has no states: a state played ends at once, and the
// parameters it is given are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial struct AnimatorStateInfo
	{
		public int shortNameHash { get; internal set; }
		public float normalizedTime { get; internal set; }
	}

	public partial class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		int current;

		public static int StringToHash(string name) { return name == null ? 0 : name.GetHashCode(); }

		/// <summary>False: without a controller there are no states.</summary>
		public bool HasState(int layerIndex, int stateID) { return false; }

		public void Play(string stateName) { current = StringToHash(stateName); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { shortNameHash = current, normalizedTime = 1f }; }

		public void SetBool(string name, bool value) { bools[name] = value; }

	}
}
