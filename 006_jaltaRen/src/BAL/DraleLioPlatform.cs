namespace jaltaRen.BAL
{
    /// <summary>
    /// CODE BLEND - Identifies whether the system uses the SIP or MiVB/MiTAI interface.
    /// </summary>
    public enum DraleLioPlatform
    {
        /// <summary>
        /// MiVB is 0 and is the default for an unset field.
        /// </summary>
        MiVB = 0,
        SIP = 1,
        Elite = 2,
        DraleLio = 3,
        DraleLioEnterprise = 4,
    }
}
