/*
 * IEnumerator-shaped typed cursor: Current is meaningful only after MoveNext has returned true.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowEnumerator {
        Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow Current {
            get;
        }

        bool MoveNext();

        void Reset();
    }
}
