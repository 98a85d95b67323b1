/*
 * Builds card avatar views by card GUID, either at once with a data provider or asynchronously
 * with a callback.
 */
using System;
using UnityEngine;
using BravoNor.Core.Utilities;
namespace BravoNor.Game
{
	public interface CardAvatarViewCreatorInterface
	{
		CardAvatarView CreateAvatar(int cardGuid, CardDataProvider cardDataMapper);

		ResourceLoadRequest CreateAvatarAsync(int cardGuid, Action<CardAvatarView> onPrefabInstantiated, GameObject rootView = null);
	}
}
