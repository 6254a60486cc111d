/*
 * Mirrors ICollection for its row type: Count, IsSynchronized, SyncRoot, and CopyTo into an array
 * at arrayIndex, plus a typed GetEnumerator for foreach.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowCollection {
        int Count {
            get;
        }

        bool IsSynchronized {
            get;
        }

        object SyncRoot {
            get;
        }

        void CopyTo(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow[] array, int arrayIndex);

        ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowEnumerator GetEnumerator();
    }
}
