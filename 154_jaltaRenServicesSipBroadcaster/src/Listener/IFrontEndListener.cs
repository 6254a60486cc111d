/*
 * Contract for a startable, stoppable listener that reports agent connection changes.
 */
using System;

namespace jaltaRen.Services.SipBroadcaster.Listener {
    public interface IFrontEndListener {
        event EventHandler<ListenerEventArgs> OnServerAgentConnectionChanged;

        void Start();
        void Stop();
    }
}
