using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
	/// <summary>
	/// Makes HTTP clients whose answers are delivered on the main thread by the routine runner.
	/// </summary>
	public class UnityHttpFactory : HttpFactory
	{
		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		public IHttp Create()
		{
			return new UnityHttp(RoutineRunner);
		}

		public IHttp CreateWithoutUsingUnity()
		{
			return new UnityHttp(RoutineRunner);
		}
	}
}
