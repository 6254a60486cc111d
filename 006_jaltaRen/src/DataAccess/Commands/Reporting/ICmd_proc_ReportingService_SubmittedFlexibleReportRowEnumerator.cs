/*
 * IEnumerator-shaped cursor; read Current only after MoveNext returns true.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_SubmittedFlexibleReportRowEnumerator {
        Cmd_proc_ReportingService_SubmittedFlexibleReportRow Current {
            get;
        }

        bool MoveNext();

        void Reset();
    }
}
