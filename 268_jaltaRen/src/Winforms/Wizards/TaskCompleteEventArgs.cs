using System;

namespace jaltaRen.WinForms.Wizards
{
	/// <summary>
	/// Result of a task. HasErrors is not derived from Errors or Warnings, and strings that are
	/// never set stay null.
	/// </summary>
	public class TaskCompleteEventArgs: System.EventArgs
	{

		private string m_warnings;
		private bool m_hasErrors;
		private string m_errors;

		public TaskCompleteEventArgs()
		{
			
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
		/// A string containing the error message (if any) that was returned by an enterprise service.
		/// </summary>
		public string Errors
		{
			get{return m_errors;}
			set{m_errors = value;}
		}

		/// <summary>
		/// A string containing any warnings that the task logs.
		/// </summary>
		public string Warnings
		{
			get{return m_warnings;}
			set{m_warnings = value;}
		}
	}
}
