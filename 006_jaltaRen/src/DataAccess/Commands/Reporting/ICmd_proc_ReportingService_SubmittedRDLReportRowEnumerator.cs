/*
 * Typed cursor; MoveNext must return true before Current is read.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_SubmittedRDLReportRowEnumerator {
        Cmd_proc_ReportingService_SubmittedRDLReportRow Current {
            get;
        }

        bool MoveNext();

        void Reset();
    }
}
