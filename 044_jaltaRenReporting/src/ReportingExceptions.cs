/*
 * Two exception types, one for failed printing and one for failed mailing, each built empty or
 * with a message.
 */
using System;

namespace jaltaRen.Reporting
{
	public class ReportingFailedPrintingException : Exception
	{
		public ReportingFailedPrintingException()
		{
		}

		public ReportingFailedPrintingException(string message) : base(message)
		{
		}
	}

	public class ReportingFailedMailingException : Exception
	{
		public ReportingFailedMailingException()
		{
		}

		public ReportingFailedMailingException(string message) : base(message)
		{
		}
	}
}
