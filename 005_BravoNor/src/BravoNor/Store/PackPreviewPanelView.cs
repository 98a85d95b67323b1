using System.Collections.Generic;
using BravoNor.DeckEditor;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.Store
{
	/// <summary>
	/// Lays the preview out group by group, in the presentation's order: the group's header, its
	/// heroes, then its cards (all as not owned). SetPresentation must come before SetupView.
	/// </summary>
	public class PackPreviewPanelView : CardScreenPanelManager
	{
		public RectTransform CollectionHolder;
		public int TopPadding;
		public int AfterEachGroupPadding;
		public CardCollectionHeroGroupView HeroGroupPrefab;

		private PackPreviewPresentation Presentation;
		private readonly List<CardCollectionHeroGroupView> HeroGroups = new List<CardCollectionHeroGroupView>();

		public void SetPresentation(PackPreviewPresentation presentation)
		{
			Presentation = presentation;
		}

		public override void SetupView(CollectionCardFrameViewPool cardViewPool)
		{
			CardCollectionPanelView panel = AddCardCollectionPanel(CollectionHolder);
			panel.AddEmptySpace(TopPadding);
			foreach (PackPreviewPresentation.PreviewGroup group in Presentation.Groups)
			{
				// A group has one header label: on the left, or in the centre for the guaranteed group.
				AddSubHeaderToPanel(panel, group.LeftHeaderLabel ?? group.CenterHeaderLabel ?? group.RightHeaderLabel);

				CardCollectionHeroGroupView heroGroup = Instantiate(HeroGroupPrefab);
				heroGroup.transform.SetParent(panel.ContentPanel.transform, false);
				panel.AddChild(heroGroup.gameObject);
				HeroGroups.Add(heroGroup);

				AddCardGroupToPanel(panel, cardViewPool, CardLocation.Unowned);
				panel.AddEmptySpace(AfterEachGroupPadding);
			}
		}

		/// <summary>
		/// One hero group per presentation group, in the same order as the card groups.
		/// </summary>
		public List<CardCollectionHeroGroupView> GetHeroGroupViews()
		{
			return HeroGroups;
		}
	}
}
