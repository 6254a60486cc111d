/*
 * Edits rows of the ApplicationConfigurationSetting entity set in a DataGridView and writes them
 * back to the database. OnFormMainLoad opens an Entity Framework context over a SQL connection,
 * binds the grid to the set and fills the combo-box columns from the fixed arrays below. Picking a
 * section in the SectionGroup column refills the KeyName column with that section's keys. Text
 * typed into any combo column is added to that column's items so the grid will accept it. On Save,
 * the SavingChanges hook stamps audit fields and rejects incomplete rows, then the server is told
 * to pick up the change. The load handler must succeed first, because it creates the context that
 * every later handler uses.
 */
namespace GlobalAppSettingsEditor
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using System.Data.EntityClient;
    using System.Data.Metadata.Edm;
    using System.Data.Objects;
    using System.Data.SqlClient;
    using System.Security.Principal;
    using System.Windows.Forms;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Framework.Common.Logging;
    using Syncfusion.Windows.Forms;

    public partial class FormMain : Office2007Form
    {
        /// <summary>
        /// Items for the SectionGroup combo column. These strings must match the case labels in
        /// combo_selectedIndexChanged character for character, or picking one leaves the KeyName
        /// list empty. The array is typed object[] because ObjectCollection.AddRange takes
        /// object[].
        /// </summary>
        private readonly object[] SECTIONS = new object[]
            {
                "appSettings",
                "AppStart.Properties.Settings",
                "BackupRestorer.Properties.Settings",
                "CloudLinkProxy.Properties.Settings",
                "ConfigService.Properties.Settings",
                "Elderix.RenvoVik.Properties.Settings",
                "Elderix.Routing.Acd.AcdRouterSettings",
                "Elderix.Routing.Common.Properties.Settings",
                "Elderix.Routing.Microsoft.UCMAProxyConfiguration",
                "Elderix.Routing.Elderix.Properties.Settings",
                "Elderix.Routing.Multimedia.Properties.Settings",
                "MultimediaExtension.Properties.Settings",
                "jalreVia.Properties.Settings",
                "jaltaRen.BAL.DataAnalysis.Properties.Settings",
                "jaltaRen.Configuration.BusinessObjects.Properties.Settings",
                "jaltaRen.Configuration.EnterpriseServices.Properties.Settings",
                "jaltaRen.DataSynchronizationEngine.Properties.Settings",
                "jaltaRen.Framework.Common.Properties.Settings",
                "jaltaRen.Framework.ContactCenterManagement.Properties.Settings",
                "jaltaRen.MaintenanceAlarmDispatcher.Properties.Settings",
                "jaltaRen.MCC.Server.Common.Properties.Settings",
                "jaltaRen.Monitoring.ServerAgent.Properties.Settings",
                "jaltaRen.Reporting.Properties.Settings",
                "jaltaRen.Services.Collector.Properties.Settings",
                "jaltaRen.Services.EnterpriseServer.Properties.Settings",
                "jaltaRen.Services.SIPListener.Properties.Settings",
                "jaltaRen.Updater.Properties.Settings",
                "jaltaRen.WinForm_Applications.ClientShell.Properties.Settings",
                "SQLWriterService.Properties.Settings",
                "Storage.Properties.Settings",
                "SummarizeForm.Properties.Settings"
            };

        /// <summary>
        /// Items for the ApplicationName combo column. Unlike the other combo columns, this one may
        /// be left blank: validation skips it, and OnContextSavingChanges stores a blank as an
        /// empty string.
        /// </summary>
        private readonly object[] APPNAMES = new object[]
            {
                "AppStart.exe",
                "BackupRestorer.exe",
                "ConfigService.exe",
                "ContactCenterClient.exe",
                "DataService.exe",
                "Ignite.exe",
                "jaltaRen.Services.Collector.exe",
                "jaltaRen.Services.DataSynchronizationService.exe",
                "jaltaRen.Services.EnterpriseServer.exe",
                "jaltaRen.Services.SQLWriter.exe",
                "jaltaRen.Services.SuperAuditor.exe",
                "jaltaRen.Updater.dll",
                "Reporting.exe",
                "RoutingInboundService.exe",
                "RoutingMediaService.exe",
                "RoutingOutboundService.exe",
                "RoutingUPiQService.exe",
                "ServerMonitoringAgent.exe",
                "StorageService.exe",
                "SummarizeForm.exe",
                "SupportPackager.exe"
            };

        /// <summary>
        /// Key names for the data analysis section. new[] creates a string[], which array
        /// covariance lets this object[] field hold, so it can go straight into Items.AddRange. The
        /// rest of these key arrays rely on the same thing.
        /// </summary>
        private readonly object[] BALDATANALYSISSETTINGS = new[]
            {
                "AuditMaxPFWorkTimerSecs",
                "AuditMaxWorkTimerSecs",
                "BlockedLoginAlarmTime",
                "CalculateLastACDIdleFromLastACD",
                "CallLengthInMinutes",
                "CreditAccountCodeByAgentWhenCallTransferedWithAccountCode",
                "CreditOutboundAccountCodesAgainstAgents",
                "CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue",
                "CreditTransferredACDCallsAsACDForAllTransferredSegments",
                "DisableShortAbandonedCreditingWhenGreaterThanInterflow",
                "DisableUpdatingCATraceDuringMaintenance",
                "DisableUpdatingCATraceDuringRealTime",
                "EnableSepcialIPTrunkHandlingForTransferedCalls",
                "EnableServiceLevelAffectedByTotalTimeInQueue",
                "HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered",
                "HandleInternalAbandonInLC",
                "HandleIVRCallBackAsIncomingACD",
                "IgnoreIdleRecordIfWorkTimeEventInEffect",
                "IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk",
                "IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime",
                "IsTransConfExtendedCalculations",
                "LifeCycleFlushIntervalInMinutes",
                "LifeCycleFlushSlidingIntervalInMinutes",
                "LoginClearLinesThreshold",
                "LogoutClearLinesThreshold",
                "MergeCallControlQueuesAcrossVoiceMediaServers",
                "ProcessConferenceRecordsInLifeCycle",
                "SubtractJunkEmailStatsFromCompletedStats",
                "DailyResetTimeOfDay",
                "IgnoreShortInternalAbandoned",
                "CallSequencerEnabled",
                "LifeCycleFlushSlidingWindowSizeInMinutes",
                "PBXStripsLeadingDigitsInSMDRRecords",
                "EnforceQueueControl",
                "LinkRecordsWithCallSequencer",
                "MinimumAgentTalkTimeToCredit",
                "TrunkTransferSuppressOutboundCallsByAgent",
                "ModifyTransferDurationsWithACD",
                "PBXStripsLeadingDigits",
                "RoundCallDurationUpToWholeMinutes",
                "LineUpQueueByPeriodWithQueueByAgentForTransConfCalls",
                "VoiceStaleCallFlushingTime",
                "MCCEmailStaleCallFlushingTime",
                "MCCSMSStaleCallFlushingTime",
                "MCCChatStaleCallFlushingTime",
                "DaysToRebuildMccState",
                "UseSysIDToLookupDevices",
                "SmdrRollbackThreshold",
                "UseMsmqForRealTimeFiling",
                "MitaiLinkerStaleCallFlushingTime",
                "EnableDataAnalytics",
                "EnableDataAnalyticsManualSummary",
                "EnableDataAnalyticsNightlySummary",
                "SMDRDurationThreshold",
                "TimeDeltaForAuditorRecords"
            };

        /// <summary>
        /// Key names loaded when the framework common section is picked.
        /// </summary>
        private readonly object[] FRAMEWORKCOMMONSETTINGS = new[]
            {
                "CloudLinkCloud",
                "DefaultADUserDomain",
                "DisablePerformanceCounters",
                "ExactlyOnce",
                "FastRecoveryEnabled",
                "LogEvenHeadersLast",
                "LogFileRolloverSizeInMB",
                "LoggingLevel",
                "MSMQPeekTimeout",
                "NumberOfLogFilesToRetain",
                "RuntimeRedirectLoggingLevel"
            };

        /// <summary>
        /// Key names loaded when the enterprise server section is picked.
        /// </summary>
        private readonly object[] ENTERPRISESERVERSETTINGS = new[]
            {
                "QueueControlRequiresConfirmation",
                "BypassSummarizeCurrentDayOnStartupIfRecordsExceeds",
                "MSMQMessagingReliability"
            };

        /// <summary>
        /// Key names loaded when the enterprise services section is picked. Despite the similar
        /// name, this is a different list from ENTERPRISESERVERSETTINGS.
        /// </summary>
        private readonly object[] ENTERPRISESERVICESETTINGS = new[]
            {
                "CallRecorderServicePort",
                "CallRecorderServiceOperationTimeout",
                "RemoteEventThrottleBatchSize",
                "RemoteEventThrottleMinThreshold",
                "RemoteEventThrottleMaxThreshold",
                "ServiceThrottlingBehaviorMaxConcurrentCalls",
                "LicensingInternetTimeServerCheckEnabled"
            };

        /// <summary>
        /// Key names loaded when the business objects section is picked.
        /// </summary>
        private readonly object[] BUSINESSOBJECTSETTINGS = new[]
            {
                "LocationTreeUpdates",
                "DirectToPbx",
                "MixmlServicePort",
                "PbxDataCacheWriteInterval",
                "MisyncNumRetries",
                "MisyncRetryWait",
                "MisyncCancelOperationWait",
                "EntityChangedEventMinThresholdSeconds",
                "EntityChangedEventMaxThresholdSeconds",
                "DisableDeltaChanges",
                "CallbackAlwaysAppendNationalDialingPrefixForLocalCalls",
                "MisyncMaxServiceIcpConnections",
                "MisyncServiceIp",
                "MisyncSearchBlockSize",
                "MisyncUseSearchTable",
                "AdjustPromptsBySiteTimezone"
            };

        /// <summary>
        /// Key names loaded when the reporting section is picked. LoggingLevel also appears in
        /// other key lists; each list is loaded only for its own section, so the overlap does no
        /// harm.
        /// </summary>
        private readonly object[] REPORTINGSETTINGS = new[]
            {
                "LoggingLevel",
                "RetryLoginInterval",
                "LoginAsUser",
                "EnterpriseIPAddress",
                "Username",
                "Password",
                "CheckReportsSeconds",
                "SqlCommandTimeOut",
                "SuppressPostRender",
                "LimitReportData",
                "LimitReportDataRowCount",
                "AddUserServerToDistributionBody",
                "DisableDistribution",
                "BodyHeader",
                "ReportDates",
                "ExcelVersion"
            };

        /// <summary>
        /// Key names loaded when the storage section is picked.
        /// </summary>
        private readonly object[] STORAGESETTINGS = new[]
            {
                "Email_OutboundThreads",
                "Email_OutboundDelay",
                "EmailService_ExecutionCycleWarningThreshold",
                "EmailService_MinimumTimerInterval",
                "EmailService_RetryConnectionInterval",
                "EmailService_MaxEmailsToProcessPerPulse",
                "EmailService_MainTimerInterval",
                "EmailService_ConnectTimeout",
                "EmailService_SmtpServerChangesBufferLength",
                "Fax_OutboundThreads",
                "Fax_OutboundDelay",
                "Storage_EndPoint",
                "Mailer_StandardInterval",
                "Mailer_FailedRetryInterval",
                "Mailer_MaxRetryAttempts",
                "EmailAuditor_ReRingInterval",
                "EmailAuditor_ReRingMaxAttempts",
                "Storage_MigrationRepliesPath",
                "Storage_MigrationOriginalsPath",
                "Storage_MigrationCasePrefix",
                "Storage_MigrationTicketPrefix",
                "PingServer_Interval",
                "EmailService_MaxHeadersToDownload",
                "EmailAuditor_NotPublishedInterval",
                "EmailAuditor_NotPublishedMaxAttempts",
                "EmailAuditor_PulseInterval"
            };

        /// <summary>
        /// Key names loaded when the server monitoring agent section is picked.
        /// </summary>
        private readonly object[] SMASETTING = new[]
            {
                "ConfigRecheckInterval",
                "KeepAliveTimeOut",
                "ServiceCommandWaitInterval",
                "AlarmInterval",
                "ServiceCheckInterval",
                "TestAppServiceMonitorList",
                "DebounceWindowDuration",
                "PostKillSleep",
                "IgnoreUnregisterExpiry",
                "AlarmTimeout"
            };

        /// <summary>
        /// Key names loaded when the ACD router settings section is picked.
        /// </summary>
        private readonly object[] ACDROUTERSETTING = new[]
            {
                "AuditConversationsEveryXSeconds",
                "AuditConversationsOlderThanThisManySeconds",
                "DelayAcdRouterSyncrhonizationAfterRealtimeConnectionInSeconds",
                "ScheduledConferenceDuration"
            };

        /// <summary>
        /// Key names loaded for the jalreVia section.
        /// </summary>
        private readonly object[] JALREVIASETTINGS = new[]
            {
                "DeviceLoadTimeOut",
                "Mailer_MaxRetryAttempts"
            };

        /// <summary>
        /// Key names loaded for the section held in mRenvoVikSection.
        /// </summary>
        private readonly object[] SDKSETTINGS = new[]
            {
                "EmailClientFontSize",
                "EmailClientFontType",
                "EmailClientFontZoom",
                "SwaggerEnableTryItOut"
            };

        /// <summary>
        /// Key names loaded for the proxy settings section that has its own case near the end of
        /// the switch.
        /// </summary>
        private readonly object[] CLPSETTINGS = new[]
            {
                "CachedInteractionFreshnessDuration",
                "CacheUserTokens",
                "CloudlinkAccountId",
                "CloudlinkClientId",
                "CloudlinkClientSecret",
                "CloudlinkConnectionRecoveryEnabled",
                "CloudlinkDaemonConfigured",
                "CloudLinkGateway_Redirect_Uri",
                "CloudlinkRouterServiceName",
                "CloudlinkRouterSkillgroupId",
                "CloudlinkRouterVersion",
                "CloudlinkUseStage",
                "CloudlinkWorkflowServiceName",
                "CloudlinkWorkflowVersion",
                "ConfigProvider",
                "CriticalChatTagAttempts",
                "CriticalChatTagDelayInMilliseconds",
                "DefaultApiPageSize",
                "DeletedConversationTimeToLive",
                "DisplayTimeStampInChatTranscript",
                "DisplayUTCTimeStampInChatTranscript",
                "EnableSyncServiceRead",
                "EnterpriseHostName",
                "EphemeralChatTranscriptDuration",
                "GoogleBotParticipantPrefix",
                "InteractionForTranscriptProcessingLifetime",
                "LogApiRequestDurations",
                "MaxAgeToFetchExistingInteractionsOnStartupInHours",
                "MaxNumberOfQueuedMccInteractionsToReachCapacity",
                "PingInterval",
                "PingWaitTime",
                "SubscriptionLength",
                "SwaggerEnableTryItOut",
                "TranscriptFetchDelay"
            };

        /// <summary>
        /// Key names loaded when the multimedia extension section is picked.
        /// </summary>
        private readonly object[] MULTIMEDIAEXTENTIONSETTINGS = new[]
            {
                "AutoSelectionEnabled",
                "EnableBrowserConsoleLogging",
                "FailedBouncedEmailPollingCountInterval",
                "ServerOperationTimeOut",
                "SelectItemOnDequeue"
            };

        /// <summary>
        /// Declared const so the switch in combo_selectedIndexChanged can use it as a case label.
        /// The same text also appears in SECTIONS, so the two must be kept identical.
        /// </summary>
        private const string mRenvoVikSection = "Elderix.RenvoVik.Properties.Settings";
        /// <summary>
        /// Set only in OnFormMainLoad. It is shared by the grid's data source, the SavingChanges
        /// hook and the Save and refresh calls.
        /// </summary>
        private DataContext mContext;

        public FormMain()
        {
            // Builds the controls and wires the Load, button, link and panel Layout handlers. The
            // grid's own events are wired later, in OnFormMainLoad.
            InitializeComponent();
        }

        /// <summary>
        /// Builds the Entity Framework context, fills the fixed combo lists and binds the grid.
        /// Everything is wrapped in one try block, so a failure at any step logs the error, shows a
        /// message and leaves the form open with no data.
        /// </summary>
        private void OnFormMainLoad(object sender, EventArgs e)
        {
            try
            {
                // The store connection string comes from Server.ConnectionString, not from this
                // program's configuration file.
                string connectntionString = Server.ConnectionString;
                MetadataWorkspace ws = new MetadataWorkspace(new[] { "res://*/" }, new[] { System.Reflection.Assembly.GetExecutingAssembly() });
                SqlConnection st = new SqlConnection(connectntionString);
                // The EntityConnection pairs the model metadata with the plain SqlConnection. The
                // store connection is opened when the context first runs a query.
                EntityConnection ec = new EntityConnection(ws, st);
                mContext = new DataContext(ec);
                // Subscribed before any save can happen, so every SaveChanges call passes through
                // OnContextSavingChanges for stamping and validation.
                mContext.SavingChanges += OnContextSavingChanges;
                // The ObjectSet is bound directly. Binding runs the query through the IListSource
                // interface, and the grid's edits then become changes tracked by mContext.
                ObjectSet<ApplicationConfigurationSetting> configSettings = mContext.ApplicationConfigurationSettings;

                ((DataGridViewComboBoxColumn)dataGridView1.Columns["SectionGroup"]).Items.Clear();
                ((DataGridViewComboBoxColumn)dataGridView1.Columns["SectionGroup"]).Items.AddRange(SECTIONS);

                ((DataGridViewComboBoxColumn)dataGridView1.Columns["ApplicationName"]).Items.Clear();
                ((DataGridViewComboBoxColumn)dataGridView1.Columns["ApplicationName"]).Items.AddRange(APPNAMES);

                // DataError is attached before DataSource is set. Store values missing from a
                // combo column's items fail while the first rows are being bound, and this handler
                // turns them into new items instead of errors.
                dataGridView1.DataError += dataGridView1_DataError;
                dataGridView1.DataSource = configSettings;
                // Each time a combo cell starts editing, lets the user type into it and hooks the
                // key refill for the SectionGroup column.
                dataGridView1.EditingControlShowing += dataGridView1_EditingControlShowing;
                // Warns about empty required fields and adds typed text to the combo column's
                // items before the grid commits the value.
                dataGridView1.CellValidating += dataGridView1_CellValidating;
            }
            catch (Exception ex)
            {
                // The log gets the full exception; the user sees only its message.
                Logger.Log(Level.Critical, "Error during load operation. {0}", new object[] { ex });
                MessageBox.Show(string.Format("An error occured. Error:{0}", ex.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The grid reuses one editing control per cell type across cells and columns. Handlers are
        /// therefore removed before being added, so each keeps exactly one subscription however
        /// many cells are edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // An exact type match, so only the built-in combo editing control is adjusted.
            if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl))
            {
                DataGridViewComboBoxEditingControl control = e.Control as
                    DataGridViewComboBoxEditingControl;

                // DropDown style lets the user type a value that is not in the list, instead of
                // only picking one.
                control.DropDownStyle = ComboBoxStyle.DropDown;
                control.TextChanged -= combo_TextChanged;
                // Removing first and then adding keeps one TextChanged subscription on the shared
                // control.
                control.TextChanged += combo_TextChanged;
                // Removed for every combo column, then added back only for SectionGroup. Without
                // this, picking an application or key name would also clear and refill the KeyName
                // list.
                control.SelectedIndexChanged -= combo_selectedIndexChanged;

                if (dataGridView1.CurrentCell.ColumnIndex ==
                        dataGridView1.Columns["SectionGroup"].Index)
                {
                    control.SelectedIndexChanged += combo_selectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Clears the KeyName column's items and reloads them for the chosen section. The items
        /// belong to the whole column, so every row's KeyName list changes. Rows whose current key
        /// is not in the new list raise DataError, which adds that key back.
        /// </summary>
        private void combo_selectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl selectedValue = sender as
                DataGridViewComboBoxEditingControl;

            ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.Clear();

            // Uses the editor's displayed text with all spaces removed, so "Storage.Properties.
            // Settings" still matches the "Storage.Properties.Settings" case.
            string selectedIndex = selectedValue.EditingControlFormattedValue.ToString().Replace(" ", "");

            // Sections with no case, such as "appSettings", leave the KeyName list empty after the
            // clear above, so keys for them have to be typed.
            switch (selectedIndex)
            {
                case "jaltaRen.BAL.DataAnalysis.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(BALDATANALYSISSETTINGS);

                    break;
                case "jaltaRen.Framework.Common.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(FRAMEWORKCOMMONSETTINGS);

                    break;
                // Sections with one key or a short list build their arrays inline rather than
                // using a field.
                case "BackupRestorer.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "DisablePortsAfterRestore"
                        });

                    break;
                case "jaltaRen.Services.EnterpriseServer.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(ENTERPRISESERVERSETTINGS);

                    break;
                case "jaltaRen.Configuration.EnterpriseServices.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(ENTERPRISESERVICESETTINGS);

                    break;
                case "jaltaRen.Configuration.BusinessObjects.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(BUSINESSOBJECTSETTINGS);

                    break;
                case "jaltaRen.Reporting.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(REPORTINGSETTINGS);

                    break;
                case "Elderix.Routing.Elderix.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "MitaiProxyServerIP",
                            "MitaiProxyServerPort",
                            "ExtensionType",
                            "NuPointPorts",
                            "NuPointTimerDelay",
                            "DisableElderixAuditor",
                            "CallReceivedEventTimerDelay"
                        });

                    break;
                case "Elderix.Routing.Common.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "ConversationTrackingPersistance",
                            "EnableARSDigitsAddition",
                            "SmtpConnectionTimeoutMilliseconds"
                        });

                    break;
                // Email_OutboundThreads and Email_OutboundDelay also appear in STORAGESETTINGS.
                // The two lists are independent, and each loads only for its own section.
                case "Elderix.Routing.Multimedia.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "Chat_OutboundThreads",
                            "Chat_OutboundDelay",
                            "Email_OutboundThreads",
                            "Email_OutboundDelay"
                        });

                    break;
                case "Elderix.Routing.Microsoft.UCMAProxyConfiguration":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "SimultaneousOutboundCalls",
                            "MaxConferencesInThePool",
                            "MinConferencesInThePool",
                            "ScheduledConferenceDuration"
                        });

                    break;
                case "Elderix.Routing.Acd.AcdRouterSettings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(ACDROUTERSETTING);

                    break;
                case "MultimediaExtension.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(MULTIMEDIAEXTENTIONSETTINGS);

                    break;
                case "jaltaRen.Monitoring.ServerAgent.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(SMASETTING);

                    break;
                case "jaltaRen.Services.SIPListener.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "ForceQueueResiliency"
                        });
                    break;
                case "SQLWriterService.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "CommandTimeOut",
                            "ErrorRetryIntervalMilliseconds",
                            "AuditingIntervalInSeconds",
                            "ProcessMessagesAsync",
                            "AsyncProcessingMilliseconds",
                            "LoggingLevel"
                        });

                    break;
                case "Storage.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(STORAGESETTINGS);

                    break;
                case "ConfigService.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "WCFEndPointBindings",
                            "DeleteAllPerformanceCounterCategoriesBeforeCreating",
                            "MemoryTraceLoggingInterval"
                        });

                    break;
                case "jaltaRen.Framework.ContactCenterManagement.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "DataAdapterTimeOutInSeconds"
                        });

                    break;
                case "SummarizeForm.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "LastStartDate",
                            "LastEndDate",
                            "EnableAdvancedData",
                            "EnableOlap",
                            "IsSilent"
                        });

                    break;
                case "jaltaRen.DataSynchronizationEngine.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "UseCachedDataInsteadOfPBX",
                            "IterateTimeBeforeSleep",
                            "EnterpriseAddress",
                            "NumLoginAttempts",
                            "WaitBetweenLoginAttempts"
                        });

                    break;
                case "jaltaRen.MaintenanceAlarmDispatcher.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "ComPlusAppName",
                            "SyncTimoutMinutes",
                            "DayOfWeek",
                            "ConfigFetchInterval",
                            "LoginRetryInterval"
                        });

                    break;
                case "jaltaRen.WinForm_Applications.ClientShell.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "AlarmRefreshFrequency",
                            "ForecastingToolBaseDir",
                            "InspectorsToolBaseDir",
                            "MaxAbandonedCalls"
                        });

                    break;
                case "jaltaRen.Updater.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "MaxWaitTimeMinutes"
                        });

                    break;
                // Same single key as the updater section above, offered separately for this
                // section.
                case "AppStart.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(new object[]
                        {
                            "MaxWaitTimeMinutes"
                        });

                    break;
                case "jalreVia.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(JALREVIASETTINGS);

                    break;
                // A const field is allowed as a case label, which is why mRenvoVikSection is const
                // and not readonly.
                case mRenvoVikSection:

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(SDKSETTINGS);

                    break;
                case "CloudLinkProxy.Properties.Settings":

                    ((DataGridViewComboBoxColumn)dataGridView1.Columns["KeyName"]).Items.AddRange(CLPSETTINGS);

                    break;
            }
        }

        /// <summary>
        /// Marks the current cell dirty on every keystroke, so typed text is treated as a pending
        /// edit and goes through validation and commit like a picked item.
        /// </summary>
        private void combo_TextChanged(object sender, EventArgs e)
        {
            dataGridView1.NotifyCurrentCellDirty(true);
        }

        /// <summary>
        /// Checks only the SectionGroup, KeyName, ApplicationName and Value columns. The
        /// empty-field warning does not set e.Cancel, so the edit still ends here. Blank section,
        /// name or value entries are then stopped when saving, in OnContextSavingChanges.
        /// </summary>
        private void dataGridView1_CellValidating(object sender,
            DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == dataGridView1.Columns["SectionGroup"].Index ||
                e.ColumnIndex == dataGridView1.Columns["KeyName"].Index ||
                e.ColumnIndex == dataGridView1.Columns["ApplicationName"].Index ||
                e.ColumnIndex == dataGridView1.Columns["Value"].Index)
            {
                // FormattedValue is the text shown in the editor, which for a combo cell can be
                // text typed by the user.
                string newValue = e.FormattedValue.ToString();

                // ApplicationName may be blank, and rows that IsRowEmpty reports as untouched are
                // skipped, so moving through such a row raises no warning.
                if (String.IsNullOrWhiteSpace(newValue) &&
                    e.ColumnIndex != dataGridView1.Columns["ApplicationName"].Index &&
                    !IsRowEmpty(e.RowIndex))
                {
                    MessageBox.Show("This field cannot be left empty", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Value is a text-box column and is excluded before the cast, which would
                // otherwise throw InvalidCastException. For the combo columns, adding the typed
                // text to the items means the grid will accept it as the cell value, and the user
                // can pick it again later.
                if (e.ColumnIndex != dataGridView1.Columns["Value"].Index &&
                    !((DataGridViewComboBoxColumn)dataGridView1.Columns[e.ColumnIndex]).Items
                        .Contains(newValue))
                {
                    ((DataGridViewComboBoxColumn)dataGridView1.Columns[e.ColumnIndex]).Items
                        .Add(newValue);
                }
            }
        }

        /// <summary>
        /// Cell positions follow the designer's column order: 1 ApplicationName, 2 SectionGroup, 3
        /// SectionGroupText, 4 KeyName, 5 Value. It returns true only when cell 1 equals Guid.Empty
        /// and cells 2 to 5 are all null. For example, a row with SectionGroup "appSettings"
        /// returns false.
        /// </summary>
        private bool IsRowEmpty(int index)
        {
            var cells = dataGridView1.Rows[index].Cells;

            // The Count check guards the index lookups on a row with no cells. The null check on
            // cell 1 comes before Equals so that an empty cell returns false instead of throwing.
            return cells.Count > 0 && cells[1].Value != null &&
                cells[1].Value.Equals(Guid.Empty) && cells[2].Value == null &&
                cells[3].Value == null && cells[4].Value == null && cells[5].Value == null;
        }

        /// <summary>
        /// Handles binding and formatting errors for the three combo columns, which arise when a
        /// cell's value is not among the column's items. It adds the value as an item so the grid
        /// can show it. Errors in other columns are left to the grid's default handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == dataGridView1.Columns["SectionGroup"].Index ||
                e.ColumnIndex == dataGridView1.Columns["KeyName"].Index ||
                e.ColumnIndex == dataGridView1.Columns["ApplicationName"].Index)
            {
                // Reads the cell's bound Value, not its formatted text, because the bound value is
                // the one the combo failed to find.
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value != null && !((DataGridViewComboBoxColumn)dataGridView1.Columns[e.ColumnIndex])
                    .Items.Contains(value.ToString()))
                {
                    ((DataGridViewComboBoxColumn)dataGridView1.Columns[e.ColumnIndex]).Items
                        .Add(value.ToString());
                }

                // Stops the grid from raising the error, since the value has now been made valid.
                e.ThrowException = false;
            }
        }

        /// <summary>
        /// Runs inside SaveChanges before anything is written. It stamps and tidies every Added or
        /// Modified setting. Throwing here makes SaveChanges fail, so the exception reaches
        /// OnButtonSaveClick's catch and its message is shown to the user.
        /// </summary>
        private void OnContextSavingChanges(object sender, EventArgs e)
        {
            foreach (ObjectStateEntry objStateEntry in mContext.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified))
            {
                if (objStateEntry.Entity != null)
                {
                    ApplicationConfigurationSetting appSetting = objStateEntry.Entity as ApplicationConfigurationSetting;
                    if (appSetting != null)
                    {
                        appSetting.ModifiedOn = DateTime.UtcNow;
                        appSetting.ModifiedBy = WindowsIdentity.GetCurrent().Name;
                        if (objStateEntry.State == EntityState.Added)
                        {
                            // New rows get a fresh key here, and their Created fields copy the
                            // Modified ones, so both pairs are equal on first save.
                            appSetting.Pkey = Guid.NewGuid();
                            appSetting.CreatedOn = appSetting.ModifiedOn;
                            appSetting.CreatedBy = appSetting.ModifiedBy;
                        }

                        // A blank application is stored as an empty string, not null.
                        if (string.IsNullOrWhiteSpace(appSetting.Application))
                            appSetting.Application = string.Empty;

                        // SectionGroup is trimmed, so " appSettings " is saved as "appSettings"
                        // and matches the case labels. Blank or whitespace-only text throws.
                        if (!string.IsNullOrWhiteSpace(appSetting.SectionGroup))
                            appSetting.SectionGroup = appSetting.SectionGroup.Trim();
                        else
                            throw new Exception("Setting section name can not be empty. Settings will not be saved.");

                        // Name is trimmed the same way. A blank name throws, and the message names
                        // the section.
                        if (!string.IsNullOrWhiteSpace(appSetting.Name))
                            appSetting.Name = appSetting.Name.Trim();
                        else
                            throw new Exception(
                                string.Format("Setting name in {0} section can not be empty. Settings will not be saved.", appSetting.SectionGroup));

                        // A blank value throws, and the message names the setting as Section.Name,
                        // for example "appSettings.Timeout".
                        if (!string.IsNullOrWhiteSpace(appSetting.Value))
                            appSetting.Value = appSetting.Value.Trim();
                        else
                            throw new Exception(
                                String.Format("You must enter a value for {0}.{1}. Settings will not be saved.", appSetting.SectionGroup,
                                              appSetting.Name));

                        // A blank description is stored as an empty string so that it is never
                        // null.
                        if (string.IsNullOrWhiteSpace(appSetting.Description))
                            appSetting.Description = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Each step runs only if the one before it succeeded. The database is written first; if a
        /// later step throws, the rows are already saved but the error message is still shown.
        /// </summary>
        private void OnButtonSaveClick(object sender, EventArgs e)
        {
            try
            {
                mContext.SaveChanges();
                // The server for the follow-up calls comes from this program's own settings, not
                // from the connection string used for the database.
                string server = GlobalAppSettingsEditor.Properties.Settings.Default.Server;
                // Login, client configuration, change notification and the site sync are called in
                // this order, each against the server read above.
                Authentication.Instance.LoginProcess(server);
                ClientContext.Configure(server);
                Enterprise.NotifyEntityChanged();
                ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite();
                // StoreWins reloads every bound setting from the database, overwriting local
                // values, so the grid shows exactly what was stored, including the trimmed text
                // and stamps.
                mContext.Refresh(RefreshMode.StoreWins, mContext.ApplicationConfigurationSettings);
                MessageBox.Show(@"Complete", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "Error during save operation. {0}", new object[] { ex });
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnButtonCloseClick(object sender, EventArgs e)
        {
            // Application.Exit ends the whole program's message loop, including any open Example
            // windows, not just this form.
            Application.Exit();
        }

        private void lnkExample_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each click opens a new, non-modal Example window.
            var example = new Example();
            example.Show();
        }

        #region FlowLayoutPanel Helpers

        /// <summary>
        /// A FlowLayoutPanel does not stretch its children, so the header is widened by hand to
        /// fill the panel. For example, an 804-pixel panel with 3-pixel margins on each side gives
        /// a 798-pixel header.
        /// </summary>
        private void flpHeader_Layout(object sender, LayoutEventArgs e)
        {
            this.header.Width = this.flpHeader.DisplayRectangle.Width - this.header.Margin.Horizontal;
        }

        private void flpLabel_Layout(object sender, LayoutEventArgs e)
        {
            // Widens the text label to fill its panel in the same way, so its text wraps within
            // the form.
            this.label1.Width = this.flpLabel.DisplayRectangle.Width - this.label1.Margin.Horizontal;
        }

        private void flpGrid_Layout(object sender, LayoutEventArgs e)
        {
            // FlowLayoutPanel does not stretch children, so the grid's width is set to fill its
            // panel less its horizontal margins, as for the header.
            this.dataGridView1.Width = this.flpGrid.DisplayRectangle.Width - this.dataGridView1.Margin.Horizontal;
            // The height subtracts the button and link panel heights as well as the grid's
            // vertical margin. Using the designer sizes and the default 3-pixel margins: 360 - 34
            // - 17 - 6 = 303.
            this.dataGridView1.Height = (this.flpGrid.DisplayRectangle.Height - this.flpButtons.DisplayRectangle.Height - this.flpLink.DisplayRectangle.Height) - this.dataGridView1.Margin.Vertical;
        }

        #endregion
    }
}
