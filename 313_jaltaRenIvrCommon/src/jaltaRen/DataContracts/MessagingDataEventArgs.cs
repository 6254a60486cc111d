/*
 * Event data wrapping one messaging data response; Response is publicly settable and may be null.
 */
using System;
using jaltaRen.Ivr.Common.DataContracts;
namespace jaltaRen.DataContracts
{
    public class MessagingDataEventArgs : EventArgs
    {
        public MessagingDataResponse Response { get; set; }
    }
}
