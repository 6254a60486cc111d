namespace BrariTo.RAI
{
    /// <summary>
    /// Implicit values from 0 follow protocol order.
    /// </summary>
    public enum RaiDalsalorStatus
    {
        /// <summary>
        /// We've yet to get a message from the DALSALOR card to tell us what its condition is.
        /// </summary>
        UnknownState = 0,

        /// <summary>
        /// There was a 'port error'. I don't knwo quite what this is, but presumeably its a problem reading the status. We'll leave the last state as it was, and the human will have to fix the cause of the port error.
        /// </summary>
        PortError,

        /// <summary>
        /// We're happy we've AC power, we've not been on battery for some time.
        /// </summary>
        Ok,

        /// <summary>
        /// We're running off the battery, but not a low battery yet.
        /// </summary>
        OnBattery,

        /// <summary>
        /// We've only just returned to operating normally, we've had AC power for only a few minutes.
        /// </summary>
        BackToMains,

        /// <summary>
        /// Ah ,its getting low, battery will run out soon. Check for the status message on the dongles Power LED.
        /// </summary>
        LowBattery,

        /// <summary>
        /// Communication with the DALSALOR card dropped while operating on AC power.
        /// </summary>
        LostCommWhileOnMains,

        /// <summary>
        /// Communication with the DALSALOR card dropped while operating on battery.
        /// </summary>
        LostCommWhileOnBattery
    }
}
