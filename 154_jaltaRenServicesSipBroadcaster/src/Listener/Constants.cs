using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Services.SipBroadcaster.Listener
{
    /// <summary>
    /// The Constants class is used as a container for common constants used in the OCSListener
    /// </summary>
    ///
    public class Constants
    {

        /// <summary>
        /// The NAME OCSLISTENER.  This constant is used by the MessageQueueHandler when sending messages back to the caller so the OCSManager knows whcih service it originated from.
        /// </summary>
        public const string OCS_LISTENER_SERVICE = "OCSListener";

        /// <summary>
        /// The PRIVATE_BUFFER_QUEUE, This is the private q that is used by when an outgoing message is failed to be written to its intended destination.  The failed message is sent to this queue to handle resend ocuurances if any
        /// </summary>
        public const string PRIVATE_BUFFER_QUEUE = "OCSListenerBuffer";

        /// <summary>
        /// The ORANDA_INTERFLOW, an ACD specific sip header
        /// </summary>
        public const string ORANDA_INTERFLOW = "InterflowLocation"; // Interflow orginal target where the call had intented to go

        /// <summary>
        /// The ORANDA_RESILIENCY_REDIRECT_TO.  A custom SIP Header value  identify the orginal target that the call resilieny vector had intenended to go.  The "original pre-redirected" target.
        /// </summary>
        public const string OrandaResiliencyRedirect = "ResiliencyRedirectTo";

        /// <summary>
        /// The ORANDA_ANI_DNIS_REDIRECT.  A custom SIP Header value identify the orginal target that the AniDnis had intenede to go
        /// </summary>
        public const string OrandaAniDnisRedirect = "AniDnisRedirectTo";

        /// <summary>
        /// The PFACDTAG, sip message tag header name and tag id.
        /// </summary>
        public const string PFACDTAG = "PF-ACDTag";

        /// <summary>
        /// The ORANDA_RELATED_CALLID, sip header tag that identifies the related call id for a ACD call.
        /// An ACD call typically is made up two calls (UUI Calls and Voice Session Calls), related. 
        /// </summary>
        public const string ORANDA_RELATED_CALLID = "RelatedACDCallID";

        /// <summary>
        /// The Resiliency Reason header value, used by OCS listener to identify a Resiliey related call
        /// </summary>
        public const string ResiliencyReason = "Redirected by Sip Broadcaster: Queue Resiliency";

        /// <summary>
        /// The SIP_DECLINED header value, used as a 302 redirect for UUI Ani Dnis redirect.  
        /// </summary>
        public const string SIP_DECLINED = "Decline";

        /// <summary>
        /// SIP History-Info header name during 302 redirect, P-History-Info for LYNC 2010.
        /// </summary>
        public const string SIP_HISTORYINFO = "History-Info";

        /// <summary>
        /// Automatic Callback Ms-Retarget prefix.
        /// </summary>
        public const string SIP_MSRETARGET = "ms-retarget-reason=forwarding,<";

        /// <summary>
        /// SIP reason, set to 302 to indicate forwarding in History-Info
        /// </summary>
        public const string SIP_FORWARD_REASON = "Reason=SIP%3Bcause%3D302";

        /// <summary>
        /// SIP hold string appended to the content of the Invite message during a hold.
        /// </summary>
        public const string SIP_HOLD_INACTIVE = "a=inactive";


        /// <summary>
        /// SIP Direction header request.
        /// </summary>
        public const string SIP_ISGATEWAY = "isGateway";

        /// <summary>
        /// SIP Header used to tag each conversation with a uniqiue id
        /// </summary>
        public const string SIP_CONVERSATIONID = "Ms-Conversation-ID";

        /// <summary>
        /// "Replaces" must be identical in Content-Type and Content-Header for . It is used to exchange SIP dialog identifier in Related: fetching.
        /// In a request containing a Replaces header field, the resulting dialog will not be added to a conversation window with any existing or new
        /// participant. This derives from the usual behavior of a BYE with Replaces. Therefore, new dialogs used to replace existing dialogs will not
        /// be added to conversation windows.
        /// </summary>
        public const string SIP_REPLACES = "Replaces";

        /// <summary>
        /// Agent and Call Listener look for Invite message before sending any message, a Invite is required to start the call.
        /// </summary>
        public const string SIP_INVITE = "INVITE";

        /// <summary>
        /// SIP tags on routing reference attributes indicating either ;opaque=app:voicemail means Unanswered Lync Call or ;automata means Satisifed Lync Call
        /// </summary>
        public const string SIP_OPAQUEAPPVOICEMAIL = ";opaque=app:voicemail";
        /// <summary>
        /// Both this tag and the voicemail tag above are matched as substrings of a routing
        /// reference, so each keeps its leading ';' to match only as a URI parameter and not inside
        /// the address itself.
        /// </summary>
        public const string SIP_AUTOMATA = ";automata";


        /// <summary>
        /// SIP Header, indicates this call or message contains media data
        /// </summary>
        public const string AudioContent = "m=audio";
        // format the hostname into the connection url.  A valid listener connection string is typically of the format"{tcp://host_name:port}"

        /// <summary>
        /// The ORANDA_CONNECTOR_AND_PORT, the oranda connection URI.
        /// </summary>
        public const string ORANDA_CONNECTOR = "net.tcp://{0}:{1}";
    }
}
