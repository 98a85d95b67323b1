namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// The steps of the third version of the first-time funnel, in the order they are reached.
    /// </summary>
    public enum CopernicusFunnelEventsVersionThree
    {
        OpenPacks1 = 1,
        OpenPacks2 = 2,
        OpenPacks3 = 3
    }
}
