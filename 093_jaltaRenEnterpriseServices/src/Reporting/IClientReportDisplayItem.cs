using System;
using jaltaRen.Lookup;


namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	/// <summary>
	/// Values a client shows for one report entry, including its state, its unique ID and the file
	/// name of its data set.
	/// </summary>
	public interface IClientReportDisplayItem
	{
		/// <summary>
		/// Display name for the report
		/// </summary>
		string ReportName
		{
			get;
		}
		Lookup.NodeFamilies NodeFamilyKey
		{
			get;
		}
		string MediaServerName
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
		string Status
		{
			get;
		}
		States StateKey
		{
			get;
		}
		Guid ReportUniqueID
		{
			get;
		}

		string DataSetFileName
		{
			get;
		}

		/// <summary>
		/// Provide the identifier for the flexible report being created
		/// </summary>
		Guid FlexibleReportIdentifier
		{
			get; 
		}

	}
}
