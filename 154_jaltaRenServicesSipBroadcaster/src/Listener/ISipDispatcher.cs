using Microsoft.Rtc.Sip;

namespace jaltaRen.Services.SipBroadcaster.Listener {
    /// <summary>
    ///  Represents a dispatcher that determines how <see cref="Request"/>s and
    ///  <see cref="Response"/>s are handled. A dispatcher is assigned to a specific
    ///  <see cref="BaseSIPApplicationRole"/> when received by a sip message via OnRequestReceived or OnResponseReceived
    /// </summary>
    public interface ISipDispatcher {
        /// <summary>
        /// Called for each SIP request received; the matching response callback is
        /// OnResponseReceived.
        /// </summary>
        void OnRequestReceived(object sender, RequestReceivedEventArgs requestEventArgs);
        void OnResponseReceived(object sender, ResponseReceivedEventArgs responseEventArgs);
    }
}
