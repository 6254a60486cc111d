/*
 * Typed list contract built on the collection interface. It matches IList member for member, but
 * every signature uses the row type.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowList : ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        /// <summary>
        /// The indexer has both get and set, so a row can be replaced in place instead of by
        /// RemoveAt followed by Insert.
        /// </summary>
        Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow this[int index] {
            get; set;
        }

        int Add(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow value);

        int IndexOf(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow value);

        void Insert(int index, Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow value);

        void Remove(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphsRow value);

        void RemoveAt(int index);
    }
}
