/*
 * Typed IList-style contract over the collection interface, with the row type in every member.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_SubmittedRDLReportRowList : ICmd_proc_ReportingService_SubmittedRDLReportRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        /// <summary>
        /// The read-write indexer replaces a row in place rather than by RemoveAt and Insert.
        /// </summary>
        Cmd_proc_ReportingService_SubmittedRDLReportRow this[int index] {
            get; set;
        }

        int Add(Cmd_proc_ReportingService_SubmittedRDLReportRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_SubmittedRDLReportRow value);

        int IndexOf(Cmd_proc_ReportingService_SubmittedRDLReportRow value);

        void Insert(int index, Cmd_proc_ReportingService_SubmittedRDLReportRow value);

        void Remove(Cmd_proc_ReportingService_SubmittedRDLReportRow value);

        void RemoveAt(int index);
    }
}
