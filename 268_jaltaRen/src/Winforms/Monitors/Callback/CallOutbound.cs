/*
 * Serializable holder for one outbound call: its integer ID and the destinations it goes from and
 * to.
 */
using System;

namespace jaltaRen.WinForms.Monitors.Callback
{
    [Serializable()]
    public class CallOutbound
    {
        public CallOutbound()
        {
        }
        public int CallID { get; set; }

        public string FromDestination { get; set; }

        public string ToDestination { get; set; }
    }
}
