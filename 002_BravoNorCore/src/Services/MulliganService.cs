using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Sends a card back in the mulligan.
	/// </summary>
	public abstract class MulliganService : BaseService
	{
		public abstract void Mulligan(MulliganData data);
	}
}
