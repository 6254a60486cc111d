using System;

namespace jaltaRen.WinForms.Wizards.Common
{
	// Contains data about the event of a wizard has completed
	public class CompletedEventArgs : EventArgs
	{
		private bool m_hasErrors;
		private string m_errors;

		/// <summary>
		/// HasErrors and Errors are set separately, so nothing keeps them consistent.
		/// </summary>
		public CompletedEventArgs() {}

		// Determines whether the sender has any errors
		public bool HasErrors {
			get { return m_hasErrors; }
			set { m_hasErrors = value; }
		}

		// Contains information on the errors
		public string Errors {
			get { return m_errors; }
			set { m_errors = value; }
		}
	}
}
