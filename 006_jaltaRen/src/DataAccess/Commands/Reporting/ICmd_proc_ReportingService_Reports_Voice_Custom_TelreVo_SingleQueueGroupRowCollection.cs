/*
 * Typed collection contract in the ICollection shape: count, sync members and CopyTo. Its typed
 * GetEnumerator is what foreach binds to.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection {
        int Count {
            get;
        }

        bool IsSynchronized {
            get;
        }

        object SyncRoot {
            get;
        }

        void CopyTo(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow[] array, int arrayIndex);

        ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowEnumerator GetEnumerator();
    }
}
