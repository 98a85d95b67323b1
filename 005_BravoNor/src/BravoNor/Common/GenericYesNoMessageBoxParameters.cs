using System;

namespace BravoNor.Common
{
	/// <summary>
	/// A yes/no box: the screen name it is shown under, the localization key of its message and
	/// what Yes does; No only closes it.
	/// </summary>
	public class GenericYesNoMessageBoxParameters
	{
		public string MessageBoxName;

		public string MessageText;

		public Action OnYesButtonTapped;
	}
}
