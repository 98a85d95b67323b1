/*
 * Supplies Unity's persistentDataPath as HeroesGatsClient's persistent data location.
 */
using UnityEngine;

namespace BravoNor.Common
{
	public class UnityHeroesGatsClient : HeroesGatsClient
	{
		public override string GetPersistentDataPath()
		{
			return UnityEngine.Application.persistentDataPath;
		}
	}
}
