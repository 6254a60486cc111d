/*
 * Event arguments wrapping a received-call event and caching its call identifier as a string.
 */
using jaltaRen.CallControl.Events;
using System;

namespace Elderix.Routing.Elderix
{
    public class MiTaiRingingEventArgs : EventArgs
    {
        public String CallID { get; private set; }

        public CallReceivedEvent callReceivedEvt {get; private set;}

        public MiTaiRingingEventArgs(CallReceivedEvent callReceivedEvt)
        {
            // Dereferences the argument immediately, so a null argument throws here.
            this.CallID = callReceivedEvt.CallID.ID;
            this.callReceivedEvt = callReceivedEvt;
        }
    }
}
