/*
 * Groups triggered effects under their TriggerData key and gives each effect a SortingIndex equal
 * to its position in its group's list. Clear returns every key to the instance pool before
 * emptying the dictionary.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class TriggeredEffectCollection
	{
		private readonly Dictionary<TriggerData, List<Effect>> TriggeredEffects = new Dictionary<TriggerData, List<Effect>>();

		public virtual void Add(TriggerData triggerData, Effect triggeredEffect)
		{
			List<Effect> effects = GetOrCreateEffectListForEffectEntity(triggerData);
			// Set before Add, so the first effect in a group gets 0, the second 1.
			triggeredEffect.SortingIndex = effects.Count;
			effects.Add(triggeredEffect);
		}

		public Dictionary<TriggerData, List<Effect>> GetTriggeredEffects()
		{
			return TriggeredEffects;
		}

		public void Clear(InstanceManager instances)
		{
			foreach (KeyValuePair<TriggerData, List<Effect>> entry in TriggeredEffects)
			{
				instances.Return((Poolable)entry.Key);
			}
			// Keys go back to the pool first; the effect lists are simply dropped.
			TriggeredEffects.Clear();
		}

		private List<Effect> GetOrCreateEffectListForEffectEntity(TriggerData triggerData)
		{
			List<Effect> value;
			if (TriggeredEffects.TryGetValue(triggerData, out value))
			{
				return value;
			}
			value = new List<Effect>();
			TriggeredEffects[triggerData] = value;
			return value;
		}
	}
}
