using UnityEngine;

/// <summary>
/// The animator state tags the code waits on, as hashes.
/// </summary>
public static class AnimatorTags
{
	public static class Complete
	{
		public static readonly int Id = Animator.StringToHash("Complete");
	}
}
