using System.Text;

namespace BravoNor.Audio
{
	/// <summary>
	/// Makes a sound event name the audio engine accepts: letters, digits and '_' only, the rest
	/// become '_'.
	/// </summary>
	public static class AudioEventNameSanitizer
	{
		public static string Sanitize(string eventName)
		{
			StringBuilder name = new StringBuilder(eventName.Length);
			foreach (char c in eventName)
			{
				name.Append(char.IsLetterOrDigit(c) && c < 128 ? c : '_');
			}
			return name.ToString();
		}
	}
}
