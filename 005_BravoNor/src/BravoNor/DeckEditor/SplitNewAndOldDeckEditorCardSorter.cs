/*
 * Orders card ids so that every id in the new set comes before every other id, and each side is
 * ordered by its own comparer.
 */
using System.Collections.Generic;

namespace BravoNor.DeckEditor
{
	public class SplitNewAndOldDeckEditorCardSorter : IComparer<int>
	{
		private readonly HashSet<int> NewCardIds;
		private readonly IComparer<int> NewCardSorter;
		private readonly IComparer<int> OldCardSorter;

		public SplitNewAndOldDeckEditorCardSorter(IComparer<int> newCardSorter, IComparer<int> oldCardSorter, HashSet<int> newCardIds)
		{
			NewCardSorter = newCardSorter;
			OldCardSorter = oldCardSorter;
			NewCardIds = newCardIds;
		}

		public int Compare(int a, int b)
		{
			bool aIsNew = NewCardIds.Contains(a);
			bool bIsNew = NewCardIds.Contains(b);
			if (aIsNew != bIsNew)
			{
				// If a is new and b is not, the result is -1, which puts a first.
				return aIsNew ? -1 : 1;
			}
			return aIsNew ? NewCardSorter.Compare(a, b) : OldCardSorter.Compare(a, b);
		}
	}
}
