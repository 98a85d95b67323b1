using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
	/// <summary>
	/// Makes HTTP clients: through the engine's web requests (answers delivered by the routine
	/// runner), or without the engine on System.Net.Http (answers routed to the main thread).
	/// </summary>
	public class UnityHttpFactory : HttpFactory
	{
		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		[Inject]
		public IActionRouter ActionRouter { private get; set; }

		public IHttp Create()
		{
			return new UnityHttp(RoutineRunner);
		}

		public IHttp CreateWithoutUsingUnity()
		{
			return new SystemNetHttp(ActionRouter);
		}
	}
}
