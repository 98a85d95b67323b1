/*
 * Declares the craft transaction and game type enums that the quest event configs use as fields.
 */
using BravoNor.Core.AI;
using BravoNor.Core.Annotations;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Data
{


	public enum CraftTransactionType
	{
		Buy,
		Sell
	}

	public enum GameType
	{
		Any,
		PvE,
		PvP
	}





}
