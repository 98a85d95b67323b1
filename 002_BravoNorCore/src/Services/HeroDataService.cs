using System.Collections.Generic;
using BravoNor.Core.Data;

namespace BravoNor.Core.Services
{
	public interface HeroDataService
	{
		/// <summary>
		/// Throws MissingHeroDataException for an id with no hero.
		/// </summary>
		HeroConfig GetHero(string heroId);

		List<string> GetAllHeroIds();
	}
}
