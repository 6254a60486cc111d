namespace jaltaRen.MiAudioLib
{
    /// <summary>
    /// These are the events that we care to deal with.  There is no need for us
    /// to deal of any lower level events since these are all that are needed at
    /// this level.
    /// </summary>
    public enum MiAUDIOEventType
    {
        DTMFEvent,
        AudioEvent,
        PrimeLineStateEvent,
        ConnectionStateEvent,
        PhoneStatusChanged
    }
}
