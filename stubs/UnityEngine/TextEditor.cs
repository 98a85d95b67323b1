// Stand-in for the engine's TextEditor as used to copy text: Copy puts the selection in the
// system copy buffer (GUIUtility.systemCopyBuffer, kept in memory).
namespace UnityEngine
{
	public class TextEditor
	{
		int selectionStart;
		int selectionEnd;

		public string text { get; set; } = "";

		public void SelectAll()
		{
			selectionStart = 0;
			selectionEnd = text.Length;
		}

		public void Copy() { GUIUtility.systemCopyBuffer = text.Substring(selectionStart, selectionEnd - selectionStart); }
	}

	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}
}
