/*
 * Produces a list of strings from hero list data.
 */
using System.Collections.Generic;
namespace BravoNor.Game
{
    public interface HeroListDataConverter
	{
		List<string> ToHeroList();
	}
}
