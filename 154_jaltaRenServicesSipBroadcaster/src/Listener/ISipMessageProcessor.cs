/*
 * Queues SIP work for processing: a single request, a response together with its original request,
 * or an already built SipMessage.
 */
using jaltaRen.Services.SipBroadcaster.Sip;

namespace jaltaRen.Services.SipBroadcaster.Listener {
    public interface ISipMessageProcessor {
        void Enqueue(Microsoft.Rtc.Sip.Request request);
        void Enqueue(Microsoft.Rtc.Sip.Response response, Microsoft.Rtc.Sip.Request originalRequest);
        void Enqueue(SipMessage sipMessage);
    }
}
