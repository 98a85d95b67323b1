using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// An animator parameter, state or tag by name; Id is the name's hash the animator uses.
	/// </summary>
	public class AnimationParameter
	{
		public string Name;

		public int Id
		{
			get { return Animator.StringToHash(Name); }
		}
	}
}
