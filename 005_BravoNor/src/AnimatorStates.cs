using UnityEngine;

/// <summary>
/// The animator states the code waits on, as hashes.
/// </summary>
public static class AnimatorStates
{
	public static class ExitState
	{
		public static readonly int Id = Animator.StringToHash("ExitState");
	}

	public static class PackRewardIdleState
	{
		public static readonly int Id = Animator.StringToHash("PackRewardIdleState");
	}
}
