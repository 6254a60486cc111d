using System;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;

namespace jaltaRen.WinForms.Wizards
{
	/// <summary>
	/// Result of a summarization run. HasErrors is stored separately rather than derived from
	/// Errors, so senders set both.
	/// </summary>
	public class SummarizeCompleteEventArgs: System.EventArgs
	{
		private TimeSpan m_totalProcessingTime;
		private bool m_hasErrors;
		private string m_errors;
		private bool hadNoData;

		/// <summary>
		/// Leaves HasErrors false, Errors null and the processing time zero.
		/// </summary>
		public SummarizeCompleteEventArgs()
		{
			
		}

		public SummarizeCompleteEventArgs(bool hasErrors, string errors, TimeSpan totalProcessingTime)
		{
			m_hasErrors = hasErrors;
			m_errors = errors;
			m_totalProcessingTime = totalProcessingTime;
		}

		/// <summary>
	    /// The Total Processing time for the summarization job
	    /// </summary>
		public System.TimeSpan TotalProcessingTime
		{
			get{return m_totalProcessingTime;}
			set{m_totalProcessingTime = value;}
		}

		/// <summary>
	    /// Indicates whether or not there are any errors to report.
	    /// </summary>
		public bool HasErrors
		{
			get{return m_hasErrors;}
			set{m_hasErrors = value;}
		}

		/// <summary>
		/// A string containing the error message (if any) that was returned by the Summarization Manager.
		/// </summary>
		public string Errors
		{
			get{return m_errors;}
			set{m_errors = value;}
		}

        /// <summary>
        /// Neither constructor sets this, so it stays false unless assigned.
        /// </summary>
        public bool HadNoDataForTimerange
        {
            get { return hadNoData; }
            set { hadNoData = value;}
        }
	}

    public class SummarizeStatusUpdateEventArgs : System.EventArgs
    {

        /// <summary>
        /// Null until the sender assigns it.
        /// </summary>
        public CheckSummarizeStatusResponse CheckStatusResponse { get; set; }

        public SummarizeStatusUpdateEventArgs()
        {
        }


    }


}
