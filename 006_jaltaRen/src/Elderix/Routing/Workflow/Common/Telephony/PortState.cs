namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum PortState
    {
        /// <summary>
        /// Normal is 0 and is the default for an unset field.
        /// </summary>
        Normal,
        Emergency,
        // the states the configuration's media servers and devices are given
        Unknown,
        UnInitialized,
        Nothing,
        Disabled,
        InService
    }
}
