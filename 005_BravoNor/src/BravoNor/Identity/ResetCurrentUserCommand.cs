/*
 * Calls Clear on the injected user service each time the command executes.
 */
using BravoNor.Application;

namespace BravoNor.Identity
{
	public class ResetCurrentUserCommand : HeroesCommand
	{
		[Inject]
		public UserService UserService { private get; set; }

		public override void Execute()
		{
			UserService.Clear();
		}
	}
}
