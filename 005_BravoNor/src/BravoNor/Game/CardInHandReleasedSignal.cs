using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A card dragged from the local player's hand was let go, at the world point given.
	/// </summary>
	public class CardInHandReleasedSignal : Signal<Vector3>
	{
	}
}
