/*
 * Persists a report schedule row and turns the schedule into concrete report requests when it is
 * run. A static constructor binds the class to its table and enum converters, the nested
 * Properties class maps each property to a column, LoadFields reads a row into the private fields,
 * and AdditionalParams writes them back. Assigned reports are managed through a lazily created
 * assignment helper, whose removed members are deleted after an insert or update.
 * ExecuteScheduleNow either copies each assigned report with the schedule's own mail and print
 * settings, or, for any non-zero ScheduleType, fans each report out to the agents or employees
 * behind the schedule's auto-mailer entries.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    /// <summary>
    /// A report schedule object.
    /// </summary>
    [Serializable]
    public class ReportSchedule : Entity<ReportSchedule>
    {
        /// <summary>
        /// The DELETE in InsertUpdateQueryPostOp spells this table name out as a literal, so the
        /// two must be changed together.
        /// </summary>
        internal const string MembersTableName = "tblReport_Base";
        private string mCreatedBy;
        /// <summary>
        /// Set when the object is constructed; LoadFields does not read it back, because the
        /// Created metadata has no column name.
        /// </summary>
        private DateTime mCreatedOn = DateTime.Now;
        /// <summary>
        /// Starts at the SQL Server minimum rather than DateTime.MinValue, so that AdditionalParams
        /// skips it and it stays comparable with SqlDateTime.
        /// </summary>
        private DateTime mFromDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
        private DateTime mLastModified = DateTime.Now;
        private string mLastModifiedBy;
        private string mMailAddress;
        private Guid mMailContact;
        private Guid mMailEmployee;
        private Guid mMailGroup;
        private bool mPrintReport;
        /// <summary>
        /// Created on first read of ReportAssignmentHelper, so code that touches
        /// mReportAssignmentHelper directly must run after that property has been read at least
        /// once.
        /// </summary>
        private AssignmentHelper<ReportCollection, Report> mReportAssignmentHelper;
        private DateTime mRunNextDate;
        private RunTimes mRunTime;
        private int mScheduleType;
        private int mStartInterval;
        private TimeSpans mTimeSpan;
        private Guid mUser;

		/// <summary>
		/// The naming of the report schedule.
		/// </summary>
        [PropertyMetadata("Name")]
        public override string Name
        {
            // There is no private field for the name; it is stored by the base entity, and
            // LoadFields also goes through this setter.
            get { return base.Name; }
            set { base.Name = value; }
        }

		/// <summary>
		/// Determines when the schedule should run next.
		/// </summary>
        [PropertyMetadata("RunNextDate")]
        public DateTime RunNextDate
        {
            get { return mRunNextDate; }
            set { SetPropertyValue(ref mRunNextDate, value, Properties.RunNextDate); }
        }

        /// <summary>
        /// The begin date for the next scheduled report.
        /// </summary>
        [PropertyMetadata("FromDate")]
        public DateTime FromDate
        {
            // Maps the unset DateTime.MinValue to the SQL minimum, so callers and AdditionalParams
            // never see a value outside the range SqlDateTime accepts.
            get { return mFromDate != DateTime.MinValue ? mFromDate : System.Data.SqlTypes.SqlDateTime.MinValue.Value; }
		    set { SetPropertyValue(ref mFromDate, value, Properties.FromDate); }
        }

		/// <summary>
		/// The jaltaRen user to whom the schedule belongs.
		/// </summary>
		[PropertyMetadata("FKUser")]
        public Guid User
        {
            get { return mUser; }
            set { SetPropertyValue(ref mUser, value, Properties.User); }
        }

		/// <summary>
		/// Run time for recurring report.
		/// </summary>
		[PropertyMetadata("FKRunTime", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.RunTimes.EveryDay")]
        public RunTimes RunTime
        {
            // The enum is stored as an int column; the converter registered in the static
            // constructor casts it both ways.
            get { return mRunTime; }
            set { SetPropertyValue(ref mRunTime, value, Properties.RunTime); }
        }

		/// <summary>
		/// Start report at certain interval.
		/// </summary>
		[PropertyMetadata("FKStartInterval")]
        public int StartInterval
        {
            get { return mStartInterval; }
            set { SetPropertyValue(ref mStartInterval, value, Properties.StartInterval); }
        }

		/// <summary>
		/// Contact group to mail the report to.
		/// </summary>
		[PropertyMetadata("ExcelDistFKMailGroup")]
        public Guid MailGroup
        {
            get { return mMailGroup; }
            set { SetPropertyValue(ref mMailGroup, value, Properties.MailGroup); }
        }

		/// <summary>
		/// Print the report once it's generated.
		/// </summary>
		[PropertyMetadata("ExcelDistPrintOut")]
        public bool PrintReport
        {
            get { return mPrintReport; }
            set { SetPropertyValue(ref mPrintReport, value, Properties.PrintReport); }
        }

		/// <summary>
		/// The contact to mail the report to.
		/// </summary>
		[PropertyMetadata("ExcelDistFKMailContact")]
        public Guid MailContact
        {
            get { return mMailContact; }
            set { SetPropertyValue(ref mMailContact, value, Properties.MailContact); }
        }

		/// <summary>
		/// The specified address to mail the report to.
		/// </summary>
		[PropertyMetadata("ExcelDistEmailSpecifiedAddress")]
        public string MailAddress
        {
            get { return mMailAddress; }
            set { SetPropertyValue(ref mMailAddress, value, Properties.MailAddress); }
        }

		/// <summary>
		/// The employee to whom the report will be mailed.
		/// </summary>
		[PropertyMetadata("ExcelDistFKEmployee")]
        public Guid MailEmployee
        {
            get { return mMailEmployee; }
            set { SetPropertyValue(ref mMailEmployee, value, Properties.MailEmployee); }
        }

		/// <summary>
		/// The type of the report schedule to be run.
		/// </summary>
		[PropertyMetadata("ScheduleType")]
        public int ScheduleType
        {
            // Zero selects the plain copy path in ExecuteScheduleNow and makes GetAutoMailerDevice
            // return an empty collection; any other value uses the auto-mailer path.
            get { return mScheduleType; }
            set { SetPropertyValue(ref mScheduleType, value, Properties.ScheduleType); }
        }

		/// <summary>
		/// The default timespan for the schedule.
		/// </summary>
		[PropertyMetadata("FKTimeSpan", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.TimeSpans.CurrentDay")]
        public TimeSpans ScheduleTimeSpan
        {
            get { return mTimeSpan; }
            set { SetPropertyValue(ref mTimeSpan, value, Properties.ScheduleTimeSpan); }
        }

        /// <summary>
        /// Returns the date on which the schedule was created.
        /// </summary>
        [PropertyMetadata("")]
        public override DateTime Created
        {
            get { return mCreatedOn; }
            set { SetPropertyValue(ref mCreatedOn, value, Properties.Created); }
        }

        /// <summary>
        /// Returns the date on which the schedule was last modified.
        /// </summary>
        [PropertyMetadata("")]
        public override DateTime LastModified
        {
            get { return mLastModified; }
            set { SetPropertyValue(ref mLastModified, value, Properties.LastModified); }
        }

        /// <summary>
        /// Returns who created the report schedule.
        /// </summary>
        [PropertyMetadata("")]
        public override string CreatedBy
        {
            // Null and empty both come back as "", so callers never get null.
            get { return !String.IsNullOrEmpty(mCreatedBy) ? mCreatedBy : ""; }
            set { SetPropertyValue(ref mCreatedBy, value, Properties.CreatedBy); }
        }

        /// <summary>
        /// Returns who last updated the report schedule.
        /// </summary>
        [PropertyMetadata("")]
        public override string LastModifiedBy
        {
            // Same null-to-empty rule as CreatedBy.
            get { return !String.IsNullOrEmpty(mLastModifiedBy) ? mLastModifiedBy : ""; }
            set { SetPropertyValue(ref mLastModifiedBy, value, Properties.LastModifiedBy); }
        }

		#region Report Assignment Methods

        /// <summary>
        /// If not paging all assigned members. Otherwise just the paged members.
        /// </summary>
        public ReportCollection AssignedReports
        {
            // No load happens here; the collection holds whatever LoadAssignedReports last
            // fetched, and reading it creates the helper if needed.
            get{ return ReportAssignmentHelper.Assigned; }
        }

        /// <summary>
        /// Contains logic for managing reports.
        /// </summary>
        protected AssignmentHelper<ReportCollection, Report> ReportAssignmentHelper
        {
            get
            {
                // The handler is attached only when the helper is created, so it is subscribed
                // exactly once per schedule instance.
                if (mReportAssignmentHelper == null)
                {
                    mReportAssignmentHelper = new AssignmentHelper<ReportCollection, Report>();
                    mReportAssignmentHelper.PropertyChanged += ReportAssignmentHelperPropertyChanged;
                }

                return mReportAssignmentHelper;
            }
        }

        /// <summary>
        /// Forwards changes of the assignment helper as changes of the matching report properties.
        /// </summary>
        private void ReportAssignmentHelperPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any helper property other than Assigned or Unassigned is forwarded with an empty
            // name.
            string propertyName = string.Empty;
            if (e.PropertyName == "Assigned")
                propertyName = "AssignedReports";
            else if (e.PropertyName == "Unassigned")
                propertyName = "UnassignedReports";

            PropertyHasChanged(propertyName);
        }

        /// <summary>
        /// Same as LoadAssignedReports with paging, but without paging applied.
        /// </summary>
        /// <returns>A list of reports assigned to this schedule.</returns>
        public ReportCollection LoadAssignedReports()
        {
            // Passes -1 for both the page index and the page size.
            return LoadAssignedReports(-1, -1);
        }

        /// <summary>
        /// Load all reports that are assigned to this schedule, with paging applied.
        /// </summary>
        /// <param name="aPageIndex">Page index.</param>
        /// <param name="aPageSize">Page size.</param>
        /// <returns>Reports that are assigned to this report schedule.</returns>
        public ReportCollection LoadAssignedReports(int aPageIndex, int aPageSize)
        {
            // The filter must be applied before LoadAssigned so that the load returns only reports
            // tied to this schedule's ID; without it the helper would load an unfiltered set.
            ReportAssignmentHelper.Assigned.WhereIsAssignedToSchedule(ID);
            return ReportAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Removes the selected reports from this schedule.
        /// </summary>
        public void RemoveReportsFromSchedule(Report[] reports)
        {
            // This only records the removal in the helper's paging state; the rows are deleted
            // later by InsertUpdateQueryPostOp when the schedule is saved.
            ReportAssignmentHelper.Unassign(reports);
        }

        /// <summary>
        /// The post op for update and insert.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // Reading ReportAssignmentHelper here also creates the helper, which is why the later
            // lines can use mReportAssignmentHelper directly. The flag is taken before ResetState
            // clears the removed list.
            bool reload = ReportAssignmentHelper.PagingStateHelper.MembersRemoved.Any<Report>();

            // Remove un-assigned members from this schedule
            if (ReportAssignmentHelper.PagingStateHelper.MembersRemoved != null && ReportAssignmentHelper.PagingStateHelper.MembersRemoved.Any<Report>())
            {
                foreach (IEntity anEntity in ReportAssignmentHelper.PagingStateHelper.MembersRemoved)
                {
                    using (IDbCommand aCommand = aConnection.CreateCommand())
                    {
                        // Each removed report gets its own command and its own parameterised
                        // DELETE on the same connection as the schedule save, keyed by the
                        // report's primary key.
                        aCommand.CommandText = "DELETE FROM tblReport_Base WHERE Pkey = @Pkey";

                        mDbWrapper.AddParamWithValue(aCommand, "@Pkey", anEntity.ID);
                        aCommand.ExecuteNonQuery();
                    }
                }
            }

            // Clearing the paging state after the deletes stops the same removals from being run
            // again on the next save, and stops IsDirty from staying true.
            mReportAssignmentHelper.PagingStateHelper.ResetState();

            // A reload is done only when something was deleted. It re-applies the schedule filter
            // and loads page 1 with the current page size, so the assigned list drops the removed
            // rows.
            if (reload)
            {
                if (mReportAssignmentHelper.Assigned != null)
                    mReportAssignmentHelper.Assigned.WhereIsAssignedToSchedule(ID);
                mReportAssignmentHelper.LoadAssigned(1, mReportAssignmentHelper.PagingStateHelper.PageSize);
            }
        }
        #endregion

        /// <summary>
        /// Determine if this object has been modified since the last save.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                // When base fields are unchanged, pending removals or edited members still count
                // as changes, so that saving a schedule whose only change is an unassigned report
                // still runs InsertUpdateQueryPostOp.
                if (!base.IsDirty)
                    return (ReportAssignmentHelper != null && ReportAssignmentHelper.PagingStateHelper.MembersRemoved.IsDirty) ||
                        (ReportAssignmentHelper != null && ReportAssignmentHelper.PagingStateHelper.MembersDirtied.IsDirty);

                return true;
            }
        }

        /// <summary>
        /// Determine if this object is currently valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                    return false;

                // The schedule is invalid if either the assigned or the unassigned report
                // collection fails validation, even when its own fields are valid.
                if ((ReportAssignmentHelper != null && !ReportAssignmentHelper.Assigned.IsValid) || (mReportAssignmentHelper != null && !mReportAssignmentHelper.Unassigned.IsValid))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Resolves an employee group ID to the agents of all of its members. The group is queried
        /// by ID, each group's members are loaded, and every employee's assigned agents are
        /// appended.
        /// </summary>
        private AgentCollection GetEmployeeGroupAgentMembers(Guid groupID)
        {
            AgentCollection aCol = new AgentCollection();
            foreach (EmployeeGroup eg in new EmployeeGroupCollection().Where(EmployeeGroup.Properties.ID, groupID).Load())
            {
                eg.LoadMembers();
                foreach (Employee e in eg.Members)
                    aCol.AddRange(e.LoadAssignedAgents());
            }
            return aCol;
        }

        /// <summary>
        /// Resolves an agent group ID to its agents by loading all memberships and fetching each
        /// Agent by its AgentRefID, one lookup per member.
        /// </summary>
        private AgentCollection GetAgentGroupAgentMembers(Guid groupID)
        {
            AgentCollection aCol = new AgentCollection();
            AgentGroup g = new AgentGroup(groupID);
            g.LoadAllMembers();
            foreach (AgentGroupMember agm in g.Members)
                aCol.Add(Agent.GetByID(agm.AgentRefID));
            return aCol;
        }

        /// <summary>
        /// A team's members are agent groups, so each group is expanded through
        /// GetAgentGroupAgentMembers and the results are concatenated.
        /// </summary>
        private AgentCollection GetTeamAgentMembers(Guid groupID)
        {
            AgentCollection aCol = new AgentCollection();
            Team acdSchedTeam = Team.GetByID(groupID);
            acdSchedTeam.LoadMembers();
            foreach (AgentGroup ag in acdSchedTeam.Members)
                aCol.AddRange(GetAgentGroupAgentMembers(ag.ID));
            return aCol;
        }

        /// <summary>
        /// Picks how to expand the auto-mailer's DeviceID from DistributionDeviceType: 3 expands it
        /// as an agent group, 8 as an employee group and 13 as a team. Any other value yields an
        /// empty collection, so no reports are sent for that entry.
        /// </summary>
        private AgentCollection LoadAgentAutoMailCollection(AutoMailer mailTo)
        {
            AgentCollection aPVCDevices = new AgentCollection();
            switch (mailTo.DistributionDeviceType)
            {
                case 3:
                     aPVCDevices.AddRange(GetAgentGroupAgentMembers(mailTo.DeviceID));
                    break;
                case 8:
                    aPVCDevices.AddRange(GetEmployeeGroupAgentMembers(mailTo.DeviceID));
                    break;
                case 13:
                    aPVCDevices.AddRange(GetTeamAgentMembers(mailTo.DeviceID));
                    break;
            }
            return aPVCDevices;
        }

        /// <summary>
        /// Follows the same 3/8/13 dispatch as LoadAgentAutoMailCollection, but resolves to
        /// employees instead of agents; other types give an empty collection.
        /// </summary>
        private EmployeeCollection LoadEmployeeAutoMailCollection(AutoMailer mailTo)
        {
            EmployeeCollection employees = new EmployeeCollection();
            switch (mailTo.DistributionDeviceType)
            {
                case 3:
                    employees.AddRange(GetAgentGroupEmployeeMembers(mailTo.DeviceID));
                    break;
                case 8:
                    employees.AddRange(GetEmployeeGroupEmployeeMembers(mailTo.DeviceID));
                    break;
                case 13:
                    employees.AddRange(GetTeamEmployeeMembers(mailTo.DeviceID));
                    break;
            }
            return employees;
        }

        /// <summary>
        /// Here DeviceID is read as a CCS.Schedule ID; an unknown ID returns an empty collection
        /// instead of null, so the caller's loop simply does nothing.
        /// </summary>
        private EmployeeCollection LoadScheduleAutoMailCollection(AutoMailer mailTo)
        {
            CCS.Schedule schedule = CCS.Schedule.GetByID(mailTo.DeviceID);
            if (schedule != null)
            {
                schedule.LoadMembers();
                return schedule.Members;
            }
            else
                return new EmployeeCollection();
        }

        /// <summary>
        /// Each member's agent is fetched and then mapped to its employee through EmployeeRefId,
        /// which makes two lookups per membership.
        /// </summary>
        private EmployeeCollection GetAgentGroupEmployeeMembers(Guid groupID)
        {
            EmployeeCollection employees = new EmployeeCollection();
            AgentGroup g = new AgentGroup(groupID);
            g.LoadAllMembers();

            foreach (AgentGroupMember agm in g.Members)
            {
                Agent a = Agent.GetByID(agm.AgentRefID);
                employees.Add(Employee.GetByID(a.EmployeeRefId));
            }
            return employees;
        }

        /// <summary>
        /// Unlike GetEmployeeGroupAgentMembers, this adds the group's employees themselves rather
        /// than their agents.
        /// </summary>
        private EmployeeCollection GetEmployeeGroupEmployeeMembers(Guid groupID)
        {
            EmployeeCollection employees = new EmployeeCollection();
            foreach (EmployeeGroup eg in new EmployeeGroupCollection().Where(EmployeeGroup.Properties.ID, groupID).Load())
            {
                eg.LoadMembers();
                employees.AddRange(eg.Members);
            }
            return employees;
        }

        /// <summary>
        /// Expands a team through its agent groups and then to the employees behind their agents.
        /// </summary>
        private EmployeeCollection GetTeamEmployeeMembers(Guid groupID)
        {
            EmployeeCollection employees = new EmployeeCollection();
            Team acdSchedTeam = Team.GetByID(groupID);
            acdSchedTeam.LoadMembers();
            foreach (AgentGroup ag in acdSchedTeam.Members)
                employees.AddRange(GetAgentGroupEmployeeMembers(ag.ID));
            return employees;
        }

        /// <summary>
        /// Sends one report per recipient. For every assigned report and every auto-mailer row of
        /// this schedule, the report's type classification decides whether recipients are agents,
        /// employees, or members of a CCS.Schedule. For example, two reports and one mailer
        /// pointing at an agent group of four agents give up to eight saved requests when both
        /// reports are AgentRT.
        /// </summary>
        private void SubmitAutoMailerSchedule(ReportCollection reports, DateTime startTime, DateTime endTime)
        {
            AutoMailerCollection mailTo = new AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, ID).Load();
            foreach (Report report in reports)
                foreach (AutoMailer aMail in mailTo)
                {
                    // The numeric ReportID is cast to ReportIndentifiers to find its type; a pair
                    // whose type is not found, or whose classification is none of the three
                    // handled, is skipped without error.
                    ReportType report2 = ReportType.GetByReportId((ReportIndentifiers)report.ReportID);
                    if (report2 != null)
                    {

                        if (report2.ReportGroupClassifier == ReportGroupClassifier.AgentRT)
                        {
                            AgentCollection agentCol = new AgentCollection();
                            foreach (Agent robo in LoadAgentAutoMailCollection(aMail))
                                SubmitAgentAutoMailReport(report, robo, startTime, endTime);
                        }
                        else if (report2.ReportGroupClassifier == ReportGroupClassifier.EmployeeRT)
                        {
                            EmployeeCollection employees = new EmployeeCollection();
                            foreach (Employee robo in LoadEmployeeAutoMailCollection(aMail))
                            {
                                SubmitEmployeeAutoMailReport(report, robo, startTime, endTime, false);
                            }
                        }
                        else if (report2.ReportGroupClassifier == ReportGroupClassifier.ScheduleRT)
                        {
                            EmployeeCollection employees = new EmployeeCollection();
                            foreach (Employee robo in LoadScheduleAutoMailCollection(aMail))
                            {
                                SubmitEmployeeAutoMailReport(report, robo, startTime, endTime, true);
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Saves a pending, mail-only copy of the template report addressed to the agent's
        /// employee. The FKDevice parameter is pointed at this agent before the copy is made, so
        /// each copy is restricted to one agent.
        /// </summary>
        private void SubmitAgentAutoMailReport(Report reportToSubmit, Agent agent, DateTime startTime, DateTime endTime)
        {
            Parameters autoMailerParams = reportToSubmit.ReportParameters;
            // The parameter is looked up by name and added only if missing, so repeated calls for
            // different agents update one FKDevice entry rather than adding another.
            ReportParameter agentParam = autoMailerParams.Find("FKDevice");
            if (agentParam == null)
            {
                agentParam = new ReportParameter();
                agentParam.Name = "FKDevice";
                agentParam.IsFilter = false;
            }

            // The display text reads "[media server] reporting - name", built from the agent's own
            // fields.
            agentParam.Display = String.Format("[{0}] {1} - {2}", agent.MediaServerName, agent.Reporting, agent.Name);
            agentParam.Value = agent.ID.ToString();
            if (!autoMailerParams.Contains(agentParam))
                autoMailerParams.Add(agentParam);

            string email = null;
            // The address comes from the employee linked to the agent. If there is no linked
            // employee, or its address is blank or whitespace, no report is created for this
            // agent.
            Employee emp = Employee.GetByID(agent.EmployeeRefId);
            if (emp != null)
                email = emp.EmailAddress;

            if (!String.IsNullOrWhiteSpace(email))
            {
                Report report = Report.New();
                report.EndDate = endTime;
                report.StartDate = startTime;
                report.FlatRequestDate = DateTime.Now.Date;
                report.ForecastOptions = reportToSubmit.ForecastOptions;
                report.Language = reportToSubmit.Language;
                // All recipient IDs are cleared and only the specific address is set, so each copy
                // goes to this one person. Printing is forced off whatever the schedule says.
                report.MailContact = Guid.Empty;
                report.MailGroup = Guid.Empty;
                report.MailEmployee = Guid.Empty;
                report.MailSpecificAddress = email;
                report.MailState = States.Pending;
                report.OutputType = reportToSubmit.OutputType;
                report.PrintReport = false;
                report.PrintState = States.Off;
                report.ReportID = reportToSubmit.ReportID;
                report.ReportParameters = autoMailerParams;
                report.RequestDate = DateTime.Now;
                report.Schedule = reportToSubmit.Schedule;
                report.State = States.Pending;
                report.User = reportToSubmit.User;
                report.Save();
            }
        }

        /// <summary>
        /// Works like SubmitAgentAutoMailReport, but targets an employee. When requiresDeviceType
        /// is true, which happens for ScheduleRT reports, it also ensures a DeviceType parameter
        /// set to "7".
        /// </summary>
        private void SubmitEmployeeAutoMailReport(Report reportToSubmit, Employee employee, DateTime startTime, DateTime endTime, bool requiresDeviceType)
        {
            Parameters autoMailerParams = reportToSubmit.ReportParameters;
            ReportParameter employeeParam = autoMailerParams.Find("FKDevice");
            if (employeeParam == null)
            {
                employeeParam = new ReportParameter();
                employeeParam.Name = "FKDevice";
                employeeParam.IsFilter = false;
            }

            //Assign to selected Device
            employeeParam.Display = String.Format("{0} - {1}", employee.Reporting, employee.Name);
            employeeParam.Value = employee.ID.ToString();
            if (!autoMailerParams.Contains(employeeParam))
                autoMailerParams.Add(employeeParam);

            //Things like Schedule Reports Require the Device Type parameter for security to determine what Names to filter the selection by.
            if (requiresDeviceType)
            {
                // Found by name first, so an existing DeviceType entry is overwritten rather than
                // added twice.
                ReportParameter deviceTypeParam = autoMailerParams.Find("DeviceType");
                if (deviceTypeParam == null)
                    deviceTypeParam = new ReportParameter() { Name = "DeviceType" };
                deviceTypeParam.Value = "7";

                if (!autoMailerParams.Contains(deviceTypeParam))
                    autoMailerParams.Add(deviceTypeParam);
            }

            string email = employee.EmailAddress;

            // Only a non-empty address produces a report; this check is on length alone, so an
            // address made only of spaces still passes, unlike the agent path.
            if (email.Length > 0)
            {
                Report report = Report.New();
                report.EndDate = endTime;
                report.StartDate = startTime;
                report.FlatRequestDate = DateTime.Now.Date;
                report.ForecastOptions = reportToSubmit.ForecastOptions;
                report.Language = reportToSubmit.Language;
                report.MailContact = Guid.Empty;
                report.MailGroup = Guid.Empty;
                report.MailEmployee = Guid.Empty;
                report.MailSpecificAddress = email;
                report.MailState = States.Pending;
                report.OutputType = reportToSubmit.OutputType;
                report.PrintReport = false;
                report.PrintState = States.Off;
                report.ReportID = reportToSubmit.ReportID;
                report.ReportParameters = autoMailerParams;
                report.RequestDate = DateTime.Now;
                report.Schedule = reportToSubmit.Schedule;
                report.State = States.Pending;
                report.User = reportToSubmit.User;
                report.Save();
            }
        }
		/// <summary>
        /// Schedule the report manually.
        /// </summary>
        /// <param name="startDateTime">Start time for the newly scheduled report.</param>
        /// <param name="endDateTime">End time for the newly scheduled report.</param>
        public int ExecuteScheduleNow(DateTime startDateTime, DateTime endDateTime)
        {
			ReportCollection newReports = new ReportCollection();

            DateTime scheduleStartTime = new DateTime();
            DateTime scheduleEndTime = new DateTime();

            if (startDateTime > System.Data.SqlTypes.SqlDateTime.MinValue && startDateTime < System.Data.SqlTypes.SqlDateTime.MaxValue)
            {
                scheduleStartTime = startDateTime;
                scheduleEndTime = endDateTime;
                // Loads every assigned report without paging, which replaces the helper's Assigned
                // contents.
                ReportCollection assignedReports = LoadAssignedReports();

                if (ScheduleType == 0)
                {
                    foreach (Report report in assignedReports)
                    {
                        // Each copy keeps the template's report ID, parameters, output and
                        // language, takes the requested date range, and takes its recipients and
                        // print flag from the schedule rather than from the template report.
                        Report schedule = Report.New();
                        schedule.EndDate = scheduleEndTime;
                        schedule.StartDate = scheduleStartTime;
                        schedule.FlatRequestDate = DateTime.Now.Date;
                        schedule.RequestDate = DateTime.Now;
                        schedule.State = States.Pending;
                        schedule.FlexibleReport = report.FlexibleReport;
                        schedule.ForecastOptions = report.ForecastOptions;
                        schedule.Language = report.Language;
                        schedule.MailContact = MailContact;
                        schedule.MailGroup = MailGroup;
                        schedule.MailSpecificAddress = MailAddress;
                        schedule.MailEmployee = MailEmployee;
                        // Mail and print states are derived from the schedule, so a copy is marked
                        // Pending for mail only when the schedule names at least one recipient.
                        schedule.MailState = GetScheduledReportMailState();
                        schedule.OutputType = report.OutputType;
                        schedule.PrintReport = PrintReport;
                        schedule.PrintState = GetScheduledReportPrintState();
                        schedule.ReportID = report.ReportID;
                        schedule.ReportParameters = report.ReportParameters;
                        schedule.Schedule = report.Schedule;
                        schedule.User = report.User;
                        newReports.Add(schedule);
                    }

                    if (newReports.Count > 0)
                    {
                        // All copies are saved in one call on the collection, and only when at
                        // least one was built.
                        newReports.Save();
                    }
                }
                else
                {
                    SubmitAutoMailerSchedule(assignedReports, scheduleStartTime, scheduleEndTime);
                }
            }
            return newReports.Count;
        }

        /// <summary>
        /// Get the Print status based on the Print Report value.
        /// </summary>
        public States GetScheduledReportPrintState()
        {
            // Pending when PrintReport is true, otherwise Off.
            States returnPrintState = States.Off;
            if (PrintReport) returnPrintState = States.Pending;
            return returnPrintState;
        }

        /// <summary>
        /// Get the Mail status based on Email Contacts, Contact Groups, or Email Address
        /// </summary>
        public States GetScheduledReportMailState()
        {
            // Any single recipient is enough. A schedule with only MailAddress set gives Pending;
            // with all three IDs empty and a null or empty address it gives Off.
            States returnMailState = States.Off;
            if ((MailContact != Guid.Empty) || (MailGroup != Guid.Empty) || (!string.IsNullOrEmpty(MailAddress)) || MailEmployee != Guid.Empty)
                returnMailState = States.Pending;
            return returnMailState;
        }

        /// <summary>
        /// Returns the current user's selected preferred printer.
        /// </summary>
        /// <returns>Preferred printer for the current user.</returns>
        public string GetPreferredPrinter()
        {
            // Returns "" unless printing is on, a user is set, that employee exists and does not
            // print locally; only then is the employee's preferred printer returned.
            string returnPrinterSetting = string.Empty;
            if (PrintReport)
            {
                if (User != Guid.Empty)
                {
                    Employee empUser = Employee.GetByID(User);
                    if (empUser != null && !empUser.PrintLocally) returnPrinterSetting = empUser.PreferredPrinter;
                }
            }
            return returnPrinterSetting;
        }

        /// <summary>
        /// Loads only the auto mail distribution devices that belong to this schedule.
        /// </summary>
        /// <returns>Collection of auto mail distribution devices that belong to this schedule.</returns>
        public AutoMailerCollection GetAutoMailerDevice()
        {
            // No Load is called here, so the caller decides when to fetch; type 0 schedules always
            // get an empty collection because they do not use auto-mailer rows.
            if (ScheduleType == 0)
                return new AutoMailerCollection();

            return new AutoMailerCollection().Where(AutoMailer.Properties.ScheduleID, ID);
        }

        #region Constructors

        /// <summary>
        /// Runs once per type before any instance is used. It sets the table and device type,
        /// copies this class's Name and ID column names into the base entity metadata, and
        /// registers int converters for the two enum properties, whose metadata declares int field
        /// types.
        /// </summary>
        static ReportSchedule()
        {
            SetTableName("tblReport_Schedules");
            mDeviceType = DeviceTypes.ReportSchedule;
            Properties.Initialize();

            // Register the relevant date fields with their converters
            PropertyConverter aConverter = PropertyConverter.GetInstance();
            aConverter.Register<TimeSpans, int>(Properties.ScheduleTimeSpan,
                aParm => (int)aParm, aParm => (TimeSpans)aParm);

            aConverter.Register<RunTimes, int>(Properties.RunTime,
                aParm => (int)aParm, aParm => (RunTimes)aParm);
        }

        /// <summary>
        /// Contructor that calls the base constructor.
        /// </summary>
        internal ReportSchedule(Guid id) : base(id) { }

        /// <summary>
        /// Contructor that calls the base constructor and is only to be used by the child component.
        /// </summary>
        public ReportSchedule(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>
        /// Used by Properties.Local to get an instance whose field manager lists the registered
        /// properties.
        /// </summary>
        private ReportSchedule() { }
        #endregion

        /// <summary>
        /// Does not raise an entity changed event.
        /// </summary>
        protected override void GeneratedEntityChangedEvent() { }

        /// <summary>
        /// Does not raise an entity data changed event.
        /// </summary>
        protected override void GenerateEntityDataChangedEvent(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChange entityDataChange) { }

        /// <summary>
        /// Created, LastModified and the two user fields are registered with empty column names, so
        /// with the current metadata this returns false.
        /// </summary>
        protected override bool SupportsLastModified()
        {
            return !string.IsNullOrEmpty(Properties.LastModified.FieldName);
        }

        /// <summary>
        /// Responsible for loading all the fields from the data that is returned.
        /// </summary>
        protected override void LoadFields(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aQueryResult)
        {
            // Fields are written directly, bypassing SetPropertyValue, so loading a row does not
            // go through the property setters. Name is the exception and goes through its setter.
            mRunNextDate = aQueryResult.GetField<DateTime>(Properties.RunNextDate);
            mFromDate = aQueryResult.GetField<DateTime>(Properties.FromDate);
            // The query result returns the enum types here through the converters registered in
            // the static constructor.
            mTimeSpan = aQueryResult.GetField<TimeSpans>(Properties.ScheduleTimeSpan);
            Name = aQueryResult.GetField<string>(Properties.Name);
            mUser = aQueryResult.GetField<Guid>(Properties.User);
            mRunTime = aQueryResult.GetField<RunTimes>(Properties.RunTime);
            mStartInterval = aQueryResult.GetField<int>(Properties.StartInterval);
            mMailGroup = aQueryResult.GetField<Guid>(Properties.MailGroup);
            mPrintReport = aQueryResult.GetField<bool>(Properties.PrintReport);
            mMailContact = aQueryResult.GetField<Guid>(Properties.MailContact);
            mMailAddress = aQueryResult.GetField<string>(Properties.MailAddress);
            mMailEmployee = aQueryResult.GetField<Guid>(Properties.MailEmployee);
            mScheduleType = aQueryResult.GetField<int>(Properties.ScheduleType);
        }

        /// <summary>Schedule names are unique per table.</summary>
        protected override string[] ConstraintValues()
        {
            // The pair returned is the table name followed by the schedule name.
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// Responsible for defining the additonal params used to support this entity.
        /// </summary>
        protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams)
        {
            // A date is sent only when it is above the SQL minimum. An unset FromDate reads back
            // as that minimum through its getter, so it is left out of the parameters instead of
            // being written.
            if (RunNextDate > System.Data.SqlTypes.SqlDateTime.MinValue)
                AddParamTo(aParams, Properties.RunNextDate, RunNextDate);

            if (FromDate > System.Data.SqlTypes.SqlDateTime.MinValue)
                AddParamTo(aParams, Properties.FromDate, FromDate);

            // The remaining values are sent every time, including empty GUIDs, zero and a null
            // MailAddress.
            AddParamTo(aParams, Properties.User, User);
            AddParamTo(aParams, Properties.RunTime, RunTime);
            AddParamTo(aParams, Properties.StartInterval, StartInterval);
            AddParamTo(aParams, Properties.MailGroup, MailGroup);
            AddParamTo(aParams, Properties.MailContact, MailContact);
            AddParamTo(aParams, Properties.MailEmployee, MailEmployee);
            AddParamTo(aParams, Properties.PrintReport, PrintReport);
            AddParamTo(aParams, Properties.MailAddress, MailAddress);
            AddParamTo(aParams, Properties.ScheduleType, ScheduleType);
            AddParamTo(aParams, Properties.ScheduleTimeSpan, ScheduleTimeSpan);

            AddRedundantParams(aParams);
        }

		#region Field Name Metadata

        /// <summary>
        /// This class contains the meta data for field names used for data access.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// A private instance created on first use, only so its field manager can list the
            /// registered properties for GetAll.
            /// </summary>
            private static ReportSchedule local;

            private static ReportSchedule Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ReportSchedule();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Called from the static constructor so that base entity code building queries uses
            /// "Name" and "Pkey" as this table's column names.
            /// </summary>
            internal static void Initialize()
            {
                Entity<ReportSchedule>.Properties.Name.FieldName = Name.FieldName;
                Entity<ReportSchedule>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Each entry pairs a property name with its column. The five entries with an empty
            /// FieldName (Created, LastModified, CreatedBy, LastModifiedBy, SiteRefId) have no
            /// column in this table.
            /// </summary>
            public static Csla.PropertyInfo<System.String> Name = RegisterProperty<System.String>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.String>("Name",
                    BusinessObjects.Properties.Resources.Name, string.Empty, Csla.RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(System.String) });

            public static Csla.PropertyInfo<System.DateTime> RunNextDate = RegisterProperty<System.DateTime>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.DateTime>("RunNextDate",
                    "RunNextDate", default(System.DateTime), Csla.RelationshipTypes.Child) { FieldName = "RunNextDate", FieldType = typeof(System.DateTime) });

            public static Csla.PropertyInfo<System.DateTime> FromDate = RegisterProperty<System.DateTime>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.DateTime>("FromDate",
                    "FromDate", default(System.DateTime), Csla.RelationshipTypes.Child) { FieldName = "FromDate", FieldType = typeof(System.DateTime) });

            public static Csla.PropertyInfo<System.Guid> User = RegisterProperty<System.Guid>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Guid>("User",
                    BusinessObjects.Properties.Resources.User, default(System.Guid), Csla.RelationshipTypes.Child) { FieldName = "FKUser", FieldType = typeof(System.Guid) });

            /// <summary>
            /// Default EveryDay; the property is an enum but stored in an int column, matching the
            /// converter registered in the static constructor.
            /// </summary>
            public static Csla.PropertyInfo<jaltaRen.Lookup.RunTimes> RunTime = RegisterProperty<jaltaRen.Lookup.RunTimes>(
                typeof(ReportSchedule), new Csla.PropertyInfo<jaltaRen.Lookup.RunTimes>("RunTime",
                    "RunTime", jaltaRen.Lookup.RunTimes.EveryDay, Csla.RelationshipTypes.Child) { FieldName = "FKRunTime", FieldType = typeof(System.Int32) });

            public static Csla.PropertyInfo<System.Int32> StartInterval = RegisterProperty<System.Int32>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Int32>("StartInterval",
                    "StartInterval", default(System.Int32), Csla.RelationshipTypes.Child) { FieldName = "FKStartInterval", FieldType = typeof(System.Int32) });

            public static Csla.PropertyInfo<System.Guid> MailGroup = RegisterProperty<System.Guid>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Guid>("MailGroup",
                    "MailGroup", default(System.Guid), Csla.RelationshipTypes.Child) { FieldName = "ExcelDistFKMailGroup", FieldType = typeof(System.Guid) });

            public static Csla.PropertyInfo<System.Boolean> PrintReport = RegisterProperty<System.Boolean>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Boolean>("PrintReport",
                    "PrintReport", default(System.Boolean), Csla.RelationshipTypes.Child) { FieldName = "ExcelDistPrintOut", FieldType = typeof(System.Boolean) });

            public static Csla.PropertyInfo<System.Guid> MailContact = RegisterProperty<System.Guid>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Guid>("MailContact",
                    "MailContact", default(System.Guid), Csla.RelationshipTypes.Child) { FieldName = "ExcelDistFKMailContact", FieldType = typeof(System.Guid) });

            public static Csla.PropertyInfo<System.String> MailAddress = RegisterProperty<System.String>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.String>("MailAddress",
                    "MailAddress", string.Empty, Csla.RelationshipTypes.Child) { FieldName = "ExcelDistEmailSpecifiedAddress", FieldType = typeof(System.String) });

            public static Csla.PropertyInfo<System.Guid> MailEmployee = RegisterProperty<System.Guid>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Guid>("MailEmployee",
                    "MailEmployee", default(System.Guid), Csla.RelationshipTypes.Child) { FieldName = "ExcelDistFKEmployee", FieldType = typeof(System.Guid) });

            public static Csla.PropertyInfo<System.Int32> ScheduleType = RegisterProperty<System.Int32>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Int32>("ScheduleType",
                    "ScheduleType", default(System.Int32), Csla.RelationshipTypes.Child) { FieldName = "ScheduleType", FieldType = typeof(System.Int32) });

            /// <summary>
            /// Default CurrentDay, with the same enum-to-int storage as RunTime.
            /// </summary>
            public static Csla.PropertyInfo<jaltaRen.Lookup.TimeSpans> ScheduleTimeSpan = RegisterProperty<jaltaRen.Lookup.TimeSpans>(
                typeof(ReportSchedule), new Csla.PropertyInfo<jaltaRen.Lookup.TimeSpans>("ScheduleTimeSpan",
                    "ScheduleTimeSpan", jaltaRen.Lookup.TimeSpans.CurrentDay, Csla.RelationshipTypes.Child) { FieldName = "FKTimeSpan", FieldType = typeof(System.Int32) });

            public static Csla.PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.DateTime>("Created",
                    BusinessObjects.Properties.Resources.Created, default(System.DateTime), Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(System.DateTime) });

            public static Csla.PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.DateTime>("LastModified",
                    BusinessObjects.Properties.Resources.LastModified, default(System.DateTime), Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(System.DateTime) });

            public static Csla.PropertyInfo<System.String> CreatedBy = RegisterProperty<System.String>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.String>("CreatedBy",
                    BusinessObjects.Properties.Resources.CreatedBy, string.Empty, Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(System.String) });

            public static Csla.PropertyInfo<System.String> LastModifiedBy = RegisterProperty<System.String>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.String>("LastModifiedBy",
                    BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(System.String) });

            /// <summary>
            /// Maps the entity ID to the Pkey column, which Initialize copies to the base entity.
            /// </summary>
            public static Csla.PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Guid>("ID",
                    "ID", default(System.Guid), Csla.RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(System.Guid) });

            public static Csla.PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(
                typeof(ReportSchedule), new Csla.PropertyInfo<System.Guid>("SiteRefId",
                    BusinessObjects.Properties.Resources.SiteRefId, default(System.Guid), Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(System.Guid) });


            #region Field Lookup and Enumeration methods

            /// <summary>
            /// sync guards creation of Local, and lLookupSync guards the one-time build of the
            /// lookup dictionary.
            /// </summary>
            private static object sync = new object();
            private static object lLookupSync = new object();
            private static System.Collections.Generic.IDictionary<string, Csla.Core.IPropertyInfo>
                mPropInfoLookup = null;

            /// <summary>
            /// Gets the property information for a given string.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                // The lookup is keyed by property name, for example "RunNextDate", not by column
                // name, so "FKUser" is not found while "User" is. An unknown name throws
                // KeyNotFoundException from the dictionary indexer.
                System.Collections.Generic.IDictionary<string, Csla.Core.IPropertyInfo>
                    aDict = Properties.GetAll();

                return aDict[propertyName];
            }

			/// <summary>
			/// Gets all properties as a dictionary.
			/// </summary>
            public static System.Collections.Generic.IDictionary<string, Csla.Core.IPropertyInfo>
                GetAll()
            {
                lock (lLookupSync)
                {
                    // Built only on the first call, under the lock, from every property registered
                    // on the type; later calls return the same dictionary.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new System.Collections.Generic.Dictionary<string,
                            Csla.Core.IPropertyInfo>();
                        ReportSchedule.Properties.Local.FieldManager.GetRegisteredProperties().
                            ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }

                return mPropInfoLookup;
            }

            #endregion Field Lookup and Enumeration methods
        }

		#endregion
    }
}
