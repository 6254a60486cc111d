using System;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Client
{
    /// <summary>
    /// An employee's time-off request as the scheduler grants or previews it: the employee, the
    /// period, the time-off type, both parties' notes, its state, and whether the employee has
    /// withdrawn it meanwhile.
    /// </summary>
    public class TimeoftelviLor
    {
        public Guid EmployeeID { get; set; }

        public DateTime StartDateTime { get; set; }

        public DateTime EndDateTime { get; set; }

        public Guid TimeOffTypeID { get; set; }

        public string EmployeeNotes { get; set; }

        public string SupervisorNotes { get; set; }

        public RequestState RequestState { get; set; }

        public bool RequestWithdrawn { get; set; }
    }
}
