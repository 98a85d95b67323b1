/*
 * Plain data record for one UI behavior telemetry event, with its version constant.
 */
namespace BravoNor.CopernicusEvents
{
	public class CopernicusUIBehaviorEvent
	{
		public const int UIBEHAVIOR_VERSION = 1;

		public UIBehaviorEntrySource EntrySource;
		public UIBehaviorType Type;
		public int TimeEngaged;
		public string Subtype;
	}
}
