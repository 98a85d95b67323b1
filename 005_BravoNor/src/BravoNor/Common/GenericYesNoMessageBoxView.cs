using BravoNor.UI;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The yes/no box: its localized message and its two buttons.
	/// </summary>
	public class GenericYesNoMessageBoxView : MonoBehaviour
	{
		public LocalizedTextSetter MessageText;

		public HeroesButton YesButton;

		public HeroesButton NoButton;
	}
}
