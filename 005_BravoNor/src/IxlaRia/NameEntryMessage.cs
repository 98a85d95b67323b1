namespace IxlaRia
{
    /// <summary>
    /// The message the name entry view shows under the name field.
    /// </summary>
    public enum NameEntryMessage
    {
        Description,
        Error,
        Duplicate,
        NotConnected,
        NotAllowed,
        WrongLength
    }
}
