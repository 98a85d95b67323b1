using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The spinner shown while something is loading.
	/// </summary>
	public class AssetLoadingSpinnerView : MonoBehaviour
	{
		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
