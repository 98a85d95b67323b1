/*
 * Poolable pair of an effect entity id and original target id, where -1 means unset.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	public class TriggerData : Poolable
	{
		public int EffectEntityId = -1;

		public int OriginalTargetId = -1;

		public TriggerData()
		{
		}

		public TriggerData(int effectEntityId, int originalTargetId)
		{
			EffectEntityId = effectEntityId;
			OriginalTargetId = originalTargetId;
		}

		public void HandleReturnToPool(InstanceManager instanceManager)
		{
			// Reset to -1 so a reused instance carries no stale ids.
			EffectEntityId = -1;
			OriginalTargetId = -1;
		}
	}
}
