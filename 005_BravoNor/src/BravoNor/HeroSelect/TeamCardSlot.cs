/*
 * Holds a slot's attach point, its power and team sprites, and the attached card view.
 */
using UnityEngine;
using BravoNor.Game;
namespace BravoNor.HeroSelect{
public class TeamCardSlot : MonoBehaviour
{
	public Transform AttachPoint;
	public GameObject PowerSprite;
	public GameObject TeamSprite;
	[HideInInspector]
	public CardView AttachedCard;
}
}
