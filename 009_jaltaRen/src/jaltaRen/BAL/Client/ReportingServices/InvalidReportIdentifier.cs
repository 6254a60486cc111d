/*
 * Exception type derived from ReportingServicesException whose three constructors pass an optional
 * message and an optional inner exception straight to the base class.
 */
using System;

namespace jaltaRen.BAL.Client.ReportingServices
{
	/// <summary>
	/// Summary description for InvalidReportIdentifier.
	/// </summary>
	public class InvalidReportIdentifier : ReportingServicesException
	{
		public InvalidReportIdentifier()
		{
		}

		public InvalidReportIdentifier(string message) : base(message)
		{
		}

		public InvalidReportIdentifier(string message, Exception inner) : base(message, inner)
		{
		}

	}
}
