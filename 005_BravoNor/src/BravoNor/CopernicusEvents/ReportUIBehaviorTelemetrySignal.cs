/*
 * Dispatches one CopernicusUIBehaviorEvent record to every listener of this signal.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class ReportUIBehaviorTelemetrySignal : Signal<CopernicusUIBehaviorEvent>
	{
	}
}
