/*
 * Draws bars whose heights are set from fractions, switches every count icon between the plant and
 * zombie sprites, and relays the dismiss button as a signal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
namespace BravoNor.HeroSelect{
public class TeamDistributionScreenView : View
{
	public List<Image> CountIcons;
	public List<RectTransform> Bars;
	public Sprite PlantCountIcon;
	public Sprite ZombieCountIcon;
	public Signal OnDismissPressedSignal = new Signal();
	/// <summary>
	/// Height is 100 times pct, and the bar moves up by half of that height. For example, pct 0.3
	/// gives height 30 and a rise of 15. The rise adds to the current position, so each further
	/// call shifts the bar again.
	/// </summary>
	public void ScaleAndPositionBar(int index, float pct)
	{
		float height = 100f * pct;
		float offset = 0.5f * height;
		Vector2 size = Bars[index].sizeDelta;
		Vector3 position = Bars[index].position;
		size.y = height;
		position.y += offset;
		Bars[index].sizeDelta = size;
		Bars[index].position = position;
	}
	public TeamDistributionScreenView(){}
	public void OnDismissPressed()
	{
		OnDismissPressedSignal.Dispatch();
	}
	public void SetCountIcons(bool forPlants)
	{
		foreach (Image icon in CountIcons)
		{
			icon.sprite = forPlants ? PlantCountIcon : ZombieCountIcon;
		}
	}
}
}
