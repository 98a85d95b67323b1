using System;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Makes a hero's model from its prefab, Prefabs/Heroes/ and the hero's asset id.
	/// </summary>
	public class HeroViewFromGuidFactory
	{
		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		public ResourceLoadRequest CreateHeroAsync(string assetId, Action<HeroView> onCreated)
		{
			ResourceLoadRequest request = new ResourceLoadRequest();
			ResourceLoader.LoadResourceAsync<GameObject>("Prefabs/Heroes/" + assetId, prefab =>
			{
				if (!request.IsCancelled)
				{
					GameObject hero = UnityEngine.Object.Instantiate(prefab);
					hero.name = prefab.name;
					onCreated(hero.GetComponent<HeroViewComponent>());
				}
			});
			return request;
		}
	}
}
