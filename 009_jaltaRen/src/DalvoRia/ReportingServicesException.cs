/*
 * A BusinessRuleException subtype with no members of its own; its three constructors pass their
 * arguments straight to the base.
 */
using System;
using jaltaRen.BAL;

namespace DalvoRia
{
	public class ReportingServicesException : BusinessRuleException
	{
		public ReportingServicesException() : base() { }
		public ReportingServicesException(string message) : base(message) { }
		public ReportingServicesException(string message, Exception inner) : base(message, inner) { }
	}
}
