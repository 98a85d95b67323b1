namespace BravoNor.Utilities
{
    /// <summary>
    /// Sizes the legacy GUI debug menu draws with.
    /// </summary>
    public static class LegacyGuiDebugRendererConstants
    {
        public const float MinButtonHeight = 40f;
    }
}
