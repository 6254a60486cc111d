/*
 * Groups the reporting module's shared search event arguments and enums as nested members of one
 * class, so callers name them through that class, such as enums.eReportType.
 */
using System;

namespace jaltaRen.Reporting.Enum
{
	public class enums
	{
		/// <summary>
		/// Carries the search text; the setter lets a handler replace it after construction.
		/// </summary>
		public class PerformSearchEventArgs : EventArgs
		{
			private string m_searchString;

			public string SearchString
			{
				get { return m_searchString; }
				set { m_searchString = value; }
			}

			public PerformSearchEventArgs(string searchString)
			{
				this.m_searchString = searchString;
			}
		}

		public enum eActiveButtons
		{
			Design,
			Preview,
			StartUp,
			RunReport
		}

		public enum eFileAction
		{
			New,
			Open,
			SaveAs,
			ManageReport
		}

		public enum eGridBase
		{
			RowData,
			ColumnHeader,
			TotalData,
			EntireColumn,
			EntireRow,
			None,
		}

		public enum eOwnship
		{
			Personal,
			Global
		}

		public enum ePageHeaderTypes
		{
			FONT = 1,
			TEXT = 2,
			INSERT_IMAGE = 3,
			DELETE_IMAGE = 4
		}

		/// <summary>
		/// Unknown is 0, so an unassigned eReportType field reads as Unknown.
		/// </summary>
		public enum eReportType
		{
			Unknown = 0,
			PerformanceByPeriod = 1,
			PerformanceByDevice = 2,
			AnsweringPoints = 3,
			Trace = 4,
			AgentSummary = 5
		}

		public enum eSaveType
		{
			Existing,
			New
		}

		public enum eStartType
		{
			NewReport,
			TemplateReport,
			RunReport,
			ExistingReport,
			None
		}
	}
}
