/*
 * Typed collection contract in the ICollection shape: Count, IsSynchronized, SyncRoot and CopyTo
 * into an array from arrayIndex. The typed GetEnumerator lets foreach iterate it directly.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowCollection {
        int Count {
            get;
        }

        bool IsSynchronized {
            get;
        }

        object SyncRoot {
            get;
        }

        void CopyTo(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow[] array, int arrayIndex);

        ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowEnumerator GetEnumerator();
    }
}
