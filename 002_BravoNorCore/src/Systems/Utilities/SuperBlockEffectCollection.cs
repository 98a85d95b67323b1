/*
 * Accumulates superblock effects in one list. GetEffects hands out that same list, so Clear also
 * empties what callers hold.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class SuperBlockEffectCollection
	{
		private readonly List<Effect> SuperblockEffects = new List<Effect>();

		public virtual void Add(Effect effect)
		{
			SuperblockEffects.Add(effect);
		}

		public List<Effect> GetEffects()
		{
			return SuperblockEffects;
		}

		public void Clear()
		{
			SuperblockEffects.Clear();
		}
	}
}
