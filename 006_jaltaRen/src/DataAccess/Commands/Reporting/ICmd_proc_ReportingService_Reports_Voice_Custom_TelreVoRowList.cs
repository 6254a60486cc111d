/*
 * Typed IList-style contract layered on the collection interface, with every member taking the row
 * type.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowList : ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow this[int index] {
            get; set;
        }

        /// <summary>
        /// Add returns an int, as in IList. IsReadOnly and IsFixedSize tell a caller whether the
        /// mutators may be used.
        /// </summary>
        int Add(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow value);

        int IndexOf(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow value);

        void Insert(int index, Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow value);

        void Remove(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow value);

        void RemoveAt(int index);
    }
}
