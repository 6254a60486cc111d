/*
 * Defines part of a strongly typed DataTable, nested in a DataSet, whose rows hold one enterprise
 * configuration record each and are identified by a Guid Pkey. Rows get in either as a ready typed
 * row or built from one argument per column; that second path writes values by position, so
 * argument order must follow column order. FindByPkey looks rows up through the table's primary
 * key, and enumeration goes straight to Rows. Clone relies on CreateInstance to produce this
 * subclass, then calls InitVars so the cached column fields point at the copy's own columns. The
 * row-deleted event keeps its handlers in one delegate field, updated by a lock-free
 * compare-and-swap loop.
 */
namespace jaltaRen.EnterpriseServices.Configuration.Types {
    using System;


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSPhoneNumbers : global::System.Data.DataSet {
        
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Both accessors use the same retry loop so that threads subscribing or unsubscribing
            /// at the same moment cannot overwrite each other's change and silently drop a handler.
            /// Each pass builds a new delegate from a snapshot and stores it only if the field
            /// still holds that snapshot; otherwise it tries again with the newer value.
            /// </summary>
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleted {
                add {
                    // Snapshot of the shared handler field; each loop pass starts from the value
                    // the previous CompareExchange reported.
                    tblEnterpriseConfig_EnterpriseRowChangeEventHandler current = this.fn;
                    tblEnterpriseConfig_EnterpriseRowChangeEventHandler previous;
                    do {
                        previous = current;
                        // Delegate.Combine returns the other operand when one side is null, so the
                        // first subscriber (previous null) simply becomes the field's value, and
                        // adding a null handler leaves the list unchanged.
                        tblEnterpriseConfig_EnterpriseRowChangeEventHandler combined = ((tblEnterpriseConfig_EnterpriseRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        // CompareExchange writes combined only when this.fn still equals previous,
                        // and it always returns the value it found. If another thread changed the
                        // field in between, the returned value differs from previous and the loop
                        // retries on top of that newer list.
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.fn, combined, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
                // Mirror of add. When value is not in the invocation list, Delegate.Remove hands
                // back previous unchanged, the swap stores the same delegate, and the loop ends
                // with no effect.
                remove {
                    tblEnterpriseConfig_EnterpriseRowChangeEventHandler current = this.fn;
                    tblEnterpriseConfig_EnterpriseRowChangeEventHandler previous;
                    do {
                        previous = current;
                        // Removing the last remaining handler yields null, so the field returns to
                        // its empty state rather than holding an empty delegate.
                        tblEnterpriseConfig_EnterpriseRowChangeEventHandler reduced = ((tblEnterpriseConfig_EnterpriseRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange(ref this.fn, reduced, previous);
                    } while (((object)(current)) != ((object)(previous)));
                }
            }

            /// <summary>
            /// Attaches a row the caller has already built, normally one obtained from this table's
            /// NewRow. Rows.Add throws if the row belongs to another table or is already in a
            /// collection, and any constraint on the table, such as uniqueness of the key
            /// FindByPkey searches, is checked at this point.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds and adds a row in one call, taking one argument per column. Every parameter
            /// is a non-nullable value type or a string, so this overload gives no way to pass
            /// DBNull for a value-type column; a row that needs one must be created with NewRow and
            /// added through the other overload.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow AddtblEnterpriseConfig_EnterpriseRow(System.Guid Pkey, string Name, System.DateTime LastModified, string LicenseSerialNumber, int LicenseMaxVoice, int LicenseMaxVoiceMiTAI, int LicenseMaxiQueue, int LicenseMaxEmail, int LicenseMaxFax, int LicenseMaxMultiMediaAgents, int LicenseMaxKnowledgeBase, int LicenseMaxChat, int LicenseMaxWebCollaboration, System.DateTime LicenseMaintenanceExpires, string ServerIPAddress, int ServerAlternateHTTPPort, bool ServerIsUsingSSL, bool Maintenace_StartStopSQL, bool Maintenance_StartStopIIS, int SuperAdvisorPort, int SuperAuditorPort, string Version, int ZipFilesOlderThanXDays, int PurgeReportsOlderThanXDays, int DeleteMaintenanceLogsOlderThanXDays, int DeleteConfigBackupFilesOlderThanXDays, int MaintMinutes, int IsDemo, System.DateTime DemoExpires, string SiteKey, int IsLicensed, int LicenseMax6120Employees, int LicenseMaxCostAllocationEmployees, int LicenseMaxCostAllocationMediaServers, decimal CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud, bool IsLicensedFor6125, int PurgeThreshold, int WarnThreshold, int PurgeBackThresholdMB, bool PurgingEnabled, bool ReclaimSQLMemoryAfterPurge, bool IsLicensedForTrafficReporting, bool IsLicensedForSubscriberModule, string AdminEmailAddress, string CorporateLogoURL, int PingPongProtectionMinutes, int ExchangeRouterOutboundPort, bool ShowWarrantyExpiredSystemMessage, int NumberOfTrafficTSpans, int NumberOfSubscriberExtns, int MiTAIProxyServerPort, System.Guid SMTPServerAssociated, int EmailNotificationInterval, bool EnableCrticalAlaram, System.Guid EmployeePkey, bool IsCollectedDigitDisplayOn, bool IsScreenPopOn, int ScreenPopType, string CommandLineValue, bool IsEmployeeIDAssociatedWithNewAgents, bool IsEmployeeIDAssociatedWithExtensions, bool IsValidationRunNightly, bool IsLifeCycleReportsOn, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, int PurgeLifeCycleReportsOlderThanXDays, bool AutoUpdateClientApps, bool ScreenpopOnNonACDCalls, bool LoginWithAssociatedIdentity, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, System.Guid SyncStamp, bool MisyncUpdateDeviceNames, bool MisyncIsWriteEnabled, int DeleteTrackingCleanupInDays, bool MisyncWriteDeviceNames, string ActiveDirectorySyncPaths, string ScheduleSyncFrequency, System.Guid MisyncFKDefaultSite, System.Guid MisyncFKDefaultSecurityRole, System.Guid FKCallbackGlobalSettings, bool UPiQEnabled, string VWMDefaultDestination, int VWMDefaultDestinationType, int DefaultEmployeeLicenseType, System.Guid MisyncFKDefaultSchedule, bool DisplayAccountCodesInCategories) {
                // NewRow gives a detached row carrying the table's column defaults; the cast
                // assumes this table produces its own typed row class.
                tblEnterpriseConfig_EnterpriseRow rowtblEnterpriseConfig_EnterpriseRow = ((tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
                // The array is assigned by position, not by name: element 0 goes to column 0,
                // element 1 to column 1, and so on. The list must therefore keep the columns'
                // ordinal order exactly. Swapping two arguments of the same type, for example
                // LicenseMaxVoice and LicenseMaxEmail, would store each number in the other's
                // column without any error, whereas a value that cannot be converted to its
                // column's type raises an exception when the array is assigned.
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        LastModified,
                        LicenseSerialNumber,
                        LicenseMaxVoice,
                        LicenseMaxVoiceMiTAI,
                        LicenseMaxiQueue,
                        LicenseMaxEmail,
                        LicenseMaxFax,
                        LicenseMaxMultiMediaAgents,
                        LicenseMaxKnowledgeBase,
                        LicenseMaxChat,
                        LicenseMaxWebCollaboration,
                        LicenseMaintenanceExpires,
                        ServerIPAddress,
                        ServerAlternateHTTPPort,
                        ServerIsUsingSSL,
                        Maintenace_StartStopSQL,
                        Maintenance_StartStopIIS,
                        SuperAdvisorPort,
                        SuperAuditorPort,
                        Version,
                        ZipFilesOlderThanXDays,
                        PurgeReportsOlderThanXDays,
                        DeleteMaintenanceLogsOlderThanXDays,
                        DeleteConfigBackupFilesOlderThanXDays,
                        MaintMinutes,
                        IsDemo,
                        DemoExpires,
                        SiteKey,
                        IsLicensed,
                        LicenseMax6120Employees,
                        LicenseMaxCostAllocationEmployees,
                        LicenseMaxCostAllocationMediaServers,
                        CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud,
                        IsLicensedFor6125,
                        PurgeThreshold,
                        WarnThreshold,
                        PurgeBackThresholdMB,
                        PurgingEnabled,
                        ReclaimSQLMemoryAfterPurge,
                        IsLicensedForTrafficReporting,
                        IsLicensedForSubscriberModule,
                        AdminEmailAddress,
                        CorporateLogoURL,
                        PingPongProtectionMinutes,
                        ExchangeRouterOutboundPort,
                        ShowWarrantyExpiredSystemMessage,
                        NumberOfTrafficTSpans,
                        NumberOfSubscriberExtns,
                        MiTAIProxyServerPort,
                        SMTPServerAssociated,
                        EmailNotificationInterval,
                        EnableCrticalAlaram,
                        EmployeePkey,
                        IsCollectedDigitDisplayOn,
                        IsScreenPopOn,
                        ScreenPopType,
                        CommandLineValue,
                        IsEmployeeIDAssociatedWithNewAgents,
                        IsEmployeeIDAssociatedWithExtensions,
                        IsValidationRunNightly,
                        IsLifeCycleReportsOn,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        PurgeLifeCycleReportsOlderThanXDays,
                        AutoUpdateClientApps,
                        ScreenpopOnNonACDCalls,
                        LoginWithAssociatedIdentity,
                        CreatedByClientId,
                        ModifiedByClientId,
                        SyncStamp,
                        MisyncUpdateDeviceNames,
                        MisyncIsWriteEnabled,
                        DeleteTrackingCleanupInDays,
                        MisyncWriteDeviceNames,
                        ActiveDirectorySyncPaths,
                        ScheduleSyncFrequency,
                        MisyncFKDefaultSite,
                        MisyncFKDefaultSecurityRole,
                        FKCallbackGlobalSettings,
                        UPiQEnabled,
                        VWMDefaultDestination,
                        VWMDefaultDestinationType,
                        DefaultEmployeeLicenseType,
                        MisyncFKDefaultSchedule,
                        DisplayAccountCodesInCategories};
                // Setting ItemArray writes every value at once and converts each to its column's
                // DataType. A failure here leaves the row detached, since it is added only on the
                // next line.
                rowtblEnterpriseConfig_EnterpriseRow.ItemArray = columnValuesArray;
                // Adding after the values are filled means constraint checks see the complete row.
                // A duplicate key or a rejected value throws here, and the row is then not part of
                // the table.
                this.Rows.Add(rowtblEnterpriseConfig_EnterpriseRow);
                // Returns the attached row so the caller can keep a typed reference to it without
                // searching again.
                return rowtblEnterpriseConfig_EnterpriseRow;
            }
            
            /// <summary>
            /// Looks a row up by its key. Rows.Find matches the one-element array against the
            /// table's primary key, so the key must consist of exactly one column. Find throws when
            /// the table has no primary key at all. When no row matches, for example a Guid that
            /// was never added, Find returns null and the cast passes that null through to the
            /// caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_EnterpriseRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            /// <summary>
            /// Implements the non-generic IEnumerable by handing out the Rows enumerator, so
            /// foreach over the table yields each DataRow in collection order. Items come back
            /// typed as object and must be cast to the row class by the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Copies the schema only, with no rows. base.Clone obtains the new, empty table
            /// through CreateInstance, which is why the cast to this subclass succeeds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_EnterpriseDataTable cln = ((tblEnterpriseConfig_EnterpriseDataTable)(base.Clone()));
                // The copy has its own DataColumn objects, so its cached column fields must be
                // looked up again by name. Skipping this would leave those fields without
                // reference to the copy's columns.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Called by the base DataTable whenever it needs a blank table of the same kind, as in
            /// Clone. Returning a plain DataTable here would make the cast in Clone fail.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_EnterpriseDataTable();
            }
            
            /// <summary>
            /// Points each cached column field at the column with the matching name. A name that
            /// matches no column yields null rather than an exception, so a mismatch is noticed
            /// only later, when code reads that field. It must run again whenever the Columns
            /// collection is replaced by another set, as after cloning.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // Pkey is the column FindByPkey's one-value search relies on, so its field is the
                // first one filled here.
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnLastModified = base.Columns["LastModified"];
                this.columnLicenseSerialNumber = base.Columns["LicenseSerialNumber"];
                this.columnLicenseMaxVoice = base.Columns["LicenseMaxVoice"];
                this.columnLicenseMaxVoiceMiTAI = base.Columns["LicenseMaxVoiceMiTAI"];
                this.columnLicenseMaxiQueue = base.Columns["LicenseMaxiQueue"];
                this.columnLicenseMaxEmail = base.Columns["LicenseMaxEmail"];
                this.columnLicenseMaxFax = base.Columns["LicenseMaxFax"];
                this.columnLicenseMaxMultiMediaAgents = base.Columns["LicenseMaxMultiMediaAgents"];
                this.columnLicenseMaxKnowledgeBase = base.Columns["LicenseMaxKnowledgeBase"];
                this.columnLicenseMaxChat = base.Columns["LicenseMaxChat"];
                this.columnLicenseMaxWebCollaboration = base.Columns["LicenseMaxWebCollaboration"];
                this.columnLicenseMaintenanceExpires = base.Columns["LicenseMaintenanceExpires"];
                this.columnServerIPAddress = base.Columns["ServerIPAddress"];
                this.columnServerAlternateHTTPPort = base.Columns["ServerAlternateHTTPPort"];
                this.columnServerIsUsingSSL = base.Columns["ServerIsUsingSSL"];
                // The lookup string must match the column's name exactly as it stands, spelling
                // included; otherwise this field ends up null.
                this.columnMaintenace_StartStopSQL = base.Columns["Maintenace_StartStopSQL"];
                this.columnMaintenance_StartStopIIS = base.Columns["Maintenance_StartStopIIS"];
                this.columnSuperAdvisorPort = base.Columns["SuperAdvisorPort"];
                this.columnSuperAuditorPort = base.Columns["SuperAuditorPort"];
                this.columnVersion = base.Columns["Version"];
                this.columnZipFilesOlderThanXDays = base.Columns["ZipFilesOlderThanXDays"];
                this.columnPurgeReportsOlderThanXDays = base.Columns["PurgeReportsOlderThanXDays"];
                this.columnDeleteMaintenanceLogsOlderThanXDays = base.Columns["DeleteMaintenanceLogsOlderThanXDays"];
                this.columnDeleteConfigBackupFilesOlderThanXDays = base.Columns["DeleteConfigBackupFilesOlderThanXDays"];
                this.columnMaintMinutes = base.Columns["MaintMinutes"];
                this.columnIsDemo = base.Columns["IsDemo"];
                this.columnDemoExpires = base.Columns["DemoExpires"];
                this.columnSiteKey = base.Columns["SiteKey"];
                this.columnIsLicensed = base.Columns["IsLicensed"];
                this.columnLicenseMax6120Employees = base.Columns["LicenseMax6120Employees"];
                this.columnLicenseMaxCostAllocationEmployees = base.Columns["LicenseMaxCostAllocationEmployees"];
                this.columnLicenseMaxCostAllocationMediaServers = base.Columns["LicenseMaxCostAllocationMediaServers"];
                // Same name-for-name rule: this long name has to match the column's name exactly,
                // character for character.
                this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = base.Columns["CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"];
                this.columnIsLicensedFor6125 = base.Columns["IsLicensedFor6125"];
                this.columnPurgeThreshold = base.Columns["PurgeThreshold"];
                this.columnWarnThreshold = base.Columns["WarnThreshold"];
                this.columnPurgeBackThresholdMB = base.Columns["PurgeBackThresholdMB"];
                this.columnPurgingEnabled = base.Columns["PurgingEnabled"];
                this.columnReclaimSQLMemoryAfterPurge = base.Columns["ReclaimSQLMemoryAfterPurge"];
                this.columnIsLicensedForTrafficReporting = base.Columns["IsLicensedForTrafficReporting"];
                this.columnIsLicensedForSubscriberModule = base.Columns["IsLicensedForSubscriberModule"];
                this.columnAdminEmailAddress = base.Columns["AdminEmailAddress"];
                this.columnCorporateLogoURL = base.Columns["CorporateLogoURL"];
                this.columnPingPongProtectionMinutes = base.Columns["PingPongProtectionMinutes"];
                this.columnExchangeRouterOutboundPort = base.Columns["ExchangeRouterOutboundPort"];
                this.columnShowWarrantyExpiredSystemMessage = base.Columns["ShowWarrantyExpiredSystemMessage"];
                this.columnNumberOfTrafficTSpans = base.Columns["NumberOfTrafficTSpans"];
                this.columnNumberOfSubscriberExtns = base.Columns["NumberOfSubscriberExtns"];
                this.columnMiTAIProxyServerPort = base.Columns["MiTAIProxyServerPort"];
                // The Guid columns, this one included, are cached like every other column; no type
                // checking happens at this step, only lookup by name.
                this.columnSMTPServerAssociated = base.Columns["SMTPServerAssociated"];
                this.columnEmailNotificationInterval = base.Columns["EmailNotificationInterval"];
                this.columnEnableCrticalAlaram = base.Columns["EnableCrticalAlaram"];
                this.columnEmployeePkey = base.Columns["EmployeePkey"];
                this.columnIsCollectedDigitDisplayOn = base.Columns["IsCollectedDigitDisplayOn"];
                this.columnIsScreenPopOn = base.Columns["IsScreenPopOn"];
                this.columnScreenPopType = base.Columns["ScreenPopType"];
                this.columnCommandLineValue = base.Columns["CommandLineValue"];
                this.columnIsEmployeeIDAssociatedWithNewAgents = base.Columns["IsEmployeeIDAssociatedWithNewAgents"];
                this.columnIsEmployeeIDAssociatedWithExtensions = base.Columns["IsEmployeeIDAssociatedWithExtensions"];
                this.columnIsValidationRunNightly = base.Columns["IsValidationRunNightly"];
                this.columnIsLifeCycleReportsOn = base.Columns["IsLifeCycleReportsOn"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnPurgeLifeCycleReportsOlderThanXDays = base.Columns["PurgeLifeCycleReportsOlderThanXDays"];
                this.columnAutoUpdateClientApps = base.Columns["AutoUpdateClientApps"];
                this.columnScreenpopOnNonACDCalls = base.Columns["ScreenpopOnNonACDCalls"];
                this.columnLoginWithAssociatedIdentity = base.Columns["LoginWithAssociatedIdentity"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                // SyncStamp, like the other columns, is reached later only through this cached
                // field, so a wrong name here would surface when SyncStamp is first read or
                // written.
                this.columnSyncStamp = base.Columns["SyncStamp"];
                this.columnMisyncUpdateDeviceNames = base.Columns["MisyncUpdateDeviceNames"];
                this.columnMisyncIsWriteEnabled = base.Columns["MisyncIsWriteEnabled"];
                this.columnDeleteTrackingCleanupInDays = base.Columns["DeleteTrackingCleanupInDays"];
                this.columnMisyncWriteDeviceNames = base.Columns["MisyncWriteDeviceNames"];
                this.columnActiveDirectorySyncPaths = base.Columns["ActiveDirectorySyncPaths"];
                this.columnScheduleSyncFrequency = base.Columns["ScheduleSyncFrequency"];
                this.columnMisyncFKDefaultSite = base.Columns["MisyncFKDefaultSite"];
                this.columnMisyncFKDefaultSecurityRole = base.Columns["MisyncFKDefaultSecurityRole"];
                this.columnFKCallbackGlobalSettings = base.Columns["FKCallbackGlobalSettings"];
                this.columnUPiQEnabled = base.Columns["UPiQEnabled"];
                this.columnVWMDefaultDestination = base.Columns["VWMDefaultDestination"];
                this.columnVWMDefaultDestinationType = base.Columns["VWMDefaultDestinationType"];
                this.columnDefaultEmployeeLicenseType = base.Columns["DefaultEmployeeLicenseType"];
                this.columnMisyncFKDefaultSchedule = base.Columns["MisyncFKDefaultSchedule"];
                // Last field filled. A column added to the schema needs a matching line here, a
                // matching slot in the column-value array above at its ordinal position, and a
                // parameter on the value-per-column Add overload.
                this.columnDisplayAccountCodesInCategories = base.Columns["DisplayAccountCodesInCategories"];
            }
        }
    }
}
