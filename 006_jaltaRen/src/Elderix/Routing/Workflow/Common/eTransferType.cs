namespace Elderix.Routing.Workflow.Common
{
    /// <summary>
    /// The method which to use for transferring the call.
    /// </summary>
    public enum eTransferType
    {
        Blind = 0,
        Supervised = 1,
    }
}
