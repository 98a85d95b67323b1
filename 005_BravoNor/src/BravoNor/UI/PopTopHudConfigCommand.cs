/*
 * Command that pops the top entry off the shared TopHudConfigStack when executed.
 */
using BravoNor.Application;

namespace BravoNor.UI
{
	public class PopTopHudConfigCommand : HeroesCommand
	{
		[Inject]
		public TopHudConfigStack TopHudConfigStack { private get; set; }

		public override void Execute()
		{
			TopHudConfigStack.Pop();
		}
	}
}
