/*
 * Obsolete TelephonyEvent that reports the literal string LINE_CONTROLLER as its controller ID and
 * adds nothing else.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    [Obsolete("This event was used by the old runtime engine.")]
    public class TelephonyPulse : TelephonyEvent
    {
        public override string ControllerID
        {
            get { return "LINE_CONTROLLER"; }
        }
    }
}
