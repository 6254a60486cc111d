/*
 * Publishes SipMessage instances for reporting and can be stopped.
 */
using jaltaRen.Services.SipBroadcaster.Sip;

namespace jaltaRen.Services.SipBroadcaster.Reporting {
    public interface IReporting {
        void PublishSIPMessage(SipMessage message);
        void Stop();
    }
}
