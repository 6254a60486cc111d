namespace jaltaRen.UnitTests.Common
{
    /// <summary>
    /// The service level a recorded offboard event stream was taken at (081 OffboardCDRTests passes
    /// Prairie with each event); this tree's feed reads every stream the same way.
    /// </summary>
    public enum ServiceSupportedLevel
    {
        Prairie,
    }
}
