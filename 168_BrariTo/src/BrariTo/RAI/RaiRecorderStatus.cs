namespace BrariTo.RAI
{
    /// <summary>
    /// Unknown lies outside the recorder's 0-based range, so it never collides with a real status.
    /// </summary>
    public enum RaiRecorderStatus : uint
    {
        /// <summary>
        /// Recorder status is unknown, unintialised or the recorder is down
        /// </summary>
        Unknown = 0x7FFFFFFF,

        /// <summary>
        /// Up and being Initialised after successful startup
        /// </summary>
        Startup = 0,

        /// <summary>
        /// Recording normally
        /// </summary>
        Recording,

        /// <summary>
        /// Not recording due to recorder fault
        /// </summary>
        Panic,

        /// <summary>
        /// Not recording due to recorder buffer failure
        /// </summary>
        Broken,

        /// <summary>
        /// Not recording because not licensed
        /// </summary>
        NotLicensed,

        /// <summary>
        /// Not recording because this is a replay only recorder
        /// </summary>
        ReplayOnly,

        /// <summary>
        /// Not recording because no call store (ie disk) is available
        /// </summary>
        NoCallStore,

        /// <summary>
        /// Not recording because master recorder is "alive" (LOGIC recorder only)
        /// </summary>
        Standby,

        /// <summary>
        /// Not recording because of a fault of compatibility issue (LOGIC recorder only)
        /// </summary>
        ResumeAvailable,

        /// <summary>
        /// Not recording because mirror copy is resuming after a master startup (LOGIC recorder only)
        /// </summary>
        SlaveResumingStandby,

        /// <summary>
        /// Recorder waiting for NAS recovery to be enabled before resuming archive recording
        /// </summary>
        NasRecovery
    }
}
