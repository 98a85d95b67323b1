/*
 * Tap mini-game view: while shown, each tap spawns a copy of ExplodeObject at the tap point and
 * raises the displayed score. ShowGame and HideGame attach and detach the tap handler and toggle
 * the object.
 */
using Assets.Scripts.Utilities;
using TMPro;
using TouchScript;
using TouchScript.Gestures;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Common.AssetBundles
{
	public class AssetBundlesDownloadMiniGameView : View
	{
		public TextMeshPro ScoreText;
		public TapGesture TapGesture;
		
		public GameObject ExplodeObject;
		public GameObject TappableObject;
		
		private int Score;

		public AssetBundlesDownloadMiniGameView() : this( 0 )
		{
		}

		public AssetBundlesDownloadMiniGameView( int score )
		{
			Score = score;
		}

		public void ShowGame()
		{
			Score = 0;
			
			// Each call adds the handler again, so ShowGame must be paired with HideGame, or each
			// tap scores more than once.
			TapGesture.Tapped += HandleTap;
			
			gameObject.SetActive( true );
		}
		
		private void HandleTap( object sender, System.EventArgs e )
		{
			Vector3 tapPosition = VectorUtils.ScreenToWorldPoint( TapGesture.ScreenPosition );

			CreateTapExplode( tapPosition );
			
			IncrementScore();			
		}

		private void CreateTapExplode( Vector3 tapPosition )
		{
			GameObject newExplode = Instantiate( ExplodeObject );
			// Keeps the view's depth, and parenting the effect to the view means hiding the view
			// hides it too.
			newExplode.transform.position = new Vector3( tapPosition.x, tapPosition.y, gameObject.transform.position.z );
			newExplode.transform.parent = gameObject.transform;
			newExplode.SetActive( true );		
		}

		private void IncrementScore()
		{
			Score++;
			ScoreText.text = Score.ToString();
		}

		public void HideGame()
		{
			TapGesture.Tapped -= HandleTap;

			gameObject.SetActive( false );
		}
	}
}
