/*
 * A SocketServer that, when its first argument is a SessionState, stores it and calls dp(0) on
 * itself once during construction.
 */
namespace SqlFunctions {
    sealed class ProtocolSession : SocketServer, ISessionHandler {
        private SessionState session;

        public ProtocolSession(object first, object second)
            : base(first, second) {
            bool isSession = first is SessionState;
            if (isSession) {
                this.session = (SessionState)first;
                // An Asn1Exception from that call is swallowed, so construction still completes.
                try {
                    ((IStateHandler)this).dp(0);
                }
                catch (Asn1Exception) {
                }
            }
        }
    }
}
