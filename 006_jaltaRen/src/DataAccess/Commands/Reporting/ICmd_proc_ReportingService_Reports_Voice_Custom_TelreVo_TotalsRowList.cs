/*
 * Typed list contract extending the collection interface with the full non-generic IList member
 * set, typed to the row.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowList : ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow this[int index] {
            get; set;
        }

        int Add(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow value);

        int IndexOf(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow value);

        /// <summary>
        /// Insert and RemoveAt take positions, while Remove takes the row itself. Use IndexOf to
        /// turn a row into its position.
        /// </summary>
        void Insert(int index, Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow value);

        void Remove(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow value);

        void RemoveAt(int index);
    }
}
