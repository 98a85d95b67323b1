namespace BravoNor
{
    public enum ScreenStackType
    {
        /// <summary>
        /// The current screen isn't unloaded or disabled so any bindings not using weak causes 'Zombies' 
        /// i.e. the object can't get garbage collected and causes memory leaks.
        /// </summary>
        Push,
        /// <summary>
        /// Replace is the alternative to Push, whose retained screen can leak bindings.
        /// </summary>
        Replace
    }
}
