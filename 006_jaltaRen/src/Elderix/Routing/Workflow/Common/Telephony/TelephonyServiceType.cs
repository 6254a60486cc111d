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
        // the service types workflows run under: UPiQ's light weight one, the outbound callback one,
        // and the full one of every other workflow
        LightWeight = UPiQ,
        Outbound = Callback,
        fullService = 4
    }
}
