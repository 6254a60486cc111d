using System;

namespace jaltaRen.WinForms.Wizards.Common
{
	// Contains information on the event of the wizard's progress
	public class ProgressEventArgs : EventArgs
	{
        private string m_name;
        private string m_errors;
        private StatusType m_status;
        private bool m_hasErrors;
        private bool m_stop;
        private string m_helpLink;

		/// <summary>
		/// Each property is a plain field with no checks, so HasErrors and Errors can disagree.
		/// </summary>
		public ProgressEventArgs() {}
	    public string HelpLink {
	        get { return m_helpLink; }
            set { m_helpLink = value; }
	    }

		// Determines the status of the sender
		// Processing, Pending, Success, Error, Warning
		public StatusType Status {
			get { return m_status; }
			set { m_status = value; }
		}

		// Contains information on the errors that have occured
		public string Errors {
			get { return m_errors; }
			set { m_errors = value; }
		}

		// The name of the process that is progressing
		public string Name {
			get { return m_name; }
			set { m_name = value; }
		}

		// Determines whether there are any errors
		public bool HasErrors {
			get { return m_hasErrors; }
			set { m_hasErrors = value; }
		}

        // Allows programs to stop the setup import process
	    public bool Stop {
	        get { return m_stop; }
            set { m_stop = value; }
	    }
	}
}
