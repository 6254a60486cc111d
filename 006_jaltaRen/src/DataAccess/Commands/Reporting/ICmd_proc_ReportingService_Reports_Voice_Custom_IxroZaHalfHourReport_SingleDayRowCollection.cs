/*
 * Mirrors the non-generic ICollection for its row type without deriving from it: count, sync
 * members and CopyTo. GetEnumerator returns the typed enumerator, which is enough for foreach to
 * walk the rows.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowCollection {
        int Count {
            get;
        }

        bool IsSynchronized {
            get;
        }

        object SyncRoot {
            get;
        }

        void CopyTo(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow[] array, int arrayIndex);

        ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowEnumerator GetEnumerator();
    }
}
