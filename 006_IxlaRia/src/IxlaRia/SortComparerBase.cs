/*
 * Base MonoBehaviour comparer for FriendRecord. The default Compare returns 1 for every pair, and
 * subclasses override it to define an order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IxlaRia
{
	public abstract class SortComparerBase : MonoBehaviour, IComparer<FriendRecord>
	{
		protected SortComparerBase()
		{}

		public virtual int Compare(FriendRecord a, FriendRecord b)
		{
			return 1;
		}
	}
}
