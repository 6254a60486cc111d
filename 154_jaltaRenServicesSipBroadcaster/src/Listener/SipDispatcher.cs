/*
 * Proxies SIP traffic seen by the server agent. Each request goes to the message processor and is
 * forwarded on a new non-forking branch. Each response goes to the processor with its originating
 * request and is relayed back through the server transaction. Before a response is relayed,
 * ResiliencyRedirect may turn a failed initial audio INVITE into a 302. The 302 points the caller
 * at a resilient destination, configured per destination or globally.
 */
using System;
using Microsoft.Rtc.Sip;

using StandardHeaderType = Microsoft.Rtc.Sip.Header.StandardHeaderType;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.SipBroadcaster.Listener
{
    internal class SipDispatcher : ISipDispatcher
    {
        #region private memebers

        private readonly ISipMessageProcessor mMessageProcessor;
        /// <summary>
        /// Source of the per-destination and global resilient targets used by GetResilientDn.
        /// </summary>
        private readonly SipConfigManager mSipConfig = new SipConfigManager();

        #endregion // private members

        #region .ctor

        public SipDispatcher(ISipMessageProcessor sipMessageProcessor)
        {
            if (sipMessageProcessor == null)
            {
                throw new ArgumentNullException("sipMessageProcessor");
            }

            mMessageProcessor = sipMessageProcessor;
        }

        #endregion

        #region ISIp Dispatcher

        /// <summary>
        /// This method is called whenever a sip message has been received by the sip listener.
        /// Forwards the message to whatever environment has been registered.
        /// </summary>
        /// <param name="sender">The ServerAgent handle responsible for handling the Sip Stack for this Listener</param>
        /// <param name="requestEventArgs">The Sip Message that has been received.</param>
        public void OnRequestReceived(object sender, RequestReceivedEventArgs requestEventArgs)
        {
            var request = requestEventArgs.Request;

            // The request is queued before forwarding, so the processor sees it even if forwarding
            // fails; forwarding errors are only logged.
            mMessageProcessor.Enqueue(request);

            // Forward Sip request 
            try
            {
                requestEventArgs.ServerTransaction.EnableForking = false;
                request.SimpleProxy = true;

                requestEventArgs.ServerTransaction.CreateBranch().SendRequest(request);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Forwarding SIP Request failed - Error: {0} ", ex);
            }
        }

        /// <summary>
        /// This method is called whenever a sip reply has been received by the sip listener.
        /// Forwards the message to whatever environment has been registered.
        /// </summary>
        /// <param name="sender">The ServerAgent handle responsible for handling the Sip Stack for this Listener</param>
        /// <param name="responseEventArgs">The respose Sip Message that has been received.</param>
        public void OnResponseReceived(object sender, ResponseReceivedEventArgs responseEventArgs)
        {
            // Runs first so the processor and the caller both receive the rewritten response when
            // a redirect applies. Errors from Enqueue or SendResponse are not caught here.
            ResiliencyRedirect(responseEventArgs);

            var response = responseEventArgs.Response;
            var request = responseEventArgs.ClientTransaction.Request;

            mMessageProcessor.Enqueue(response, request);
            responseEventArgs.ClientTransaction.ServerTransaction.SendResponse(response);
        }

        private void ResiliencyRedirect(ResponseReceivedEventArgs responseEventArgs)
        {
            try
            {
                var response = responseEventArgs.Response;
                var request = responseEventArgs.ClientTransaction.Request;

                // Only INVITE requests are redirected.
                if (request.StandardMethod != Request.StandardMethodType.Invite)
                {
                    return;
                }

                // Continues for status 380 or any code of 400 and above; for example 486
                // continues, while 200 or 302 returns.
                if (response.StatusCode < 400 && response.StatusCode != 380)
                {
                    return;
                }

                // A To tag means the INVITE belongs to an existing dialog, so only initial INVITEs
                // are redirected.
                var toTag =SipDispatchHelper.GetTag( request.AllHeaders.FindFirst(StandardHeaderType.To).Value);
                if(string.IsNullOrEmpty(toTag) == false)
                {
                    return;
                }

                // Only requests whose SDP body offers an audio media line qualify.
                if (request.Content.Contains("m=audio") == false)
                {
                    return;
                }

                // A forwarding address in the headers takes precedence; otherwise the To address
                // is the destination.
                var forwardingSipAddress = ServiceUtility.GetForwardingAddress(request.AllHeaders);
                if (string.IsNullOrEmpty(forwardingSipAddress))
                {
                    forwardingSipAddress = SipDispatchHelper.GetSipAddress(request.AllHeaders.FindFirst(StandardHeaderType.To).Value);
                }

                var resilientDn = GetResilientDn(forwardingSipAddress);
                if (string.IsNullOrEmpty(resilientDn))
                {
                    Logger.Log(Level.Fatal,string.Format("Queue Resiliency - Skip redirecting calls for the destination {0}: No Resilient DN has been configured for the destinatio {0}.", forwardingSipAddress));
                    return;
                }

                // Stops a call from being redirected to the destination it was already going to;
                // the comparison ignores case.
                if (resilientDn.Equals(forwardingSipAddress, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                var callId = request.AllHeaders.FindFirst(StandardHeaderType.CallId).Value;
                var callSeq = request.AllHeaders.FindFirst(StandardHeaderType.CSeq).Value;

                Logger.Log(Level.Info,string.Format("Redirecting Call from {0} to {1} - CallId:[{2}] CallSeq:[{3}] StatusCode:[{4}], ReasonPhrase:[{5}]", forwardingSipAddress, resilientDn, callId, callSeq, response.StatusCode, response.ReasonPhrase));

                var renewedReasonPhrase = string.Format("Redirected by SIP Listener: Queue Resiliency - {0} {1}", response.StatusCode, response.ReasonPhrase);

                // The failure becomes a 302, and its reason phrase keeps the original code and
                // phrase. The Contact header carries the resilient target in angle brackets. Any
                // exception is logged, and the response goes on in whatever state it had reached.
                response.StatusCode = 302;
                response.ReasonPhrase = renewedReasonPhrase;
                response.AllHeaders.Add(new Header(Header.StandardHeaderType.Contact, "<" + resilientDn + ">"));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,"Queue Resiliency - Impossible to redirect call on SIP Response - {0} ", ex);
            }
        }

        /// <summary>
        /// Looks up the destination's SIP address first, then its line URI, then the global
        /// setting. Returns an empty string when none is configured.
        /// </summary>
        private string GetResilientDn(String destination)
        {
            var sipAddress = ServiceUtility.ExtractSipAddress(destination);
            var resilientDn = mSipConfig.GetResilientDn(sipAddress);
            if (string.IsNullOrEmpty(resilientDn) == false)
            {
                return resilientDn;
            }

            var lineUri = ServiceUtility.ExtractLineUri(destination);
            resilientDn = mSipConfig.GetResilientDn(lineUri);
            if (string.IsNullOrEmpty(resilientDn) == false)
            {
                return resilientDn;
            }


            var globalResilientDn = mSipConfig.GlobalResilientDn;
            if (string.IsNullOrEmpty(globalResilientDn))
            {
                return string.Empty;
            }
            return globalResilientDn;
        }
        #endregion // ISIp Dispatcher Implementation
    }
}
