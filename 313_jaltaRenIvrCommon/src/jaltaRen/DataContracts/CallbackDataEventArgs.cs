/*
 * Event data wrapping one callback data response; Response is publicly settable and may be null.
 */
using System;
using jaltaRen.Ivr.Common.DataContracts;
namespace jaltaRen.DataContracts
{
    public class CallbackDataEventArgs: EventArgs
    {
        public CallbackDataResponse Response { get; set; }
    }
}
