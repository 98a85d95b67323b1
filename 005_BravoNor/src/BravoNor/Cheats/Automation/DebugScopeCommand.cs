using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// Answers the request for debug entries with the entries its scope's builder makes.
	/// </summary>
	public abstract class DebugScopeCommand<TBuilder> : HeroesCommand where TBuilder : DebugEntrySetBuilder
	{
		[Inject]
		public TBuilder Builder { private get; set; }

		[Inject]
		public AddDebugEntriesSignal AddDebugEntriesSignal { private get; set; }

		public override void Execute()
		{
			AddDebugEntriesSignal.Dispatch(Builder.Build());
		}
	}
}
