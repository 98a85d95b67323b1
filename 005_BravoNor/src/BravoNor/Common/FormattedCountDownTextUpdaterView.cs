using System;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// A countdown text: the time it counts down to (UTC), unset while there is none.
	/// </summary>
	public class FormattedCountDownTextUpdaterView : MonoBehaviour
	{
		public DateTime? EndOfCountDown;
	}
}
