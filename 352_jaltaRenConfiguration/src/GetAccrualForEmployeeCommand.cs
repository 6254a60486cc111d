using System;
using Csla;
using Csla.Data;
using System.Data.Common;
using System.Data.SqlClient;

using jaltaRen.CCS.Common.Accrual;

/// <summary>
/// Gets an employee's accrual for one time-off type on one day, as a CSLA command. The constructor
/// stores the inputs, DataPortal_Execute passes them to AccrualData, and callers read Value
/// afterward.
/// </summary>
[Serializable()]
public class GetAccrualForEmployeeCommand : CommandBase
{
	#region Constructor

	public GetAccrualForEmployeeCommand(
		Guid	employeeID,
		Guid	timeoffTypeID,
		DateTime date,
		string	connectionString)
	{
		mEmployeeID = employeeID;
		mTimeoffTypeID = timeoffTypeID;
		// The time of day is dropped, so only the calendar date is passed on.
		mDate = date.Date;
		mConnectionString = connectionString;
	}

	#endregion

	#region Execute method
	
	protected override void DataPortal_Execute()
	{
		Value = AccrualData.GetAccrualForEmployeeAtSpecificDate(mEmployeeID, mTimeoffTypeID, mDate, mConnectionString);			
	}

	#endregion

	#region Fields

	readonly string mConnectionString;
	readonly DateTime mDate;
	readonly Guid mEmployeeID;
	readonly Guid mTimeoffTypeID;

	#endregion

	#region Properties


	/// <summary>
	/// Stays 0 until the command has executed.
	/// </summary>
	public float Value
	{
		get;
		private set;
	}
	#endregion

}
