using System;

namespace BravoNor.Common
{
	/// <summary>
	/// A message box's text, its one button's text and what the button does; the box darkens the
	/// screen behind it when ShowBackground is set.
	/// </summary>
	public class GenericMessageBoxParameters
	{
		public string MessageText;

		public string ButtonText;

		public Action OnButtonTapped;

		public bool ShowBackground = true;
	}
}
