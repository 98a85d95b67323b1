using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The heroes of a faction as icons, each named after its hero; a locked hero's icon is
	/// darkened and shows a lock. A tap on an icon reports its hero.
	/// </summary>
	public class DeckHeaderHeroSelectionPanelView : MonoBehaviour
	{
		public enum HeroIconState
		{
			Usable,
			Locked
		}

		public List<DeckHeaderHeroSelectionPanelHeroConfig> HeroConfigs = new List<DeckHeaderHeroSelectionPanelHeroConfig>();
		public CardCollectionHeroGroupView HeroGroup;
		public Color LockedColor = new Color(0.3f, 0.3f, 0.3f);

		public Signal<string> OnHeroIconTapped = new Signal<string>();

		private readonly Dictionary<string, CardCollectionHeroIconView> Icons = new Dictionary<string, CardCollectionHeroIconView>();

		/// <summary>
		/// The icons are made the first time; after that only the faction's icons are shown.
		/// </summary>
		public void ConfigureViewForFaction(FactionType faction)
		{
			if (Icons.Count == 0)
			{
				foreach (DeckHeaderHeroSelectionPanelHeroConfig config in HeroConfigs)
				{
					string heroId = config.HeroId;
					CardCollectionHeroIconView icon = HeroGroup.AddNewHeroIconToOpenRow();
					icon.name = heroId;
					icon.SetHeroIcon(heroId);
					icon.OnTappedSignal.AddListener(() => OnHeroIconTapped.Dispatch(heroId));
					icon.SnapShow();
					Icons[heroId] = icon;
				}
			}
			foreach (DeckHeaderHeroSelectionPanelHeroConfig config in HeroConfigs)
			{
				Icons[config.HeroId].gameObject.SetActive(config.FactionType == faction);
			}
		}

		public void SetIconState(string heroId, HeroIconState state, bool immediate)
		{
			CardCollectionHeroIconView icon = Icons[heroId];
			bool locked = state == HeroIconState.Locked;
			icon.HeroIcon.color = locked ? LockedColor : Color.white;
			Transform lockIcon = icon.transform.Find("Locked");
			if (lockIcon != null)
			{
				lockIcon.gameObject.SetActive(locked);
			}
		}
	}
}
