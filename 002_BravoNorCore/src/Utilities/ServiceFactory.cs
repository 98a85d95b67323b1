using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// The service that carries out plays of a type.
	/// </summary>
	public interface ServiceFactory
	{
		Service GetService(PlayType type);
	}
}
