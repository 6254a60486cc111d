/*
 * Holds the ReportWriter settings: a report counter and the reports directory.
 */
using System;

namespace jaltaRen.Server.Registry
{
	public class ReportWriter : V46110ZENVAFENBase
	{
		protected const string S_REPORT_WRITER = "ReportWriter";
		protected const string S_REPORTS_DIRECTORY = "ReportsDirectory";
		protected const string S_REPORT_COUNTER = "ReportCounter";

    public ReportWriter () :base (S_REPORT_WRITER)
		{
		}

		public int ReportCounter
		{
			get
			{
				return Convert.ToInt32(GetValue(S_REPORT_COUNTER , 0));
			}
			set
			{
				// Negatives and int.MaxValue are saved as 0, so setting the counter to
				// int.MaxValue stores 0 instead.
				if ((value < 0) | (value == int.MaxValue))
				{
					value = 0;
				}
				
				SetValue(S_REPORT_COUNTER , value);
			}
		}
		public string ReportsDirectory
		{
			get
			{
				// The value name doubles as the fallback, so an unset directory reads as the
				// relative name "ReportsDirectory".
				return Convert.ToString(GetValue(S_REPORTS_DIRECTORY , S_REPORTS_DIRECTORY));
			}
			set
			{
				SetValue(S_REPORTS_DIRECTORY , value);
			}
		}
	}
}
