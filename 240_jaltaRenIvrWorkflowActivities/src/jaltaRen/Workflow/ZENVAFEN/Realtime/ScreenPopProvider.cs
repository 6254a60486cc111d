using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;

namespace jaltaRen.Workflow.ZENVAFEN.Realtime
{
    /// <summary>
    /// The IVR's screen pop: a detail of a call (a call-info stream name and its value) handed on
    /// for the agent's screen. The link to the realtime server that shows it is the IVR host's
    /// (not in the tree): it takes each detail through ClientCallDetail.
    /// </summary>
    public class ScreenPopProvider
    {
        private readonly Token mToken = new Token(typeof(ScreenPopProvider));

        /// <summary>
        /// A call detail to be shown on the agent's screen.
        /// </summary>
        public event EventHandler<ScreenPopEventArgs> ClientCallDetail;

        /// <summary>
        /// Hands one detail of the call on the DN on; true when a listener took it.
        /// </summary>
        public bool SendClientCallDetail(DateTime callInitiatedAt, Guid mediaServerId, string dn, string callId, string globalCallId, string streamType, string value)
        {
            EventHandler<ScreenPopEventArgs> handler = ClientCallDetail;
            if (handler == null)
            {
                Logger.Log(Level.Debug, mToken, "No screen pop listener for {0} on {1} (media server {2})", streamType, dn, mediaServerId);
                return false;
            }

            long id;
            long.TryParse(callId, out id);
            handler(this, new ScreenPopEventArgs { PortDN = dn, CallId = id, GlobalCallID = globalCallId, CallInitiatedAt = callInitiatedAt, PropertyName = streamType, ValueData = value });
            return true;
        }
    }

    /// <summary>
    /// The one ScreenPopProvider of the process.
    /// </summary>
    public static class ScreenPopProviderSingleton
    {
        private static readonly ScreenPopProvider mInstance = new ScreenPopProvider();

        public static ScreenPopProvider Instance
        {
            get { return mInstance; }
        }
    }
}
