/*
 * Carries one call's identifying details, which only the constructor sets and other classes can
 * only read afterwards.
 */
using System;

namespace Elderix.Routing.Common
{
    public class CallSessionInfo {
        /// <summary>
        /// Arguments are stored unchecked, so null or empty values pass through as given.
        /// </summary>
        public CallSessionInfo(string ani, string dnis, string callId, string callerName) {
            Ani = ani;
            Dnis = dnis;
            CallId = callId;
            CallerName = callerName;
        }

        public String Ani { get; private set; }

        public String Dnis { get; private set; }

        public String CallId { get; private set; }

        public String CallerName { get; private set; }
    }
}
