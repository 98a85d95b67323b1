using BravoNor.Common;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// A card screen: its prefab's instantiating view gets the screen's card screen config.
	/// </summary>
	public class DeckEditorLoadableScreen : PrefabListLoadableScreen
	{
		public CardScreenConfig CardScreenConfig;

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			DeckEditorInstantiatingView view = instantiatedObject.GetComponentInChildren<DeckEditorInstantiatingView>();
			if (view != null)
			{
				view.Config = CardScreenConfig;
			}
		}
	}
}
