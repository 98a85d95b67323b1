using BravoNor.Engine;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Takes over a play when the game cannot go on normally.
	/// </summary>
	public interface HorribleFailureService : Service
	{
	}
}
