/*
 * Drives a material's _Percentage shader value from FillPercentage, applying the inspector value
 * in Awake and later values through SetFillPercentage.
 */
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	public class AssetBundleDownloadProgressBarViewComponent : MonoBehaviour
	{
		public float FillPercentage;
		
		private int FillPercentageId;

		private Renderer Renderer;

		public void Awake()
		{
			FillPercentageId = Shader.PropertyToID( "_Percentage" );

			Renderer = GetComponent<Renderer>();

			Renderer.material.SetFloat( FillPercentageId, FillPercentage );
		}

		/// <summary>
		/// Requires Awake to have run first, because it uses the renderer found there.
		/// </summary>
		public void SetFillPercentage( float targetPercentage )
		{
			FillPercentage = targetPercentage;

			Renderer.material.SetFloat( FillPercentageId, FillPercentage );			
		}
	}
}
