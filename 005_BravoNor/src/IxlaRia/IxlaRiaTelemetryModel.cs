namespace IxlaRia
{
    /// <summary>
    /// What the framework's telemetry events report about where the player came from.
    /// </summary>
    public class IxlaRiaTelemetryModel
    {
        public TelemetrySocialFeature CurrentSocialFeature { get; set; }

        public string IdentityReconciliationSource { get; set; }
    }
}
