/*
 * Command that pushes the injected TopHudConfig onto the shared TopHudConfigStack;
 * PopTopHudConfigCommand removes the top entry.
 */
using BravoNor.Application;

namespace BravoNor.UI
{
	public class PushTopHudConfigCommand : HeroesCommand
	{
		[Inject]
		public TopHudConfig Config { private get; set; }

		[Inject]
		public TopHudConfigStack TopHudConfigStack { private get; set; }

		public override void Execute()
		{
			TopHudConfigStack.Push(Config);
		}
	}
}
