/*
 * Fills one profile row in the reconciliation list. A profile whose collected-card text matches
 * the configured new-profile count shows only the new-profile labels. Any other profile shows its
 * name, plus last-played date and card count after captions taken from the prefab's text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IxlaRia
{
	public class GameIdentityReconciliationEntryView : IdentityReconciliationEntryView
	{
		#region Class Properties

		public GameObject LastPlayedLabel;
		public GameObject CardsCollectedLabel;
		public GameObject NewProfileLabel;
		public GameObject StartNewGameLabel;

		private string LastPlayedCaption;
		private string CardsCollectedCaption;

        #endregion

		#region Class Methods
		protected override bool IsNewProfile( IdentityData data )
		{
			GameIdentityData gameIdentityData = ( GameIdentityData )data;
			// Example: a configured count of 0 gives "0", so only a cardsCollected of exactly "0"
			// counts as new.
			return string.Equals( gameIdentityData.cardsCollected , ( ( Carrot.ICarrotConfig )IxlaRiaConfig ).GetInt( "NewProfileCardCount" ).ToString() ) ;
		}
		protected override void ShowNewProfile()
		{
			NameLabel.SetActive( false );
			LastPlayedLabel.SetActive( false );
			CardsCollectedLabel.SetActive( false );
			NewProfileLabel.SetActive( true );
			StartNewGameLabel.SetActive( true );
		}
		protected override void ShowProfile( IdentityData data )
		{
			GameIdentityData profile = ( GameIdentityData )data;
			NameLabel.GetComponent<Text>().text = data.displayName;
			TextMeshProUGUI lastPlayedText = LastPlayedLabel.GetComponent<TextMeshProUGUI>();
			TextMeshProUGUI cardsCollectedText = CardsCollectedLabel.GetComponent<TextMeshProUGUI>();
			// The prefab's text is the caption each value follows, kept from the first setup.
			LastPlayedCaption = LastPlayedCaption ?? lastPlayedText.text;
			CardsCollectedCaption = CardsCollectedCaption ?? cardsCollectedText.text;
			// The controller calls Setup again after names and dates arrive, so building from the
			// cached caption replaces the old value instead of appending a second one.
			lastPlayedText.text = LastPlayedCaption + " " + profile.lastPlayed;
			cardsCollectedText.text = CardsCollectedCaption + " " + profile.cardsCollected;
			NewProfileLabel.SetActive( false );
			StartNewGameLabel.SetActive( false );
		}
		#endregion
	}
}
