/*
 * Leaf cheat command that carries a name, an optional owner tag and a context string. When
 * activated, it invokes its CommandActivated handlers with the context rather than the menu path.
 */
namespace Carrot
{
	public class CheatCommand : CheatCommandBase
	{
		public string Context;
		public delegate void CheatCommandActivated(string data);

		public event CheatCommandActivated CommandActivated;

		/// <summary>
		/// Without an owner tag, OwnerTag stays unset until CheatCommandGroup.Add(command) fills it
		/// from the group. The ID has already been assigned by the base constructor.
		/// </summary>
		public CheatCommand(string name, CheatCommandActivated callback, string context = "")
		{
			Name = name;
			Context = context;
			CommandActivated += callback;
		}

		public CheatCommand(string ownerTag, string name, CheatCommandActivated callback, string context = "")
		{
			OwnerTag = ownerTag;
			Name = name;
			Context = context;
			CommandActivated += callback;
		}

		public static CheatCommand Create(string name, CheatCommandActivated callback, string context = "")
		{
			return new CheatCommand(name, callback, context);
		}

		public static CheatCommand Create(string ownerTag, string name, CheatCommandActivated callback, string context = "")
		{
			return new CheatCommand(ownerTag, name, callback, context);
		}

		public override void OnActivate(string path)
		{
			CommandActivated(Context);
		}
	}
}
