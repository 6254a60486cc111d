namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum PortState
    {
        /// <summary>
        /// Normal is 0 and is the default for an unset field.
        /// </summary>
        Normal,
        Emergency,
        // a hunt group whose members are in normal service
        InService = Normal
    }
}
