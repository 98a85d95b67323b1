using UnityEngine;

namespace BravoNor.Store
{
	/// <summary>
	/// An offer of the store's screen of offers selling one product.
	/// </summary>
	public class SingleSkuStoreOfferView : MonoBehaviour
	{
	}
}
