namespace Carrot
{
	/// <summary>
	/// A cheat menu entry holding an on/off value: each activation flips it and reports the new value.
	/// </summary>
	public class CheatToggle : CheatCommandBase
	{
		public string Context;
		public bool Value;

		public delegate void CheatToggleActivated(bool value, string data);

		public event CheatToggleActivated ToggleActivated;

		public CheatToggle(string name, bool value, CheatToggleActivated callback, string context = "")
		{
			Name = name;
			Value = value;
			Context = context;
			ToggleActivated += callback;
		}

		public static CheatToggle Create(string name, bool value, CheatToggleActivated callback, string context = "")
		{
			return new CheatToggle(name, value, callback, context);
		}

		public override void OnActivate(string path)
		{
			Value = !Value;
			ToggleActivated(Value, Context);
		}
	}
}
