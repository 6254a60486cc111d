/*
 * Typed IEnumerator-style cursor: MoveNext advances and reports whether Current holds a row; Reset
 * rewinds.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowEnumerator {
        Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow Current {
            get;
        }

        bool MoveNext();

        void Reset();
    }
}
