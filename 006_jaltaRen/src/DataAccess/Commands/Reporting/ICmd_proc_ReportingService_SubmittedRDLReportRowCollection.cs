/*
 * Typed ICollection-style contract: Count, sync members and CopyTo, plus a typed GetEnumerator for
 * foreach.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_SubmittedRDLReportRowCollection {
        int Count {
            get;
        }

        bool IsSynchronized {
            get;
        }

        object SyncRoot {
            get;
        }

        void CopyTo(Cmd_proc_ReportingService_SubmittedRDLReportRow[] array, int arrayIndex);

        ICmd_proc_ReportingService_SubmittedRDLReportRowEnumerator GetEnumerator();
    }
}
