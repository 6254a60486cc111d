/*
 * Typed cursor in the IEnumerator shape: read Current only after MoveNext has returned true; Reset
 * is the restart hook.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowEnumerator {
        Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow Current {
            get;
        }

        bool MoveNext();

        void Reset();
    }
}
