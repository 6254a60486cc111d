/*
 * Declares IDateRange, a read-write start and end DateTime pair, and IRDLReport, which exposes a
 * report's file, content, name and device details, with its dates and time bounds as strings, plus
 * a settable login user, command, dates and filter.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Services;
using System.Web.Services.Protocols;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;



namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public interface IDateRange
	{
		/// <summary>
		/// The starting date of this date range.
		/// </summary>
		DateTime StartDate
		{
			get;
			set;
		}

		/// <summary>
		/// The ending date of this date range.
		/// </summary>
		DateTime EndDate
		{
			get;
			set;
		}
	}

	public interface IRDLReport
	{
		string RDLFile
		{
			get;
		}
		string ReportName
		{
			get;
		}
		string StartDateString
		{
			get;
		}
		string EndDateString
		{
			get;
		}
		string LowTimeIntervalString
		{
			get;
		}
		string HighTimeIntervalString
		{
			get;
		}
		string Reporting
		{
			get;
		}
		string DeviceName
		{
			get;
		}
		string FlatRequestDateString
		{
			get;
		}
		string LoginUserName
		{
			get;set;
		}
		string RDLContent
		{
			get;
		}
		string ExecuteCommand
		{
			get;set;
		}
		/// <summary>
		/// These repeat IDateRange's members, but IRDLReport does not extend IDateRange.
		/// </summary>
		DateTime StartDate
		{
			get;set;
		}
		DateTime EndDate
		{
			get;set;
		}
		string Filter 
		{
			get;set;
		}

	}
}
