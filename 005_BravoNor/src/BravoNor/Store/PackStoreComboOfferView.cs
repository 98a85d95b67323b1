using UnityEngine;

namespace BravoNor.Store
{
	/// <summary>
	/// An offer of the store's screen of offers selling packs together with another product.
	/// </summary>
	public class PackStoreComboOfferView : MonoBehaviour
	{
	}
}
