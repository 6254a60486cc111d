namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Zero is NewCall, so an offer with no reason set reads as a new call.
    /// </summary>
    public enum WorkItemOfferRequestReason
    {
        NewCall = 0,
        Transfer,
        EnhanceTransfer,
        TransferRinging,
        Assist
    }
}
