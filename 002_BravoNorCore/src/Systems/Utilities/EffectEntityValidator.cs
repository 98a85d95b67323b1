/*
 * Decides whether an effect entity should fire by requiring every Condition component on it to
 * evaluate true. It borrows a pooled component list and returns it to the instance pool once the
 * result is known.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.injector.api;

namespace BravoNor.Core.Systems.Utilities
{
	public class EffectEntityValidator
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public ConditionEvaluator ConditionEvaluator { private get; set; }

		public virtual bool ShouldTriggerEffect(Entity effectEntity, EntityQueryContext context)
		{
			PoolableList<Component> conditions = effectEntity.GetComponents<Condition>();
			bool result = ConditionsAreTrue(conditions, effectEntity, context);
			Instances.Return((Poolable)conditions);
			return result;
		}

		private bool ConditionsAreTrue(System.Collections.Generic.IEnumerable<Component> conditions, Entity effectEntity, EntityQueryContext context)
		{
			// Stops at the first false condition; an entity with no conditions yields true.
			foreach (Condition condition in conditions)
			{
				if (!ConditionEvaluator.Evaluate(condition, effectEntity, context))
				{
					return false;
				}
			}
			return true;
		}
	}
}
