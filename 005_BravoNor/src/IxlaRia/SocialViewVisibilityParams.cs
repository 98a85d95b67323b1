namespace IxlaRia
{
    /// <summary>
    /// How to change a social view's visibility, and for telemetry the feature it was opened from
    /// (0 for the view's own).
    /// </summary>
    public class SocialViewVisibilityParams
    {
        public SocialViewVisibilityParams(SocialViewLayerAction action, TelemetrySocialFeature telemetryOverride = 0)
        {
            Action = action;
            TelemetryOverride = telemetryOverride;
        }

        public SocialViewLayerAction Action { get; private set; }

        public TelemetrySocialFeature TelemetryOverride { get; private set; }
    }
}
