/*
 * Reasons attached to a work item offer request, numbered 0 through 16.
 */
namespace jaltaRen.Server.Messaging
{
    public enum WorkItemOfferRequestReason
    {
        NewCall = 0,
        Transfer,
        EnhanceTransfer,
        TransferRinging,
        Assist,
        /// <summary>
        /// Explicit numbering starts here; Transfer, EnhanceTransfer, TransferRinging and Assist
        /// above implicitly take 1 through 4.
        /// </summary>
        AgentConsultation = 5,
        AgentDesktopDialingQueue = 6,
        Callback = 7,
        Conference = 8,
        Consult = 9,
        InviteToConference = 10,
        None = 11,
        Offer = 12,
        RouteRequest = 13,
        Dispatch = 14,
        Disposition = 15,
        Routed = 16,
    }
}
