using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Loads a hero's pictures by hero id.
	/// </summary>
	public static class HeroResourceLoader
	{
		public static Sprite LoadSmallIconSpriteForHero(ResourceLoader resourceLoader, string heroId)
		{
			return resourceLoader.LoadResource<Sprite>("Heroes/Icons/Small/" + heroId);
		}
	}
}
