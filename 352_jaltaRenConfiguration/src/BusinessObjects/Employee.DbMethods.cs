/*
 * Maps a stored employee row onto the Employee object, builds the stored-procedure command that
 * inserts or updates that row, and builds the delete command and the uniqueness key for the entity
 * base class. Before any insert or update parameter is bound, InsertUpdateCommandSetup may first
 * synchronise the employee with the Cloudlink service. It reads the set of changed property names
 * to decide whether to post the user, delete it, or do nothing, and writes any returned identifier
 * back into CloudlinkId. Because the sync runs first, the database save records the remote
 * outcome. LoadFields and the parameter list read and write the same values, so a persisted field
 * appears in both.
 */
#region Using

using System;
using System.Data;
using System.Linq;
using Csla;
using System.DirectoryServices;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

#endregion

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// The <b>Employee</b> class, provides the concreate implementation for the <b>Entity</b> class.
    /// </summary>
    public partial class Employee : Entity<Employee>
    {
        #region DBMethods

        /// <summary>
        /// Copies each column of the query result into the employee, with GetField&lt;T&gt;
        /// converting to the member's type. FirstName through IsActive and Name are assigned
        /// through their properties; every other column goes straight into its m-prefixed backing
        /// field.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            this.FirstName = aQueryResult.GetField<string>(Properties.FirstName);
            this.LastName = aQueryResult.GetField<string>(Properties.LastName);
            this.MiddleName = aQueryResult.GetField<string>(Properties.MiddleName);
            this.Suffix = aQueryResult.GetField<string>(Properties.Suffix);
            this.Reporting = aQueryResult.GetField<string>(Properties.Reporting);
            this.IsActive = aQueryResult.GetField<bool>(Properties.IsActive);
            this.mEmailAddress = aQueryResult.GetField<string>(Properties.EmailAddress);
            this.mIsScheduled = aQueryResult.GetField<bool>(Properties.IsScheduled);
            this.mIsSupervisor = aQueryResult.GetField<bool>(Properties.IsSupervisor);
            this.mNickName = aQueryResult.GetField<string>(Properties.NickName);
            this.mSupervisorID = aQueryResult.GetField<Guid>(Properties.SupervisorID);
            this.mHiredDate = aQueryResult.GetField<DateTime>(Properties.HiredDate);
            this.mSchedulingPriorityNumber = aQueryResult.GetField<int>(Properties.SchedulingPriorityNumber);
            this.mIsFixedCarryOverDate = aQueryResult.GetField<bool>(Properties.IsFixedCarryOverDate);
            this.mFixedCarryOverDate = aQueryResult.GetField<DateTime>(Properties.FixedCarryOverDate);
            this.mMinimumTimeBetweenShifts = aQueryResult.GetField<TimeSpan>(Properties.MinimumTimeBetweenShifts);
            this.mMinimumDailyWorkTime = aQueryResult.GetField<TimeSpan>(Properties.MinimumDailyWorkTime);
            this.mMaximumDailyWorkTime = aQueryResult.GetField<TimeSpan>(Properties.MaximumDailyWorkTime);
            this.mMinimumWeeklyWorkTime = aQueryResult.GetField<TimeSpan>(Properties.MinimumWeeklyWorkTime);
            this.mMaximumWeeklyWorkTime = aQueryResult.GetField<TimeSpan>(Properties.MaximumWeeklyWorkTime);
            this.mMinimumMonthlyWorkTime = aQueryResult.GetField<TimeSpan>(Properties.MinimumMonthlyWorkTime);
            this.mMaximumMonthlyWorkTime = aQueryResult.GetField<TimeSpan>(Properties.MaximumMonthlyWorkTime);
            this.mMinimumYearlyWorkTime = aQueryResult.GetField<TimeSpan>(Properties.MinimumYearlyWorkTime);
            this.mMaximumYearlyWorkTime = aQueryResult.GetField<TimeSpan>(Properties.MaximumYearlyWorkTime);
            this.mIsFullTime = aQueryResult.GetField<bool>(Properties.IsFullTime);
            this.mPayType = aQueryResult.GetField<byte>(Properties.PayType);
            this.mPayPeriod = aQueryResult.GetField<byte>(Properties.PayPeriod);
            this.mHourlySalary = aQueryResult.GetField<double>(Properties.HourlySalary);
            this.mTypicalWeeklyHours = aQueryResult.GetField<TimeSpan>(Properties.TypicalWeeklyHours);
            this.mUsername = aQueryResult.GetField<string>(Properties.Username);
            this.mPassword = aQueryResult.GetField<string>(Properties.Password);
            this.mPreferredprinter = aQueryResult.GetField<string>(Properties.PreferredPrinter);
            // The SiteRefId and SecurityRoleRefId columns land in mRealTimeSiteRefId and
            // mSecurityroleRefId, whose names differ from the column descriptors.
            this.mRealTimeSiteRefId = aQueryResult.GetField<Guid>(Employee.Properties.SiteRefId);
            this.mSecurityroleRefId = aQueryResult.GetField<Guid>(Employee.Properties.SecurityRoleRefId);
            this.mMailServer = aQueryResult.GetField<string>(Employee.Properties.MailServer);
            this.mPrintLocally = aQueryResult.GetField<bool>(Employee.Properties.PrintLocally);
            this.mUseEmployeeEmailForReportDistribution = aQueryResult.GetField<bool>(Employee.Properties.UseEmployeeEmailForReportDistribution);
            this.Name = aQueryResult.GetField<string>(Properties.Name);
            this.mAddressPhone = aQueryResult.GetField<string>(Properties.Phone);
            this.mStreetAddress = aQueryResult.GetField<string>(Properties.StreetAddress);
            this.mZipPostalCode = aQueryResult.GetField<string>(Properties.ZipPostal);
            this.mPager = aQueryResult.GetField<string>(Properties.Pager);
            this.mStateProvince = aQueryResult.GetField<string>(Properties.StateProvince);
            this.mCity = aQueryResult.GetField<string>(Properties.City);
            this.mCountry = aQueryResult.GetField<Guid>(Properties.Country);
            this.mBirthDate = aQueryResult.GetField<DateTime>(Properties.BirthDate);
            this.mFax = aQueryResult.GetField<string>(Properties.Fax);
            this.mBusinessPhone = aQueryResult.GetField<string>(Properties.BusinessPhone);
            this.mEmergencyContactName = aQueryResult.GetField<string>(Properties.ECName);
            this.mEmergencyContactRelationship = aQueryResult.GetField<string>(Properties.ECRelationship);
            this.mEmergencyContactPhone = aQueryResult.GetField<string>(Properties.ECPhone);
            this.mBackOfficeUrl = aQueryResult.GetField<string>(Properties.BackOfficeURL);
            this.mAssociatedIdentity = aQueryResult.GetField<string>(Properties.AssociatedIdentity);
            this.mActiveDate = aQueryResult.GetField<DateTime>(Properties.ActiveDate);
            this.mLineUri = aQueryResult.GetField<string>(Properties.LineURI);
            this.mExistsIdAd = aQueryResult.GetField<bool>(Properties.ExistsInAD);
            // SupervisorLicense, TelephonyEndPoint and Language are read directly as their enum
            // types rather than as raw numbers.
            this.mSupervisorLicense = aQueryResult.GetField<EmployeeSupervisorLicenseType>(Properties.SupervisorLicense);
            this.mTelephonyEndPoint = aQueryResult.GetField<TelephonyEndPointType>(Employee.Properties.TelephonyEndPoint);
            this.mHasLicenseForMcc = aQueryResult.GetField<bool>(Employee.Properties.HasLicenseForMCC);
            this.mHasLicenseForVoice = aQueryResult.GetField<bool>(Employee.Properties.HasLicenseForVoice);
            this.mHasLicenseForScreenPop = aQueryResult.GetField<bool>(Employee.Properties.HasLicenseForScreenPop);
            this.mExistsIdAd = aQueryResult.GetField<bool>(Employee.Properties.ExistsInAD);
            this.mLanguage = aQueryResult.GetField<Languages>(Employee.Properties.Language);
            this.mWorkLoadId = aQueryResult.GetField<Guid>(Employee.Properties.WorkLoadID);
            this.mPhotoUrl = aQueryResult.GetField<string>(Employee.Properties.PhotoUrl);
            this.mSipAddress = aQueryResult.GetField<string>(Employee.Properties.SIPAddress);            
            this.mCloudlinkId = aQueryResult.GetField<string>(Properties.CloudlinkId);
            this.mCloudlinkChatEnabled = aQueryResult.GetField<Boolean>(Properties.CloudlinkChatEnabled);
            this.mIsMaySeeAllQueuesEnabled = aQueryResult.GetField<bool>(Properties.IsMaySeeAllQueuesEnabled);
            this.mForceChangePassword = aQueryResult.GetField<bool>(Properties.ForceChangePassword);
            // This value is not read from the row. Every load sets it to true.
            this.mForceChangePasswordWhenPasswordIsReset = true;
            this.mFailedLoginAttemptCount = aQueryResult.GetField<int>(Properties.FailedLoginAttemptCount);
            this.mTemporaryPasswordCreated = aQueryResult.GetField<DateTime>(Properties.TemporaryPasswordCreated);
        }

        /// <summary>
        /// Runs the optional Cloudlink sync, then fills aCommand with the stored procedure name and
        /// one parameter per persisted value. A failure inside the sync, such as a duplicate-email
        /// exception, leaves the command unbuilt.
        /// </summary>
        protected override void InsertUpdateCommandSetup(IDbCommand aCommand)
        {            
            // Sync happens only when the change did not come from the Cloudlink proxy and
            // Cloudlink is configured. Otherwise the code skips straight to building the command.
            if (ModifiedByCloudlinkProxy == false && CloudlinkConfigurationHelper.GetCloudlinkConfigured() == true)
            {
            // At most one of these flags is acted on. A set post flag is handled before a set
            // delete flag.
            var needsDelete = false;
            var needsPost = false;
            //Error Check for duplicate email addresses
            if (LookUpManager.Enterprise.AuthenticationType == AuthenticationType.Windows)
            {
                // Is new and has no ID
                if (CollectionUtil.IsNullOrEmpty(this.CloudlinkId) && base.IsNew == true && !this.ChangedProperties.Contains("CLOUDLINKID"))
                {
                    // The branches form an else-if chain, so the first matching case wins. Changed
                    // property names are compared in upper case, which is why every name is
                    // upper-cased before Contains. A new employee with no CloudlinkId, and no
                    // explicit CloudlinkId change, gets posted.
                    needsPost = true;
                }     
                //Assigned Agents and EnableChat - post
                else if (this.ChangedProperties.Contains(AssignedAgentsProperty.ToUpper()) && this.ChangedProperties.Contains(CloudlinkChatEnabledProperty.ToUpper()) && this.CloudlinkChatEnabled == true)
                {
                    // Agents assigned together with chat switched on triggers a post.
                    needsPost = true;
                } 
                //Un-assigned Agents
                else if (this.ChangedProperties.Contains(UnassignedAgentsProperty.ToUpper()) && !this.ChangedProperties.Contains(CloudlinkChatEnabledProperty.ToUpper()))
                {
                    // Unassigning agents without touching the chat flag removes the user. If the
                    // chat flag also changed, the next branch posts instead.
                    needsDelete = true;
                }
                //Un-assigned Agents & disable chat
                else if (this.ChangedProperties.Contains(UnassignedAgentsProperty.ToUpper()) && this.ChangedProperties.Contains(CloudlinkChatEnabledProperty.ToUpper()))
                {
                    // Example: if both UnassignedAgents and CloudlinkChatEnabled changed, the
                    // previous branch fails its second test and this one posts.
                    needsPost = true;
                } 
                //Agent is Inactive,  and in CL (Delete CL)
                else if (this.ChangedProperties.Contains(Employee.Properties.IsActive.FieldName.ToUpper()) && IsActive == false)
                {
                    // Deactivation is tested before either chat branch. An employee whose IsActive
                    // changed to false and whose chat flag also changed is deleted, not posted.
                    needsDelete = true;
                } 
                //Agent is Active, and not in CL (Insert CL)
                else if (this.ChangedProperties.Contains(Employee.Properties.IsActive.FieldName.ToUpper()) && IsActive == true && string.IsNullOrEmpty(this.CloudlinkId))
                {
                    // Reactivating an employee who has no CloudlinkId re-creates the remote user.
                    needsPost = true;
                }       
                //Agent is disable chat
                else if (this.ChangedProperties.Contains(CloudlinkChatEnabledProperty.ToUpper()) && this.CloudlinkChatEnabled == false)
                {
                    // Turning chat off and turning it on both lead to a post, which sends the
                    // current CloudlinkChatEnabled value.
                    needsPost = true;
                }
                //Agent is enable chat
                else if (this.ChangedProperties.Contains(CloudlinkChatEnabledProperty.ToUpper()) && this.CloudlinkChatEnabled == true)
                {
                    // This is reached only when the chat flag changed without any earlier
                    // condition matching.
                    needsPost = true;
                }
                else if (this.ChangedProperties.Contains(Employee.Properties.CloudlinkId.FieldName.ToUpper()) && CollectionUtil.IsNullOrEmpty(this.CloudlinkId))
                {
                    //Agent is faulted in CL
                    IsActive = false;
                }
                else if (CloudlinkConfigurationHelper.EmployeeWritableProperties.Any(k => this.ChangedProperties.Contains(k)))
                {
                    // This is the catch-all: a change to any property named in
                    // EmployeeWritableProperties posts the user. If none changed, neither flag is
                    // set and nothing is sent.
                    needsPost = true;
                }
                // The post path runs the duplicate-email check before PostUser. If the check
                // throws, nothing is sent remotely.
                if (needsPost)
                {
                    ThrowIfDuplicateEmailAddress();  
                    // Under Windows authentication, the third argument is fixed at true. The
                    // non-Windows path passes UseAgentNickname instead.
                    string id = CloudlinkConfigurationHelper.PostUser(this, CloudlinkChatEnabled, true);
                    // The identifier returned by PostUser is stored so the CloudlinkId parameter
                    // bound later carries it into the database.
                    this.CloudlinkId = id;            
                }
                else if (needsDelete)
                {           
                    // DeleteUser is keyed by the employee's ID, not by CloudlinkId. CloudlinkId is
                    // then cleared so the saved row shows no remote link.
                    CloudlinkConfigurationHelper.DeleteUser(this.ID);
                    this.CloudlinkId = string.Empty;
                    // Collects the IDs of media servers that have CloudlinkEnabled set. Only
                    // agents on those servers are re-posted below.
                    var cloudMedia = LookUpManager.MediaServersAll.Where(ms => ms.CloudlinkEnabled).Select(ms => ms.ID).ToList();
                    // Assigned agents are loaded before AssignedAgents is filtered, so the filter
                    // works on the current assignments.
                    this.LoadAssignedAgents();
                    // Each real-time agent of node type MiVoiceBusiness on a Cloudlink-enabled
                    // server is posted again with false as the second argument. Agents that fail
                    // any of the three tests are left untouched.
                    this.AssignedAgents.Where(aAgent => aAgent.IsRealTime && aAgent.MediaServerType == NodeTypes.MiVoiceBusiness && cloudMedia.Contains(aAgent.MediaServerRefId)).ForEach(aAgent => CloudlinkConfigurationHelper.PostAgent(aAgent, false, aAgent.ExtendedProperties));
                }
            }
                else if (CloudlinkConfigurationHelper.EmployeeWritableProperties.Any(k => this.ChangedProperties.Contains(k)))
                {
                    // This path is for non-Windows authentication and is reached only when a
                    // writable property changed. When CloudlinkId itself changed to null or empty,
                    // the supervisor license decides the outcome.
                    if (this.ChangedProperties.Contains(Employee.Properties.CloudlinkId.FieldName.ToUpper()) && string.IsNullOrEmpty(this.CloudlinkId))
                    {
                        // An employee with no supervisor license is removed. Any other license
                        // value re-posts the user.
                        if (SupervisorLicense == EmployeeSupervisorLicenseType.None)
                        {
                            needsDelete = true;
                        }
                        else
                        {
                            
                            needsPost = true;
                        }
                    }      
                    else if (!String.IsNullOrEmpty(this.CloudlinkId) || this.CloudlinkChatEnabled)//Agent has CloudlinkID or CloudlinkChatEnabled
                    {
                        //Agent is Inactive,  and in CL (Delete CL)
                        if (this.ChangedProperties.Contains(Employee.Properties.IsActive.FieldName.ToUpper()) && IsActive == false)
                        {
                            // An employee who has a CloudlinkId or has chat enabled is deleted
                            // when just deactivated. An employee with neither sets no flag, so
                            // nothing is sent remotely.
                            needsDelete = true;
                        }
                        else
                        {
                     
                            // Any other writable change to a linked or chat-enabled employee is
                            // pushed with a post.
                            needsPost = true;
                        }
                        }
                    // Here the delete check comes before the post check, the reverse of the
                    // Windows path. The flags are set exclusively, so both are never true
                    // together.
                    if (needsDelete)
                    {
                        // These are the same Cloudlink-enabled media server IDs used for
                        // re-posting agents in the Windows path.
                        var cloudMedia = LookUpManager.MediaServersAll.Where(ms => ms.CloudlinkEnabled).Select(ms => ms.ID).ToList();
                        // The remote user is deleted only when CloudlinkId is not the empty
                        // string. The agent re-post below runs either way.
                        if (this.CloudlinkId != string.Empty)
                        {
                            CloudlinkConfigurationHelper.DeleteUser(this.ID);
                            this.CloudlinkId = string.Empty;
                        }
                        // The delete path reloads the assignments and re-posts qualifying agents,
                        // exactly as the Windows delete path does.
                        this.LoadAssignedAgents();
                        this.AssignedAgents.Where(aAgent => aAgent.IsRealTime && aAgent.MediaServerType == NodeTypes.MiVoiceBusiness && cloudMedia.Contains(aAgent.MediaServerRefId)).ForEach(aAgent => CloudlinkConfigurationHelper.PostAgent(aAgent, false, aAgent.ExtendedProperties));
                        }
                    else if (needsPost)
                    {
                        // The duplicate-email check again comes before any remote post.
                        ThrowIfDuplicateEmailAddress();
                        // Unlike the Windows path, whether the nickname is used depends on
                        // CloudlinkConfigurationHelper.UseAgentNickname.
                        string id = CloudlinkConfigurationHelper.PostUser(this, CloudlinkChatEnabled, CloudlinkConfigurationHelper.UseAgentNickname);
                        this.CloudlinkId = id;
                    }
                }
            }

            // The save goes through a stored procedure, not inline SQL.
            aCommand.CommandType = CommandType.StoredProcedure;
            aCommand.CommandText = "proc_InsertUpdate_Employee_ExtendedInfo";
            // Clearing first means a reused command carries only this call's parameters, with no
            // duplicates from an earlier save.
            aCommand.Parameters.Clear();

            // The key parameter is named by a literal string. Every other parameter is named
            // through its Properties descriptor.
            mDbWrapper.AddParamWithValue(aCommand, "@EmployeeID", ID);
            mDbWrapper.AddParamWithValue(aCommand, Properties.FirstName, this.FirstName);
            mDbWrapper.AddParamWithValue(aCommand, Properties.LastName, this.LastName);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MiddleName, this.MiddleName);
            mDbWrapper.AddParamWithValue(aCommand, Properties.Suffix, this.Suffix);
            // When AutoGenerateReporting is on and the current value is null or whitespace,
            // GenerationManagerUtil fills mReporting before it is bound. Example: auto-generation
            // on and Reporting empty gives a generated value; Reporting "R1" is kept as is.
            mReporting = (this.AutoGenerateReporting) && (string.IsNullOrWhiteSpace(mReporting)) ? GenerationManagerUtil.GenerateEmployeeReporting(this) : mReporting;
            mDbWrapper.AddParamWithValue(aCommand, Properties.Reporting, this.Reporting);
            mDbWrapper.AddParamWithValue(aCommand, Properties.IsActive, this.IsActive);
            mDbWrapper.AddParamWithValue(aCommand, Properties.EmailAddress, this.EmailAddress);
            mDbWrapper.AddParamWithValue(aCommand, Properties.IsScheduled, this.IsScheduled);
            mDbWrapper.AddParamWithValue(aCommand, Properties.IsSupervisor, this.IsSupervisor);
            mDbWrapper.AddParamWithValue(aCommand, Properties.NickName, this.NickName);
            mDbWrapper.AddParamWithValue(aCommand, Properties.SupervisorID, this.SupervisorID);
            mDbWrapper.AddParamWithValue(aCommand, Properties.HiredDate, this.HiredDate);
            mDbWrapper.AddParamWithValue(aCommand, Properties.SchedulingPriorityNumber, this.SchedulingPriorityNumber);
            mDbWrapper.AddParamWithValue(aCommand, Properties.IsFixedCarryOverDate, IsFixedCarryOverDate);
            mDbWrapper.AddParamWithValue(aCommand, Properties.FixedCarryOverDate, FixedCarryOverDate);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MinimumTimeBetweenShifts, this.MinimumTimeBetweenShifts);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MinimumDailyWorkTime, this.MinimumDailyWorkTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MaximumDailyWorkTime, this.MaximumDailyWorkTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MinimumWeeklyWorkTime, this.MinimumWeeklyWorkTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MaximumWeeklyWorkTime, this.MaximumWeeklyWorkTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MinimumMonthlyWorkTime, this.MinimumMonthlyWorkTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MaximumMonthlyWorkTime, this.MaximumMonthlyWorkTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MinimumYearlyWorkTime, this.MinimumYearlyWorkTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MaximumYearlyWorkTime, this.MaximumYearlyWorkTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.IsFullTime, this.IsFullTime);
            mDbWrapper.AddParamWithValue(aCommand, Properties.PayType, this.PayType);
            mDbWrapper.AddParamWithValue(aCommand, Properties.PayPeriod, this.PayPeriod);
            mDbWrapper.AddParamWithValue(aCommand, Properties.HourlySalary, this.HourlySalary);
            mDbWrapper.AddParamWithValue(aCommand, Properties.TypicalWeeklyHours, this.TypicalWeeklyHours);
            mDbWrapper.AddParamWithValue(aCommand, Properties.Username, this.Username);
            // Password is passed to the procedure as the property currently returns it.
            mDbWrapper.AddParamWithValue(aCommand, Properties.Password, this.Password);
            mDbWrapper.AddParamWithValue(aCommand, Properties.SiteRefId, SiteRefId);
            mDbWrapper.AddParamWithValue(aCommand, Properties.SecurityRoleRefId, SecurityRoleRefId);
            mDbWrapper.AddParamWithValue(aCommand, Properties.MailServer, MailServer);
            mDbWrapper.AddParamWithValue(aCommand, Properties.PreferredPrinter, PreferredPrinter);
            mDbWrapper.AddParamWithValue(aCommand, Properties.PrintLocally, PrintLocally);
            mDbWrapper.AddParamWithValue(aCommand, Properties.UseEmployeeEmailForReportDistribution, UseEmployeeEmailForReportDistribution);

            // CreatedBy and LastModifiedBy are bound alongside the data fields for the procedure
            // to store.
            mDbWrapper.AddParamWithValue(aCommand, Properties.CreatedBy, CreatedBy);
            mDbWrapper.AddParamWithValue(aCommand, Properties.LastModifiedBy, LastModifiedBy);
            //Employee's Address information
            mDbWrapper.AddParamWithValue(aCommand, Properties.Phone, Phone);
            mDbWrapper.AddParamWithValue(aCommand, Properties.StreetAddress, StreetAddress);
            mDbWrapper.AddParamWithValue(aCommand, Properties.ZipPostal, ZipPostal);
            mDbWrapper.AddParamWithValue(aCommand, Properties.Pager, Pager);
            mDbWrapper.AddParamWithValue(aCommand, Properties.StateProvince, StateProvince);
            mDbWrapper.AddParamWithValue(aCommand, Properties.City, City);
            mDbWrapper.AddParamWithValue(aCommand, Properties.Country, Country);
            mDbWrapper.AddParamWithValue(aCommand, Properties.BirthDate, BirthDate);
            mDbWrapper.AddParamWithValue(aCommand, Properties.Fax, this.Fax);
            mDbWrapper.AddParamWithValue(aCommand, Properties.BusinessPhone, BusinessPhone);
            mDbWrapper.AddParamWithValue(aCommand, Properties.ECName, ECName);
            mDbWrapper.AddParamWithValue(aCommand, Properties.ECRelationship, ECRelationship);
            mDbWrapper.AddParamWithValue(aCommand, Properties.ECPhone, ECPhone);
            mDbWrapper.AddParamWithValue(aCommand, Properties.BackOfficeURL, BackOfficeURL);
            mDbWrapper.AddParamWithValue(aCommand, Properties.AssociatedIdentity, AssociatedIdentity);
            mDbWrapper.AddParamWithValue(aCommand, Properties.SIPAddress, SIPAddress);
            mDbWrapper.AddParamWithValue(aCommand, Properties.LineURI, LineURI);
            // ExistsInAD and the license and endpoint values are bound through their properties,
            // mirroring the enum reads in LoadFields.
            mDbWrapper.AddParamWithValue(aCommand, Properties.ExistsInAD, ExistsInAD);
            mDbWrapper.AddParamWithValue(aCommand, Properties.SupervisorLicense, SupervisorLicense);
            mDbWrapper.AddParamWithValue(aCommand, Properties.TelephonyEndPoint, TelephonyEndPoint);
            mDbWrapper.AddParamWithValue(aCommand, Properties.HasLicenseForMCC, HasLicenseForMCC);
            mDbWrapper.AddParamWithValue(aCommand, Properties.HasLicenseForVoice, HasLicenseForVoice);
            mDbWrapper.AddParamWithValue(aCommand, Properties.HasLicenseForScreenPop, HasLicenseForScreenPop);
            mDbWrapper.AddParamWithValue(aCommand, Properties.WorkLoadID, WorkLoadID);
            mDbWrapper.AddParamWithValue(aCommand, Properties.Language, Language);
            mDbWrapper.AddParamWithValue(aCommand, Properties.PhotoUrl, PhotoUrl);
            // This is bound after the sync, so it reflects any identifier set or cleared above.
            mDbWrapper.AddParamWithValue(aCommand, Properties.CloudlinkId, CloudlinkId);
            mDbWrapper.AddParamWithValue(aCommand, Properties.CloudlinkChatEnabled, CloudlinkChatEnabled);
            mDbWrapper.AddParamWithValue(aCommand, Properties.IsMaySeeAllQueuesEnabled, IsMaySeeAllQueuesEnabled);
            // ForceChangePassword, FailedLoginAttemptCount and TemporaryPasswordCreated are saved
            // with the rest, so login-tracking values persist on every update.
            mDbWrapper.AddParamWithValue(aCommand, Properties.ForceChangePassword, ForceChangePassword);
            mDbWrapper.AddParamWithValue(aCommand, Properties.FailedLoginAttemptCount, FailedLoginAttemptCount);
            mDbWrapper.AddParamWithValue(aCommand, Properties.TemporaryPasswordCreated, TemporaryPasswordCreated);
        }

        /// <summary>
        /// Returns a bare command from the connection. SetupDeleteCommand fills in its text and
        /// parameter afterwards.
        /// </summary>
        protected override IDbCommand GetDeleteCommand(IDbConnection aConnection, EntityCriteria criteria)
        {
            return aConnection.CreateCommand();
        }

        protected override void SetupDeleteCommand(IDbCommand command, EntityCriteria criteria)
        {
            // The table name comes from mRootTable and is formatted into the SQL text. The row key
            // is supplied separately as a parameter.
            command.CommandText = string.Format("delete from {0} where pkey = @pkey", mRootTable);
            // The key value comes from the criteria passed in, not from this object's ID.
            mDbWrapper.AddParamWithValue(command, Properties.ID, criteria.ID);
        }

        /// <summary>
        /// Supplies the values the base class uses for its uniqueness check. The first string joins
        /// two table names with a pipe; the second joins Reporting and Username with a colon.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            // Example: Reporting "R1" and Username "u1" give "R1:u1". A null Reporting
            // concatenates as empty, giving ":u1".
            return new string[] { "tblConfig_Employee|tblConfig_Attributes_6150_Employee", (this.Reporting + ":" + this.Username) };
        }
        #endregion
    }
}
