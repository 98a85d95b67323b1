using TMPro;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The deck's name and card count ("12/40") in the deck editor's header, animated as cards go
	/// in or out and when the deck is full.
	/// </summary>
	public class DeckHeaderDeckInfoBarView : MonoBehaviour
	{
		public TextMeshProUGUI DeckNameText;
		public TextMeshProUGUI CardCountText;
		public Animator Animator;

		public void SetDeckName(string deckName)
		{
			DeckNameText.text = deckName;
		}

		public void SetDeckCardCount(int count, int maxCount)
		{
			CardCountText.text = count + "/" + maxCount;
		}

		public void PlayAdd()
		{
			Animator.SetTrigger("Add");
		}

		public void PlayRemove()
		{
			Animator.SetTrigger("Remove");
		}

		public void PlayTooMany()
		{
			Animator.SetTrigger("TooMany");
		}
	}
}
