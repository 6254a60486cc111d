/*
 * Event arguments that carry one DataResponse to event handlers.
 */
using System;
using jaltaRen.CallControl.Events;

namespace Elderix.Routing.Common.Reporting.Data
{
    public class DataEventArgs : EventArgs
    {
        public DataResponse Response { get; set; }
    }


}
