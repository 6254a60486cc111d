namespace Elderix.Routing.Workflow.Common
{
    /// <summary>
    /// No values are explicit, so Unknown is 0 and reordering the members changes their numbers.
    /// </summary>
    public enum SipEndpointDestinationType
    {
        Unknown,
        LyncExtension,
        LyncResponseGroup,
        SipUri = 3, // a plain SIP URI (045 TransferActivity)
        Agent = 4,
    }
}
