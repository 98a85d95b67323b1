/*
 * Supplies the configured hero id, faction, deck id and deck name.
 */
using BravoNor.Engine;
using BravoNor.HeadQuarters;

namespace BravoNor.HeadQuarters
{
	public interface ConfigDataProvider
    {
		string GetHeroId();

		FactionType GetFaction();

		string GetDeckId();

        string GetDeckName();
	}
}
