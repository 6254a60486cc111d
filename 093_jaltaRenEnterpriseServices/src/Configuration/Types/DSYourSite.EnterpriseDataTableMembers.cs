/*
 * Gives a strongly typed DataTable, nested in the DSYourSite DataSet, its column lookups,
 * row-event accessors, row creation, key lookup, enumeration and cloning. InitVars caches each
 * DataColumn by name into fields, and Clone calls it again on the copy so those fields point at
 * the copy's own columns. The long AddtblEnterpriseConfig_EnterpriseRow overload packs its
 * arguments into one positional array in column order and fills four foreign-key slots from
 * optional parent rows. It then adds the row to Rows, where the table's constraints are checked.
 * FindByPkey and GetEnumerator read back through the same Rows collection.
 */
namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Binds each column field to the DataColumn of the same name in this table's Columns
            /// collection. The string indexer of DataColumnCollection returns null for a name that
            /// is not present, so a column that is renamed or dropped from the schema leaves its
            /// field null without any error here. The failure then shows up later, in whatever code
            /// reads that field. This must run again whenever the table's column objects are
            /// replaced, which is why Clone calls it on the copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            internal void InitVars() {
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
                // The lookup is by name, so the spelling Maintenace_StartStopSQL has to match the
                // column's name as the schema defines it. Changing the spelling here alone would
                // leave the field null.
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
                this.columnSyncStamp = base.Columns["SyncStamp"];
                this.columnMisyncUpdateDeviceNames = base.Columns["MisyncUpdateDeviceNames"];
                this.columnMisyncIsWriteEnabled = base.Columns["MisyncIsWriteEnabled"];
                this.columnDeleteTrackingCleanupInDays = base.Columns["DeleteTrackingCleanupInDays"];
                this.columnMisyncWriteDeviceNames = base.Columns["MisyncWriteDeviceNames"];
                this.columnActiveDirectorySyncPaths = base.Columns["ActiveDirectorySyncPaths"];
                this.columnScheduleSyncFrequency = base.Columns["ScheduleSyncFrequency"];
                // MisyncFKDefaultSite, MisyncFKDefaultSecurityRole, FKCallbackGlobalSettings and
                // MisyncFKDefaultSchedule are at positions 80, 81, 82 and 87 of this list. Those
                // are the same indices the long Add overload fills from parent rows instead of
                // from plain arguments.
                this.columnMisyncFKDefaultSite = base.Columns["MisyncFKDefaultSite"];
                this.columnMisyncFKDefaultSecurityRole = base.Columns["MisyncFKDefaultSecurityRole"];
                this.columnFKCallbackGlobalSettings = base.Columns["FKCallbackGlobalSettings"];
                this.columnUPiQEnabled = base.Columns["UPiQEnabled"];
                this.columnVWMDefaultDestination = base.Columns["VWMDefaultDestination"];
                this.columnVWMDefaultDestinationType = base.Columns["VWMDefaultDestinationType"];
                this.columnDefaultEmployeeLicenseType = base.Columns["DefaultEmployeeLicenseType"];
                this.columnMisyncFKDefaultSchedule = base.Columns["MisyncFKDefaultSchedule"];
                this.columnDisplayAccountCodesInCategories = base.Columns["DisplayAccountCodesInCategories"];
            }
            
            /// <summary>
            /// Subscribers to the row-changed event are kept in ajm by delegate combination. Adding
            /// the same handler twice registers it twice, and each removal takes off one
            /// occurrence.
            /// </summary>
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowChanged {
                add {
                    this.ajm += value;
                }
                remove {
                    this.ajm -= value;
                }
            }
            
            /// <summary>
            /// Handlers for the row-deleting event are combined into ajn in the same way. Removing
            /// a handler that was never added leaves ajn unchanged instead of throwing.
            /// </summary>
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleting {
                add {
                    this.ajn += value;
                }
                remove {
                    this.ajn -= value;
                }
            }
            
            /// <summary>
            /// Handlers for the row-deleted event are combined into ajo. Removing the last handler
            /// sets ajo back to null, so anything that invokes it has to test for null first.
            /// </summary>
            public event tblEnterpriseConfig_EnterpriseRowChangeEventHandler tblEnterpriseConfig_EnterpriseRowDeleted {
                add {
                    this.ajo += value;
                }
                remove {
                    this.ajo -= value;
                }
            }
            
            /// <summary>
            /// Adds a row that was already built, which should come from this table's NewRow.
            /// DataRowCollection.Add throws ArgumentException if the row belongs to another table
            /// or is already in this one. If Pkey is the primary key, a duplicate value raises
            /// ConstraintException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public void AddtblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Builds, fills and adds a row in one call and returns it, so callers keep a typed
            /// handle without a second lookup. Each scalar argument goes into the array slot at its
            /// own position. The four parent-row parameters get no slot of their own; they are
            /// turned into values for foreign-key slots instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public tblEnterpriseConfig_EnterpriseRow AddtblEnterpriseConfig_EnterpriseRow(System.Guid Pkey, string Name, System.DateTime LastModified, string LicenseSerialNumber, int LicenseMaxVoice, int LicenseMaxVoiceMiTAI, int LicenseMaxiQueue, int LicenseMaxEmail, int LicenseMaxFax, int LicenseMaxMultiMediaAgents, int LicenseMaxKnowledgeBase, int LicenseMaxChat, int LicenseMaxWebCollaboration, System.DateTime LicenseMaintenanceExpires, string ServerIPAddress, int ServerAlternateHTTPPort, bool ServerIsUsingSSL, bool Maintenace_StartStopSQL, bool Maintenance_StartStopIIS, int SuperAdvisorPort, int SuperAuditorPort, string Version, int ZipFilesOlderThanXDays, int PurgeReportsOlderThanXDays, int DeleteMaintenanceLogsOlderThanXDays, int DeleteConfigBackupFilesOlderThanXDays, int MaintMinutes, int IsDemo, System.DateTime DemoExpires, string SiteKey, int IsLicensed, int LicenseMax6120Employees, int LicenseMaxCostAllocationEmployees, int LicenseMaxCostAllocationMediaServers, decimal CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud, bool IsLicensedFor6125, int PurgeThreshold, int WarnThreshold, int PurgeBackThresholdMB, bool PurgingEnabled, bool ReclaimSQLMemoryAfterPurge, bool IsLicensedForTrafficReporting, bool IsLicensedForSubscriberModule, string AdminEmailAddress, string CorporateLogoURL, int PingPongProtectionMinutes, int ExchangeRouterOutboundPort, bool ShowWarrantyExpiredSystemMessage, int NumberOfTrafficTSpans, int NumberOfSubscriberExtns, int MiTAIProxyServerPort, System.Guid SMTPServerAssociated, int EmailNotificationInterval, bool EnableCrticalAlaram, System.Guid EmployeePkey, bool IsCollectedDigitDisplayOn, bool IsScreenPopOn, int ScreenPopType, string CommandLineValue, bool IsEmployeeIDAssociatedWithNewAgents, bool IsEmployeeIDAssociatedWithExtensions, bool IsValidationRunNightly, bool IsLifeCycleReportsOn, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, int PurgeLifeCycleReportsOlderThanXDays, bool AutoUpdateClientApps, bool ScreenpopOnNonACDCalls, bool LoginWithAssociatedIdentity, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, System.Guid SyncStamp, bool MisyncUpdateDeviceNames, bool MisyncIsWriteEnabled, int DeleteTrackingCleanupInDays, bool MisyncWriteDeviceNames, string ActiveDirectorySyncPaths, string ScheduleSyncFrequency, tblEnterpriseConfig_SiteRow parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint, tblSecurity_RoleRow parenttblSecurity_RoleRowBytblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint, tblConfig_VWM_CallbackGlobalPropertiesRow parenttblConfig_VWM_CallbackGlobalPropertiesRowBytblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Enterprise_fk_constraint, bool UPiQEnabled, string VWMDefaultDestination, int VWMDefaultDestinationType, int DefaultEmployeeLicenseType, tblConfig_ScheduleRow parenttblConfig_ScheduleRowBytblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint, bool DisplayAccountCodesInCategories) {
                // NewRow creates a detached row with this table's schema and column defaults. The
                // row does not appear in Rows until the Add call below.
                tblEnterpriseConfig_EnterpriseRow rowtblEnterpriseConfig_EnterpriseRow = ((tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
                // The array is positional, so element i goes to column i. That means its order
                // must follow the table's column order exactly: 89 elements, from Pkey at index 0
                // to DisplayAccountCodesInCategories at index 88. If a column is inserted in the
                // schema without a slot inserted here at the same place, every later value shifts
                // into the wrong column. It can also make the assignment throw when a value cannot
                // be converted to its column's type.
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
                        null,
                        null,
                        null,
                        UPiQEnabled,
                        VWMDefaultDestination,
                        VWMDefaultDestinationType,
                        DefaultEmployeeLicenseType,
                        null,
                        DisplayAccountCodesInCategories};
                // The null slots at 80, 81, 82 and 87 hold places for foreign keys, and each is
                // overwritten only when its parent row is supplied. For example, passing a Site
                // row whose first column holds a Guid g sets slot 80 to g. Passing null leaves
                // slot 80 null, which ItemArray treats as no value given, so that column keeps its
                // default.
                if ((parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint != null)) {
                    // The slot receives whatever the parent row holds in its first column, read by
                    // position rather than by name.
                    columnValuesArray[80] = parenttblEnterpriseConfig_SiteRowBytblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint[0];
                }
                if ((parenttblSecurity_RoleRowBytblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint != null)) {
                    // Same step for the role parent, into slot 81.
                    columnValuesArray[81] = parenttblSecurity_RoleRowBytblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_CallbackGlobalPropertiesRowBytblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Enterprise_fk_constraint != null)) {
                    // Same step for the callback-properties parent, into slot 82.
                    columnValuesArray[82] = parenttblConfig_VWM_CallbackGlobalPropertiesRowBytblConfig_VWM_CallbackGlobalProperties_tblEnterpriseConfig_Enterprise_fk_constraint[0];
                }
                if ((parenttblConfig_ScheduleRowBytblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint != null)) {
                    // The schedule parent goes into slot 87. That slot comes after the four plain
                    // values UPiQEnabled through DefaultEmployeeLicenseType, not next to the other
                    // three foreign-key slots.
                    columnValuesArray[87] = parenttblConfig_ScheduleRowBytblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint[0];
                }
                // Setting ItemArray writes all values into the detached row at once. An array
                // longer than the column count throws here, as does any value that cannot be
                // converted to its column's type, and both happen before the row joins the table.
                rowtblEnterpriseConfig_EnterpriseRow.ItemArray = columnValuesArray;
                // Only here is the row attached and checked against the table's constraints. If
                // Add throws, the row stays detached and the table is unchanged.
                this.Rows.Add(rowtblEnterpriseConfig_EnterpriseRow);
                return rowtblEnterpriseConfig_EnterpriseRow;
            }
            
            /// <summary>
            /// Looks up a row through Rows.Find with a one-element key array, so the table's
            /// primary key must be a single column that Pkey values match. With no primary key set,
            /// Find throws MissingPrimaryKeyException. A Guid with no matching row returns null
            /// rather than throwing, so callers must check the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public tblEnterpriseConfig_EnterpriseRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_EnterpriseRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            /// <summary>
            /// Enumerates the same DataRowCollection, so a foreach over the table visits its rows
            /// in collection order. The elements come back typed as object and need a cast to the
            /// row class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the table's structure but no rows, and it creates the new object
            /// through CreateInstance, which is why the cast to this typed class holds. The copy
            /// has its own new DataColumn objects, so InitVars must run on it. Without that step,
            /// its column fields would not refer to its own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                DSYourSite.tblEnterpriseConfig_EnterpriseDataTable cln = ((DSYourSite.tblEnterpriseConfig_EnterpriseDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// DataTable's copying methods, such as Clone, call this factory to create the new
            /// table. Returning the typed subclass is what lets Clone's cast succeed; a plain
            /// DataTable here would make that cast throw InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_EnterpriseDataTable();
            }
        }
    }
}
#pragma warning restore 1591
