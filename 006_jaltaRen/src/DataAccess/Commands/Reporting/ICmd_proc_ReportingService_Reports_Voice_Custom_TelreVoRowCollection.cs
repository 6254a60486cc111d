/*
 * ICollection-shaped contract typed to its row. CopyTo writes the rows into an array starting at
 * arrayIndex, and GetEnumerator supports foreach.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowCollection {
        int Count {
            get;
        }

        bool IsSynchronized {
            get;
        }

        object SyncRoot {
            get;
        }

        void CopyTo(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow[] array, int arrayIndex);

        ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowEnumerator GetEnumerator();
    }
}
