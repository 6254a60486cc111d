/*
 * Keeps one report schedule as a business object backed by a DSReporting dataset that is fetched
 * from and sent to the enterprise reporting service. Constructors given an ID call Load, which
 * fetches the schedule row plus its device-association rows and copies them into fields through
 * SetupProperties. The culture-only constructor makes a fresh ID and loads nothing. Callers change
 * properties and association lists, then Save copies the fields back into the same dataset through
 * SetSchedulePropertiesToDS, sends it as an add or an update, and reloads. Other methods each send
 * a single request to the service to list reports, delete reports in bulk, delete a schedule or
 * run it at once, and turn an error response into an ESException.
 */
using System;
using System.Data;
using System.Collections;
using System.Resources;
using jaltaRen.Interfaces;
using jaltaRen.ResourceManagerNS;
using jaltaRen.Lookup;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.BAL.Client.ReportingServices
{
	public class ReportSchedule : IValidate
	{
		#region Data Members

		/// <summary>
		/// The schedule's key. It keys the schedule row, every device-association row written by
		/// AddNewDeviceAssoicationRow, and the row filters used when syncing devices. Only
		/// constructors set it.
		/// </summary>
		private Guid m_ScheduleUniqueID;
		private string m_Name = string.Empty;
		private DateTime m_RunNextDate;
		private DateTime m_FromDate;
		private Guid m_UserKey;
		private string m_UserName = string.Empty;
		/// <summary>
		/// Enum keys are stored in the dataset as their int values and cast back on load. The
		/// description fields beside them are filled only from loaded rows, and Save writes them
		/// back unchanged.
		/// </summary>
		private RunTimes m_RunTimeKey;
		private string m_RunTimeKeyDescription = string.Empty;
		private TimeSpans m_TimeSpanKey;
		private string m_TimeSpanKeyDescription = string.Empty;
		private TimeIntervals m_StartIntervalKey;
		private string m_StartIntervalKeyDescription = string.Empty;
		private bool m_ExcelDistIncludeChart;
		private Guid m_ExcelDistMailGroupKey;
		private string m_ExcelDestMailGroupName = string.Empty;
		private bool m_ExcelDistPrintOut;
		private Guid m_ExcelDistMailContactKey;
		/// <summary>
		/// Null or empty is saved as a null column.
		/// </summary>
		private string m_ExcelDistEmailSpecifiedAddress;
		private ReportScheduleTypes m_ScheduleType;

		private PFResourceManager rm = new PFResourceManager();
		/// <summary>
		/// Working copy shared by Load, SetupProperties, GetScheduleRow and the device sync
		/// methods. Load replaces it with the service's dataset, and Save sends this same object.
		/// </summary>
		private jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting m_DSReporting = new DSReporting();
		/// <summary>
		/// Report IDs queued by AddReportUniqueIDForDeletion and sent together by DeleteReports.
		/// </summary>
		private ArrayList m_DeleteItems = new ArrayList();
		/// <summary>
		/// Set true by GetScheduleRow when the dataset has no schedule row. Save then sends an add
		/// request instead of an update.
		/// </summary>
		private bool m_IsNewSchedule;

		/// <summary>
		/// Device keys used for the Email schedule type; when saving, they are matched against the
		/// FKDevice column in string form. The 6120 list holds FKGuidDevice values as strings and
		/// is used for the Print6120 type.
		/// </summary>
		private ArrayList m_AssociatedEmployeeGroups = new ArrayList();
		private ArrayList m_AssociatedTeams = new ArrayList();
		private ArrayList m_AssociatedAgentGroups = new ArrayList();
		private ArrayList m_Associated6120Shedules = new ArrayList();
		/// <summary>
		/// Sent with load and display requests. The Guid-only constructor sets it to en-US.
		/// </summary>
		private string m_CultureString;

		#endregion
		#region Props

		public ArrayList Associated6120Schedules
		{
			get { return m_Associated6120Shedules; }
			set { m_Associated6120Shedules = value; }
		}

		public ArrayList AssociatedTeams
		{
			get	{ return m_AssociatedTeams;	}
			set	{ m_AssociatedTeams = value; }
		}

		public ArrayList AssociatedAgentGroups
		{
			get { return m_AssociatedAgentGroups; }
			set	{ m_AssociatedAgentGroups = value; }
		}

		public ArrayList AssociatedEmployeeGroups
		{
			get{ return m_AssociatedEmployeeGroups; }
			set { m_AssociatedEmployeeGroups = value; }
		}

		public ReportScheduleTypes ScheduleType
		{
			get	{ return m_ScheduleType; }
			set { m_ScheduleType = value; }
		}

		public string ExcelDistEmailSpecifiedAddress
		{
			get { return m_ExcelDistEmailSpecifiedAddress; }
			set { m_ExcelDistEmailSpecifiedAddress = value; }
		}

		public Guid ExcelDistMailContactKey
		{
			get	{ return m_ExcelDistMailContactKey;	}
			set	{ m_ExcelDistMailContactKey = value; }
		}

		/// <summary>
		/// Read-only: a constructor sets it either to the given ID or to a new Guid.
		/// </summary>
		public Guid ScheduleUniqueID
		{
			get { return m_ScheduleUniqueID; }
		}
		
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// Filled only from the loaded row. Save stamps the row with the current time instead of
		/// using this value.
		/// </summary>
		public DateTime RunNextDate
		{
			get { return m_RunNextDate; }
		}

		/// <summary>
		/// Keeps its previous value when the loaded row has a null from-date.
		/// </summary>
		public DateTime FromDate
		{
			get	{ return m_FromDate; }
			set { m_FromDate = value; }
		}

		public Guid UserKey
		{
			get { return m_UserKey; }
			set { m_UserKey = value; }
		}

		/// <summary>
		/// Filled from the loaded row's login user name. Changing UserKey does not update it until
		/// the next load.
		/// </summary>
		public string UserName
		{
			get	{ return m_UserName; }
		}

		public RunTimes RunTimeKey
		{
			get { return m_RunTimeKey; }
			set { m_RunTimeKey = value; }
		}

		public string RunTimeKeyDescription
		{
			get { return m_RunTimeKeyDescription; }
		}

		public TimeSpans TimeSpanKey
		{
			get { return m_TimeSpanKey; }
			set	{ m_TimeSpanKey = value; }
		}

		public string TimeSpanKeyDescription
		{
			get	{ return m_TimeSpanKeyDescription; }
		}

		public TimeIntervals StartIntervalKey
		{
			get	{ return m_StartIntervalKey; }
			set { m_StartIntervalKey = value; }
		}

		public string StartIntervalKeyDescription
		{
			get	{ return	m_StartIntervalKeyDescription; }
		}

		public bool ExcelDistIncludeChart
		{
			get { return m_ExcelDistIncludeChart; }
			set { m_ExcelDistIncludeChart = value; }
		}

		public bool ExcelDistPrintOut
		{
			get { return m_ExcelDistPrintOut; }
			set { m_ExcelDistPrintOut = value; }
		}

		public Guid ExcelDistMailGroupKey
		{
			get { return m_ExcelDistMailGroupKey; }
			set { m_ExcelDistMailGroupKey = value; }
		}

		/// <summary>
		/// Read from the loaded row's MailGroupName when present. Setting ExcelDistMailGroupKey
		/// does not change it.
		/// </summary>
		public string ExcelDestMailGroupName
		{
			get	{ return m_ExcelDestMailGroupName; }
		}

		#endregion
		#region Ctor

		/// <summary>
		/// Loads at once, so a failed service call or an error response throws from the
		/// constructor.
		/// </summary>
		public ReportSchedule(Guid scheduleID, string cultureString)
		{
			m_CultureString = cultureString;
			m_ScheduleUniqueID = scheduleID;
			Load();	
		}

		/// <summary>
		/// Constructor for new objects
		/// </summary>
		public ReportSchedule(string cultureString)
		{
			// Nothing is loaded, so the dataset starts empty and the first Save adds the schedule.
			m_CultureString = cultureString;
			m_ScheduleUniqueID = Guid.NewGuid();
		}

		/// <summary>
		/// Same as the culture constructor, but the culture is fixed to en-US.
		/// </summary>
		public ReportSchedule(Guid scheduleID)
		{
			m_ScheduleUniqueID = scheduleID;
			m_CultureString = "en-US";
			Load();	
		}

		#endregion
		#region Methods

		//Validate
		public void Validate()
		{
			// Checks the user key before the name, so when both are missing the user-ID exception
			// is the one raised. Save does not call this, so callers must call it themselves.
			ValidateUserID();
			ValidateScheduleName();
		}

		//Save
		public void Save()
		{
			// Properties must reach the dataset first, because this call is also what sets
			// m_IsNewSchedule, through GetScheduleRow.
			SetSchedulePropertiesToDS();

			// A new service client is created on each call.
			EnterpriseReportingService svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();

			try
			{
				if(m_IsNewSchedule)
				{
					AddReportScheduleRequest req = new AddReportScheduleRequest();
					AddReportScheduleResponse resp = new AddReportScheduleResponse();

					// The whole working dataset is sent, including the schedule row and its
					// device-association rows.
					req.ReportingDataSet = m_DSReporting;
					resp = svc.AddReportSchedule(req);
					if (resp.HasErrors)
						throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);
				}
				else
				{
					UpdateReportScheduleRequest req = new UpdateReportScheduleRequest();
					UpdateReportScheduleResponse resp = new UpdateReportScheduleResponse();

					req.ReportingDataSet = m_DSReporting;
					resp = svc.UpdateReportSchedule(req);
					if (resp.HasErrors)
						throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);
				}
				// Reloading replaces the working dataset with the server's copy and refreshes the
				// read-only fields from it.
				Load();
			}
			catch 
			{
				// The catch only rethrows, so service errors reach the caller unchanged.
				throw;
			}
		}

		/// <summary>
		/// Returns the service's display dataset of reports for this schedule, requested with this
		/// object's culture and ID.
		/// </summary>
		public DSClientReportDisplay GetReportsForScheduleForDisplay()
		{
			EnterpriseReportingService svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();

			try
			{
				GetReportsForScheduleForDisplayRequest req = new GetReportsForScheduleForDisplayRequest();
				req.CultureString = m_CultureString;
				req.ScheduleID = m_ScheduleUniqueID;
				GetReportsForScheduleForDisplayResponse resp = svc.GetReportsForScheduleForDisplay(req);

				if (resp.HasErrors)
					throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);
				
				return resp.ClientDisplayReportDataSet;
			}
			catch 
			{
				throw;
			}
		}

		public void AddReportUniqueIDForDeletion(Guid reportUniqueID)
		{
			// Nothing is sent here, because IDs wait for DeleteReports. Duplicates are queued as
			// given.
			this.m_DeleteItems.Add(reportUniqueID);
		}

		public int DeleteReports()
		{
			EnterpriseReportingService svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();

			try
			{
				DeleteReportsInBulkRequest req = new DeleteReportsInBulkRequest();
				DeleteReportsInBulkResponse resp = new DeleteReportsInBulkResponse();
				// The queued list itself is passed as the request's ID list.
				req.ReportIDs = this.m_DeleteItems;
				resp = svc.DeleteReportsInBulk(req);

				if (resp.HasErrors)
					throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);
				
				// The count comes from the service, not from the number of queued IDs.
				return resp.TotalReportsDeleted;

			}
			catch 
			{
				throw;
			}
			finally
			{
				// Runs on success and on failure alike, so after a failed call the IDs must be
				// queued again before retrying.
				m_DeleteItems.Clear();
			}
		}

		/// <summary>
		/// Deletes the schedule whose ID is passed, which need not be this object's own ID. This
		/// object's fields and dataset are left as they were.
		/// </summary>
		public void Delete(Guid scheduleUniqueID)
		{
			EnterpriseReportingService svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();

			try
			{
				DeleteReportScheduleRequest req = new DeleteReportScheduleRequest();
				DeleteReportScheduleResponse resp = new DeleteReportScheduleResponse();
				req.ScheduleID = scheduleUniqueID;
				resp = svc.DeleteReportSchedule(req);

				if (resp.HasErrors)
					throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);
			}
			catch 
			{
				throw;
			}
		}

		public void ExecuteNow(DateTime startDate, DateTime endDate)
		{
			// Equal dates pass. A start later than the end, even by one tick, throws before any
			// service call.
			if(DateTime.Compare(startDate, endDate) > 0)
			{
				throw new InvalidDateRangeException(rm.GetString("strInvalidDateRange"));
			}

			EnterpriseReportingService svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
			
			try
			{
				ExecuteScheduleNowRequest req = new ExecuteScheduleNowRequest();
				ExecuteScheduleNowResponse resp = new ExecuteScheduleNowResponse();
				req.EndDate = endDate;
				req.StartDate = startDate;
				// Only the ID and the two dates are sent, so unsaved property changes on this
				// object play no part in the run.
				req.ScheduleID = m_ScheduleUniqueID;
				resp = svc.ExecuteScheduleNow(req);

				if (resp.HasErrors)
					throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);
			}
			catch 
			{
				throw;
			}
		}

		/// <summary>
		/// Returns a dataset containing all the report schedules for a user, should be used mainly for drop downs or other
		/// lists.
		/// </summary>
		public static DSReporting GetReportSchedulesForUserKey(Guid userKey)
		{
			// Static: it needs no instance, touches no schedule state, and returns the service's
			// dataset as it comes.
			EnterpriseReportingService svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
			
			try
			{
				GetAllReportSchedulesForUserRequest req = new GetAllReportSchedulesForUserRequest();
				GetAllReportSchedulesForUserResponse resp = new GetAllReportSchedulesForUserResponse();
				req.UserID = userKey;
				resp = svc.GetAllReportSchedulesForUser(req);

				if (resp.HasErrors)
					throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);

				return resp.ReportingDataSet;
			}
			catch 
			{
				throw;
			}
		}

		private void Load()
		{
			EnterpriseReportingService svc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();

			try
			{
				GetSingleReportScheduleRequest req = new GetSingleReportScheduleRequest();
				req.CultureString = m_CultureString;
				req.ScheduleID = m_ScheduleUniqueID;
				GetSingleReportScheduleResponse resp = svc.GetSingleReportSchedule(req);

				if (resp.HasErrors)
					throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(resp.Error);

				// The service dataset replaces the working copy as a whole, dropping any pending
				// local row changes, before fields are copied from it.
				m_DSReporting = resp.ReportingDataSet;
				SetupProperties();
			}
			catch 
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the first row of the schedule table. With no rows, it builds a detached row
		/// keyed by this schedule's ID and flags the schedule as new; only
		/// SetSchedulePropertiesToDS adds that row to the table. For example, a schedule built with
		/// the culture-only constructor has an empty table, so its first Save takes this branch.
		/// </summary>
		private DSReporting.proc_ReportingService_GetSingleReportScheduleRow GetScheduleRow()
		{
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.proc_ReportingService_GetSingleReportScheduleDataTable dtSchedule = m_DSReporting.proc_ReportingService_GetSingleReportSchedule;
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.proc_ReportingService_GetSingleReportScheduleRow drSchedule;

			if (dtSchedule.Rows.Count == 0)
			{
				drSchedule = m_DSReporting.proc_ReportingService_GetSingleReportSchedule.Newproc_ReportingService_GetSingleReportScheduleRow();
				drSchedule.Pkey = m_ScheduleUniqueID;
				m_IsNewSchedule = true;
			}
			else
			{
				drSchedule = (DSReporting.proc_ReportingService_GetSingleReportScheduleRow)dtSchedule.Rows[0];
			}

			return drSchedule;
		}

		private void SetSchedulePropertiesToDS()
		{
			DSReporting.proc_ReportingService_GetSingleReportScheduleRow drSchedule = GetScheduleRow();

			drSchedule.Name = m_Name;
			// A from-date is stored only for the span from a given start date. Every other span saves it as
			// null, whatever FromDate holds.
			if(m_TimeSpanKey != TimeSpans.FromGivenStartDateToCurrentDate)
				drSchedule.SetFromDateNull();
			else
				drSchedule.FromDate = m_FromDate;
			// The next run date is set to the current time on every save, whatever RunNextDate
			// holds.
			drSchedule.RunNextDate = DateTime.Now;

			drSchedule.FKUser = m_UserKey;
			drSchedule.FKRunTime = (int)m_RunTimeKey;
			drSchedule.RunTimeDescription = m_RunTimeKeyDescription;
			drSchedule.FKTimeSpan = (int)m_TimeSpanKey;
			drSchedule.TimeSpanDescription = m_TimeSpanKeyDescription;
			drSchedule.FKStartInterval = (int) m_StartIntervalKey;
			drSchedule.StartTime = m_StartIntervalKeyDescription;	
			drSchedule.ExcelDistIncludeChart = m_ExcelDistIncludeChart;
			drSchedule.ExcelDistPrintOut = m_ExcelDistPrintOut;
			drSchedule.ScheduleType = (int)m_ScheduleType;

			// An empty Guid means no contact and is stored as a null column. The group key below
			// follows the same rule.
			if (m_ExcelDistMailContactKey.Equals(Guid.Empty))
				drSchedule.SetExcelDistFKMailContactNull();
			else
				drSchedule.ExcelDistFKMailContact = m_ExcelDistMailContactKey;

			if (m_ExcelDistMailGroupKey.Equals(Guid.Empty))
				drSchedule.SetExcelDistFKMailGroupNull();
			else
				drSchedule.ExcelDistFKMailGroup = m_ExcelDistMailGroupKey;
				
			
			if (string.IsNullOrEmpty(m_ExcelDistEmailSpecifiedAddress))
				drSchedule.SetExcelDistEmailSpecifiedAddressNull();
			else
				drSchedule.ExcelDistEmailSpecifiedAddress = m_ExcelDistEmailSpecifiedAddress;

			// The row is added to the table only when GetScheduleRow created it.
			if (this.m_IsNewSchedule)
				m_DSReporting.proc_ReportingService_GetSingleReportSchedule.Rows.Add(drSchedule);

			// Only the device lists for the current type are synced. The other lists, and device
			// rows of other types, stay as they are in the dataset. Any other schedule type syncs
			// nothing.
			if (m_ScheduleType == ReportScheduleTypes.Email)
			{
				SetAgentGroupDevices();
				SetEmployeeGroupDevices();
				SetTeamDevices();
			}
			else if (m_ScheduleType == ReportScheduleTypes.Print6120)
			{
				Set6120Devices();
			}
		}

		private void SetupProperties()
		{
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.proc_ReportingService_GetSingleReportScheduleRow drSchedule = GetScheduleRow();

			m_Name = drSchedule.Name;
			this.m_RunNextDate = drSchedule.RunNextDate;

			// Nullable columns are tested before reading, because typed-row getters throw on a
			// null value.
			if (!drSchedule.IsFromDateNull())
				m_FromDate = drSchedule.FromDate;

			m_UserKey = drSchedule.FKUser; 
			m_UserName = drSchedule.LoginUserName;
			m_RunTimeKey = (RunTimes)drSchedule.FKRunTime;
			m_RunTimeKeyDescription = drSchedule.RunTimeDescription;
			m_TimeSpanKey = (TimeSpans)drSchedule.FKTimeSpan;
			m_TimeSpanKeyDescription = drSchedule.TimeSpanDescription;
			m_StartIntervalKey = (TimeIntervals)drSchedule.FKStartInterval;
			m_StartIntervalKeyDescription = drSchedule.StartTime;
			m_ExcelDistIncludeChart = drSchedule.ExcelDistIncludeChart;
			m_ExcelDistPrintOut = drSchedule.ExcelDistPrintOut;
			m_ScheduleType = (ReportScheduleTypes)drSchedule.ScheduleType;

			// A null contact or group resets the key to the empty Guid, while a null group name or
			// address leaves the previous field value in place.
			if (!drSchedule.IsExcelDistFKMailContactNull())
				m_ExcelDistMailContactKey = drSchedule.ExcelDistFKMailContact;
			else
				m_ExcelDistMailContactKey = new Guid();

			if (!drSchedule.IsExcelDistFKMailGroupNull())
				m_ExcelDistMailGroupKey = drSchedule.ExcelDistFKMailGroup;
			else
				m_ExcelDistMailGroupKey = new Guid();

			if (!drSchedule.IsMailGroupNameNull())
				m_ExcelDestMailGroupName = drSchedule.MailGroupName;
			
			if (!drSchedule.IsExcelDistEmailSpecifiedAddressNull())
				m_ExcelDistEmailSpecifiedAddress = drSchedule.ExcelDistEmailSpecifiedAddress;

			// Device rows are read only for a specified schedule type. Each row goes into the list
			// that matches its device type, and rows of any other type are skipped. 6120 entries
			// are stored as strings of FKGuidDevice, the rest as FKDevice values.
			if (m_ScheduleType != ReportScheduleTypes.NotSpecified)
			{
				DSReporting.proc_ReportingService_GetScheduleAutoMailDevicesDataTable dtDevices = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices;

				foreach (DSReporting.proc_ReportingService_GetScheduleAutoMailDevicesRow drDevice in dtDevices.Rows)
				{
					if ( (DeviceTypes)drDevice.FKDeviceType == DeviceTypes.Team )
					  m_AssociatedTeams.Add(drDevice.FKDevice);
					else if ((DeviceTypes)drDevice.FKDeviceType == DeviceTypes.EmployeeGroup )
						m_AssociatedEmployeeGroups.Add(drDevice.FKDevice);
					else if ((DeviceTypes)drDevice.FKDeviceType == DeviceTypes.AgentGroup )
						m_AssociatedAgentGroups.Add(drDevice.FKDevice);
					else if ((DeviceTypes)drDevice.FKDeviceType == DeviceTypes.Schedule6120 )
						m_Associated6120Shedules.Add(drDevice.FKGuidDevice.ToString());
				}
			}
			
		}

		private void ValidateUserID()
		{
			// An empty Guid fails, and that is also the value a new object starts with.
			if (m_UserKey.Equals(new Guid()))
				throw new InvalidUserIDException(rm.GetString("strInvalidUserID"));
		}

		private void ValidateScheduleName()
		{
			// Only the exact empty string fails here, and the error uses the strInvalidGroupName
			// resource message.
			if (string.Empty == m_Name)
				throw new MissingOrBlankValueException(rm.GetString("strInvalidGroupName"));
		}

		

		/// <summary>
		/// Syncs Team association rows with m_AssociatedTeams in two passes. The first deletes rows
		/// whose FKDevice string is not in the list; the second adds rows for list entries that
		/// have no matching row. For example, stored teams A and B with a list of B and C keeps B,
		/// marks A deleted and adds C.
		/// </summary>
		private void SetTeamDevices()
		{
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.proc_ReportingService_GetScheduleAutoMailDevicesDataTable dtDevices = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices;
			DataView dvFilter = dtDevices.DefaultView;
			// The default-view filter only counts the existing Team rows for this schedule, and
			// the delete pass is skipped when there are none.
			dvFilter.RowFilter = "FKDeviceType = " + ((int)DeviceTypes.Team).ToString();
			dvFilter.RowFilter += string.Format(" AND FKReportSchedule = '{0}'", m_ScheduleUniqueID.ToString());
			
			if (dvFilter.Count > 0)
			{	
			
				foreach (DataRow drItem in m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Rows)
				{
					// Rows already marked deleted are skipped, because reading their column values
					// would throw.
					if (  drItem.RowState !=  DataRowState.Deleted  &&  (DeviceTypes)drItem["FKDeviceType"] == DeviceTypes.Team  &&  drItem["FKReportSchedule"].ToString() == m_ScheduleUniqueID.ToString() && !m_AssociatedTeams.Contains(drItem["FKDevice"].ToString()))
						drItem.Delete();
				}
			}
			
			for (int i = 0; i < m_AssociatedTeams.Count; i++)
			{
				// Select returns current rows only, so a row deleted in the first pass does not
				// count as a match.
				DataRow[] drMatch = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Select("FKDevice = '" + m_AssociatedTeams[i].ToString() + "' AND FKDeviceType = " + ((int)DeviceTypes.Team).ToString() + string.Format(" AND FKReportSchedule = '{0}'", m_ScheduleUniqueID.ToString()));
				if (drMatch.Length == 0)
					AddNewDeviceAssoicationRow(DeviceTypes.Team, new Guid(m_AssociatedTeams[i].ToString()), new Guid());
			}
		}

		/// <summary>
		/// Same two-pass sync as SetTeamDevices, applied to agent groups and
		/// m_AssociatedAgentGroups.
		/// </summary>
		private void SetAgentGroupDevices()
		{
			DataView dvFilter = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.DefaultView;
			dvFilter.RowFilter = "FKDeviceType = " + ((int)DeviceTypes.AgentGroup).ToString();
			dvFilter.RowFilter += string.Format(" AND FKReportSchedule = '{0}'", m_ScheduleUniqueID.ToString());
			
			if (dvFilter.Count > 0)
			{
				foreach (DataRow drItem in m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Rows)
				{
					if (drItem.RowState !=  DataRowState.Deleted  &&  (DeviceTypes)drItem["FKDeviceType"] == DeviceTypes.AgentGroup && drItem["FKReportSchedule"].ToString() == this.m_ScheduleUniqueID.ToString() && !m_AssociatedAgentGroups.Contains(drItem["FKDevice"].ToString()))
						drItem.Delete();
				}
			}

			for (int i = 0; i < m_AssociatedAgentGroups.Count; i++)
			{
				DataRow[] drMatch = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Select("FKDevice = '" + m_AssociatedAgentGroups[i].ToString() + "' AND FKDeviceType = " + ((int)DeviceTypes.AgentGroup).ToString() + string.Format(" AND FKReportSchedule = '{0}'", m_ScheduleUniqueID.ToString()));
				if (drMatch.Length == 0)
					AddNewDeviceAssoicationRow(DeviceTypes.AgentGroup, new Guid(m_AssociatedAgentGroups[i].ToString()), new Guid());
			}
		}

		/// <summary>
		/// Same two-pass sync as SetTeamDevices, applied to employee groups and
		/// m_AssociatedEmployeeGroups.
		/// </summary>
		private void SetEmployeeGroupDevices()
		{
			DataView dvFilter = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.DefaultView;
			dvFilter.RowFilter = "FKDeviceType = " + ((int)DeviceTypes.EmployeeGroup ).ToString();
			dvFilter.RowFilter += string.Format(" AND FKReportSchedule = '{0}'", m_ScheduleUniqueID.ToString());
			
			if (dvFilter.Count > 0)
			{
				foreach (DataRow drItem in m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Rows)
				{
					if (  drItem.RowState !=  DataRowState.Deleted  &&  (DeviceTypes)drItem["FKDeviceType"] == DeviceTypes.EmployeeGroup  &&  drItem["FKReportSchedule"].ToString() == m_ScheduleUniqueID.ToString() && !m_AssociatedEmployeeGroups.Contains(drItem["FKDevice"].ToString()))
						drItem.Delete();
				}
			}

			for (int i = 0; i < m_AssociatedEmployeeGroups.Count; i++)
			{
				DataRow[] drMatch = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Select("FKDevice = '" + m_AssociatedEmployeeGroups[i].ToString() + "' AND FKDeviceType = " + ((int)DeviceTypes.EmployeeGroup).ToString() + string.Format(" AND FKReportSchedule = '{0}'", m_ScheduleUniqueID.ToString()));
				if (drMatch.Length == 0)
					AddNewDeviceAssoicationRow(DeviceTypes.EmployeeGroup, new Guid(m_AssociatedEmployeeGroups[i].ToString()), new Guid());
			}
		}

		/// <summary>
		/// Same two-pass sync, but keyed on FKGuidDevice, since 6120 associations store their
		/// device there. Rows added here get the empty Guid as their FKDevice key.
		/// </summary>
		private void Set6120Devices()
		{
			DataView dvFilter = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.DefaultView;
			dvFilter.RowFilter = "FKDeviceType = " + ((int)DeviceTypes.Schedule6120 ).ToString();
			dvFilter.RowFilter += string.Format(" AND FKReportSchedule = '{0}'", m_ScheduleUniqueID.ToString());
			
			if (dvFilter.Count > 0)
			{
				foreach (DataRow drItem in m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Rows)
				{
					if (  drItem.RowState !=  DataRowState.Deleted  &&  (DeviceTypes)drItem["FKDeviceType"] == DeviceTypes.Schedule6120  &&  drItem["FKReportSchedule"].ToString() == m_ScheduleUniqueID.ToString() && !m_Associated6120Shedules.Contains(drItem["FKGuidDevice"].ToString()))
						drItem.Delete();
				}
			}

			for (int i = 0; i < m_Associated6120Shedules.Count; i++)
			{
				DataRow[] drMatch = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Select("FKGuidDevice ='" + m_Associated6120Shedules[i].ToString() + "' " + " AND FKDeviceType = " + ((int)DeviceTypes.Schedule6120).ToString() + string.Format(" AND FKReportSchedule = '{0}'", m_ScheduleUniqueID.ToString()));
				if (drMatch.Length == 0)
					AddNewDeviceAssoicationRow(DeviceTypes.Schedule6120, new Guid(), new Guid(m_Associated6120Shedules[i].ToString()));
			}
		}

		/// <summary>
		/// Builds a device-association row for this schedule and adds it to the table, so the next
		/// save sends it. Callers pass the empty Guid for whichever key their device type does not
		/// use.
		/// </summary>
		private void AddNewDeviceAssoicationRow(DeviceTypes deviceType, Guid deviceKey, Guid guidDeviceKey)
		{
			jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSReporting.proc_ReportingService_GetScheduleAutoMailDevicesRow drDevice;
			drDevice = m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Newproc_ReportingService_GetScheduleAutoMailDevicesRow();
			drDevice.FKDevice = deviceKey;
			drDevice.FKGuidDevice = guidDeviceKey;
			drDevice.FKDeviceType = (int) deviceType;
			drDevice.FKReportSchedule = m_ScheduleUniqueID;

			m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.Rows.Add(drDevice);
		}

		#endregion
	}
}
