namespace Elderix.Routing.Workflow.Common.Telephony    
{
    // COMMENT: User defined enumeration that is used to indicate what telephony service we are working with 

    public enum TelephonyServiceType
    {
        /// <summary>
        /// Unknown is last (3), not 0, so an unset field reads as Messaging.
        /// </summary>
        Messaging,
        Callback,
        UPiQ,
        Unknown,
        // the full service type of every workflow but UPiQ's and the outbound callback one
        fullService = 4
    }
}
