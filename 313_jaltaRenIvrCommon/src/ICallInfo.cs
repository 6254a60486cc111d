using System;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Basic CallInfo interface defining items regarding the phone call associated with the device performing the operating.
    /// </summary>
    public interface ICallInfo
    {
        /// <summary>
        /// ANI of the call 
        /// </summary>
        string  Ani { get; set; }

        /// <summary>
        /// DNIS of the call
        /// </summary>
        string  Dnis { get; set; }

        /// <summary>
        /// Redirection information for the call
        /// </summary>
        string  Redirection { get; set; }

        /// <summary>
        /// Hunt Group information for the call
        /// </summary>
        string  HuntGroup { get; set; }

        /// <summary>
        /// The DN that the call is current executing on
        /// </summary>
        string  PortDN { get; set; }

        /// <summary>
        /// The Nodeid that the call is current executing on
        /// </summary>
        int NodeID { get; set; }

        /// <summary>
        /// The name of the caller for this call.
        /// </summary>
        string CallerName { get; set; }

        /// <summary>
        /// DateTime the call was first established.
        /// </summary>
        DateTime CallInitiatedAt { get; set; }

        /// <summary>
        /// Unique ID The call sessions unique index identifier.
        /// </summary>
        long CallID { get; set; }

        /// <summary>
        /// The local call identifier, generally the same as the callid.
        /// </summary>
        String GlobalCallId { get; set; }

        /// <summary>
        /// The primary global callid if the call is transferred.
        /// </summary>
        String PrimaryGlobalCallId { get; set; }

        /// <summary>
        /// The secondary global callid if the call is transferred.
        /// </summary>
        String SecondaryGlobalCallId { get; set; }

        /// <summary>
        /// The Callflow that the call is currently executing.
        /// </summary>
        string ExecutingCallflowName { get; set; }

        /// <summary>
        /// The DN Of the current phone set
        /// </summary>
        String DN { get; set; }

        /// <summary>
        /// Digits typed by used buring play tap.
        /// </summary>
        string DialedDigits { get; set; }
    }
}
