/*
 * Base class for quest event configs. Subclasses set EventId and may override GetGoal, which
 * yields 0 here, and CouldBeCompletedInCombat, which yields true here.
 */
using BravoNor.Core.Annotations;
using BravoNor.Engine;

namespace BravoNor.Core.Data
{
	public class QuestEventConfig : GameEventConfig
	{
		[UsedImplicitly] public string QuestId;
		[UsedImplicitly] public string EventId;

		public virtual int GetGoal() => default;
		public virtual bool CouldBeCompletedInCombat() => true;

		public readonly GameEventTriggerConfig TriggerConfig = new GameEventTriggerConfig();
		/// <summary>
		/// Returns the same TriggerConfig instance on every call, so edits to it persist.
		/// </summary>
		public override GameEventTriggerConfig GetTriggerConfig() => TriggerConfig;
	}
}
