/*
 * Builds a serializable snapshot of one Unity GameObject for an automation client, covering id,
 * displayed text, active state, world position, tappability, on-screen visibility, image name,
 * card and lane details, and render info. The GameObject constructor fills these by calling one
 * private setter per field on the same object, and several setters read fields written earlier.
 * Most setters test a fixed list of components in priority order, and the first match decides the
 * value. The Children list is never filled here, so any nesting is left to the caller.
 */
using System;
using System.Collections.Generic;
using BravoNor;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.AutomationServer {
    public class AutomationJsonGameObject {
		public string Id;
		public string Text;
		public bool Active;
		public bool Visible;
		public float X;
		public float Y;
		public float Z;
		public string Image;
		public string RenderInfo;
		public bool Tappable;
		public AutomationCardInfo CardInfo;
		public AutomationLaneInfo LaneInfo;
		/// <summary>
		/// Neither constructor assigns this, so it stays null until a caller sets it.
		/// </summary>
		public System.Collections.Generic.List<AutomationJsonGameObject> Children;

		/// <summary>
		/// Used for entries that have no GameObject behind them. Active and Visible start true;
		/// other fields keep their defaults, such as Tappable false, X/Y/Z zero and Image null.
		/// </summary>
		public AutomationJsonGameObject(string id, string text) {
			Id = id;
			Text = text;
			Active = true;
			Visible = true;
		}

		/// <summary>
		/// The order matters. RenderInfo is stored before SetVisible reads it, and SetPosition and
		/// SetActiveInHierarchy run first because SetVisible uses X/Y/Z and falls back to Active.
		/// UpdateRenderInfo runs last, so the visibility raycast uses the caller's render info
		/// before it may be replaced with "InputNotifier".
		/// </summary>
		public AutomationJsonGameObject(GameObject gameObject, string renderInfo, BaseContext baseContext, bool isInteractive) {
			RenderInfo = renderInfo;

			SetId(gameObject);
			SetText(gameObject);
			SetActiveInHierarchy(gameObject);
			SetPosition(gameObject);
			SetTappable(gameObject);
			SetVisible(gameObject, isInteractive);
			SetImage(gameObject);
			SetCardInfo(gameObject, baseContext);
			SetLaneInfo(gameObject, baseContext);
			UpdateRenderInfo(gameObject);
		}

		private void SetId(GameObject gameObject) {
			// SetVisible uses the same GetId call to match raycast hits to this object, so both
			// must give the same id for the same object.
			Id = AutomationGameObjectUtils.GetId(gameObject);
		}

		private void SetPosition(GameObject gameObject) {
			X = gameObject.transform.position.x;
			Y = gameObject.transform.position.y;
			Z = gameObject.transform.position.z;
		}

		/// <summary>
		/// The phase indicator wins over any text component on the same object. After that, uGUI
		/// Text, TextMesh and the two TextMeshPro types are checked in that order. Text is the
		/// empty string, not null, when none is found.
		/// </summary>
		private void SetText(GameObject gameObject) {
			if (gameObject.GetComponent<PhaseIndicatorViewComponent>()!=null) {
				Text = gameObject.GetComponent<PhaseIndicatorViewComponent>().GetCurrentPhase().ToString();
			} else if (gameObject.GetComponent<Text>()!=null) {
				Text = gameObject.GetComponent<Text>().text;
			} else if (gameObject.GetComponent<TextMesh>() != null) {
				Text = gameObject.GetComponent<TextMesh>().text;
			} else if(gameObject.GetComponent<TMPro.TextMeshPro>() != null) {
				Text = gameObject.GetComponent<TMPro.TextMeshPro>().text;
			} else if(gameObject.GetComponent<TMPro.TextMeshProUGUI>() != null) {
				Text = gameObject.GetComponent<TMPro.TextMeshProUGUI>().text;
			} else {
				Text = string.Empty;
			}
		}

		private void SetTappable(GameObject gameObject) {
			// Any object without one of the components listed below counts as tappable.
			Tappable = true;

			if (gameObject.GetComponent<Button>()!=null) {
				Button button = gameObject.GetComponent<Button>();
				// A Button is tappable only when it is both interactable and enabled.
				if (!button.interactable) {
					Tappable = false;
				} else {
					Tappable = button.enabled;
				}
			} else if (gameObject.GetComponent<NarrativeDismisserView>()!=null) {
				Tappable = gameObject.GetComponent<NarrativeDismisserView>().Dismissable;	
			} else if (gameObject.GetComponent<BravoNor.Progression.PreHeroSelectUnlockNarrativeView>()!=null) {
				Tappable = gameObject.GetComponent<BravoNor.Progression.PreHeroSelectUnlockNarrativeView>().AllowClick;
			} else if (gameObject.GetComponent<BravoNor.HeadQuarters.PlantHeadquartersNarrativeScreenView>()!=null) {
				Tappable = gameObject.GetComponent<BravoNor.HeadQuarters.PlantHeadquartersNarrativeScreenView>().AllowClick;
			} else if (gameObject.GetComponent<BravoNor.HeadQuarters.ZombieHeadquartersNarrativeScreenView>()!=null) {
				Tappable = gameObject.GetComponent<BravoNor.HeadQuarters.ZombieHeadquartersNarrativeScreenView>().AllowClick;
			} else if (gameObject.GetComponent<BravoNor.HeroReward.HeroSelectedNarrativeScreenView>()!=null) {
				Tappable = gameObject.GetComponent<BravoNor.HeroReward.HeroSelectedNarrativeScreenView>().AllowClick;
			}
		}

		private void SetActiveInHierarchy(GameObject gameObject) {
			Active = gameObject.activeInHierarchy;
			BravoNor.Common.FormattedCountDownTextUpdaterView formattedCountDownTextUpdaterView = gameObject.GetComponent<BravoNor.Common.FormattedCountDownTextUpdaterView>();
			if (formattedCountDownTextUpdaterView != null) {
				// The countdown component overrides activeInHierarchy completely. Active becomes
				// true only when an end time is set and more than 10 minutes have passed since it.
				// For example, with an end at 12:00, a check at 12:05 gives 5 minutes and false,
				// while 12:11 gives 11 and true. An end time in the future gives a negative span
				// and false.
				Active = (formattedCountDownTextUpdaterView.EndOfCountDown.HasValue && (DateTime.UtcNow.Subtract(formattedCountDownTextUpdaterView.EndOfCountDown.Value).TotalMinutes > 10));
			}
		}

		/// <summary>
		/// Visible is false when the object is not interactive. An FTUE message uses its own hidden
		/// flag. Otherwise, with render info and an EventSystem, visibility is decided by a UI
		/// raycast at the object's screen point; without them it copies Active.
		/// </summary>
		private void SetVisible(GameObject gameObject, bool isInteractive) {
			if (isInteractive) {
				if (gameObject.GetComponent<FTUEMessageViewComponent>()!=null) {
					Visible = !gameObject.GetComponent<FTUEMessageViewComponent>().IsHidden();
				} else if (!string.IsNullOrEmpty(RenderInfo) && EventSystem.current!=null) {
					// A null point means the position could not be placed on screen, and the
					// object is then reported not visible.
					Vector2? point = AutomationGameObjectUtils.GetPoint(RenderInfo,X,Y,Z);
					if(point.HasValue) {
						var pointer = new PointerEventData(EventSystem.current);
						pointer.position = point.Value;
						pointer.pointerId = -1;
						pointer.pressPosition = point.Value;

						var raycastResults = new List<RaycastResult>();
						// Collects every hit at that point from the current EventSystem's
						// raycasters.
						EventSystem.current.RaycastAll(pointer, raycastResults);

						// Store offer views are visible when any hit object is named "Background",
						// even if that object belongs to some other view.
						if (gameObject.GetComponent<BravoNor.Store.SingleSkuStoreOfferView>()!=null || gameObject.GetComponent<BravoNor.Store.PackStoreComboOfferView>()!=null) {
							Visible=false;
							foreach (RaycastResult result in raycastResults) {
								if (result.gameObject!=null && result.gameObject.name == "Background") {
									Visible = true;
									break;
								}
							}
						}
						else if (raycastResults.Count > 0) {
							// When something was hit, the object is visible only if one hit has
							// its id. A popup covering it with a different id therefore makes it
							// invisible. Because ids are compared as strings, another object with
							// the same id also counts.
							Visible = false;
							foreach (RaycastResult result in raycastResults) {
								if (result.gameObject!=null && AutomationGameObjectUtils.GetId(result.gameObject)==AutomationGameObjectUtils.GetId(gameObject)) {
									Visible = true;
									break;
								}
							}
						} else {
							// With no hits at all, a box collider on the object or any ancestor is
							// taken as enough to call it visible.
							var isBoxColliderPresent = IsThereBoxColliderInTree(gameObject);
							if (isBoxColliderPresent)
							{
								Visible = true;
							}
							else
							{
								Visible = false;
							}
							
						}
					} else {
						Visible = false;
					}

				} else {
					Visible = Active;
				}
			} else {
				Visible = false;
			}
		}

		/// <summary>
		/// Walks from the target up the parent chain to the root and stops at the first BoxCollider
		/// or BoxCollider2D. Other collider types are not counted.
		/// </summary>
		private bool IsThereBoxColliderInTree(GameObject target)
		{
			bool foundBoxCollider = false;
			if (target.GetComponent<BoxCollider>()!= null || target.GetComponent<BoxCollider2D>() != null)
			{
				foundBoxCollider = true;
			}
			else if (target.transform != null && target.transform.parent != null)
			{
				foundBoxCollider = IsThereBoxColliderInTree(target.transform.parent.gameObject);
			}

			return foundBoxCollider;
		}

		/// <summary>
		/// The first match among RawImage, Image and SpriteRenderer wins. The Image branch reports
		/// its main texture's name, while the SpriteRenderer branch reports the sprite's name. A
		/// missing texture or sprite gives the empty string.
		/// </summary>
		private void SetImage(GameObject gameObject) {
			Image = string.Empty;

			if (gameObject.GetComponent<RawImage>()!=null) {
				var image = gameObject.GetComponent<RawImage>();
				if (image.texture!=null) {
					Image = image.texture.name;
				} else {
					Image = string.Empty;
				}
			} else if (gameObject.GetComponent<Image>()!=null) {
				var image = gameObject.GetComponent<Image>();
				if (image.mainTexture!=null) {
					Image = image.mainTexture.name;
				} else {
					Image = string.Empty;
				}
			} else if (gameObject.GetComponent<SpriteRenderer>()!=null) {
				var image = gameObject.GetComponent<SpriteRenderer>();
				Image = image.sprite!=null ? image.sprite.name : string.Empty;
			}
		}

		/// <summary>
		/// A hand component yields info only for its first card. A null or empty hand leaves
		/// CardInfo null.
		/// </summary>
		private void SetCardInfo(GameObject gameObject, BaseContext baseContext) {
			CardInfo = null;

			if (gameObject.GetComponent<CardViewComponent>()!=null) {
				CardViewComponent cardViewComponent = gameObject.GetComponent<CardViewComponent>();
				CardInfo = new AutomationCardInfo(cardViewComponent, baseContext);
			} else if (gameObject.GetComponent<LocalSuperblockHandViewComponent>()!=null) {
				LocalSuperblockHandViewComponent localSuperblockHandViewComponent = gameObject.GetComponent<LocalSuperblockHandViewComponent>();
				if (localSuperblockHandViewComponent.CardsInHand!=null && localSuperblockHandViewComponent.CardsInHand.Count >0) {
					CardInfo = new AutomationCardInfo(localSuperblockHandViewComponent.CardsInHand[0], baseContext);
				}
			}
		}

		private void SetLaneInfo(GameObject gameObject, BaseContext baseContext) {
			LaneInfo = null;

			if (gameObject.GetComponent<LaneViewComponent>()!=null) {
				var laneViewComponent = gameObject.GetComponent<LaneViewComponent>();
				LaneInfo = new AutomationLaneInfo(laneViewComponent, gameObject, baseContext);
			} else {
				LaneInfo = null;
			}
		}

		/// <summary>
		/// Otherwise RenderInfo keeps the value passed to the constructor.
		/// </summary>
		private void UpdateRenderInfo(GameObject gameObject) {
			if (RenderShouldBeInputNotifier(gameObject)) {
				RenderInfo = "InputNotifier";
			}
		}

		/// <summary>
		/// True when the target or any ancestor has an FTUE message or narrative dismisser
		/// component, or has the id "CombatTutorial". The search climbs one parent at a time and
		/// stops at the first match or at the root.
		/// </summary>
		private bool RenderShouldBeInputNotifier(GameObject target) {
			var response = false;

			if (target.GetComponent<FTUEMessageViewComponent>()!=null) {
				response = true;
			} else if (target.GetComponent<NarrativeDismisserView>()!=null) {
				response = true;
			} else {
				var id = AutomationGameObjectUtils.GetId(target);

				if (id == "CombatTutorial") {
					response = true;
				} else if (target.transform!=null && target.transform.parent != null) {
					response = RenderShouldBeInputNotifier(target.transform.parent.gameObject);
				}
			}

			return response;
		}

		/// <summary>
		/// Searches only ancestors, never the target itself, and returns the nearest one with a
		/// HeroSelectScreenView, or null when the root is reached without a match.
		/// </summary>
		private GameObject FindParentWithHeroSelctScreenView(GameObject target) {
			GameObject response = null;

			if (target.transform!=null && target.transform.parent != null) {
				if (target.transform.parent.gameObject.GetComponent<BravoNor.HeroSelect.HeroSelectScreenView>()!=null) {
					response = target.transform.parent.gameObject;
				} else {
					response = FindParentWithHeroSelctScreenView(target.transform.parent.gameObject);
				}
			}

			return response;
		}
	}
}
