using UnityEngine;

/// <summary>
/// The animator parameters the code sets, as hashes.
/// </summary>
public static class AnimatorParameters
{
	public static class OpenTrigger
	{
		public static readonly int Id = Animator.StringToHash("OpenTrigger");
	}
}
