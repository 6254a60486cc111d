/*
 * Typed cursor: read Current only after MoveNext returns true; Reset restarts.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowEnumerator {
        Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow Current {
            get;
        }

        bool MoveNext();

        void Reset();
    }
}
