/*
 * Builds card avatar views from prefabs under Prefabs/Cards, named by each card's PrefabName. The
 * synchronous path falls back to a generic template when the named prefab yields null. The async
 * path has no fallback and hands the instance to the caller's callback.
 */
using System;
using BravoNor.Core.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	public class LocalResourceCardAvatarViewCreator : CardAvatarViewCreatorInterface
	{
		[Inject]
		public ResourceInstantiator ResourceInstantiator
		{
			private get;
			set;
		}

		[Inject]
		public CardDataProvider CardDataProvider
		{
			private get;
			set;
		}
		
		public CardAvatarView CreateAvatar(int cardGuid, CardDataProvider cardDataProvider)
		{
			// The prefab name comes from the injected CardDataProvider, while the fallback below
			// reads the card through the cardDataProvider parameter.
			string hardcodedPath = "Prefabs/Cards/" + CardDataProvider.GetCardData(cardGuid).PrefabName;
			CardAvatarView cardAvatarView = ResourceInstantiator.InstantiatePrefab<CardAvatarView, CardAvatarViewComponent>( hardcodedPath);
			if (cardAvatarView != null) {
				return cardAvatarView;
			}
			
			CardData cardData = cardDataProvider.GetCardData(cardGuid);
			// Fighter cards get the fighter template, and every other card gets the
			// one-time-effect template.
			string fallBackPath = cardData.IsFighter ? "Prefabs/Cards/Template_Fighter" : "Prefabs/Cards/Template_OneTimeEffect";
			return ResourceInstantiator.InstantiatePrefab<CardAvatarView, CardAvatarViewComponent>(fallBackPath);
		}
		
		public ResourceLoadRequest CreateAvatarAsync(int cardGuid, Action<CardAvatarView> onPrefabInstantiated, GameObject rootView = null)
		{
			string path = "Prefabs/Cards/" + CardDataProvider.GetCardData(cardGuid).PrefabName;

			return ResourceInstantiator.InstantiatePrefabAsync<CardAvatarView, CardAvatarViewComponent>(path, onPrefabInstantiated, rootView);
		}
	}
}
