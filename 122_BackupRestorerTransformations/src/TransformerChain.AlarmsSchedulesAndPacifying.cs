/*
 * Rewrites a restored configuration DataSet in place by editing the rows of its tables. The alarm
 * helpers delete, disable, re-threshold or upsert alarm rows, matching them by name, by primary
 * key or by data source path. The schedule helpers add default schedule rows when the schedule
 * table is empty and return the ids for alarms to use as their schedule. Other steps reject
 * backups of unsupported shapes, set the static IsNewInstall flag, renumber prompt member
 * priorities, and strip credentials from mail and media server rows. GetPacifiedComputerId finds
 * or creates a placeholder computer whose id is then handed to AssignAllPortsToComputer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client.Alarms;
using BackupRestorer.Properties;
using jaltaRen.Routing.Workflow.Common;
using System.Workflow.ComponentModel;
using jaltaRen.Monitoring.Client;

namespace BackupRestorer.Transformations
{
    public partial class TransformerChain : IDataTransformer
    {
        /// <summary>
        /// Deletes a fixed list of alarms from the alarm table. Each RemoveAlarm call does nothing
        /// when its row is absent, so running this twice on the same data is harmless.
        /// </summary>
        private static void RemoveRetiredAlarms(DataSet aTransformedData)
        {
            // The DataTableCollection string indexer returns null for an unknown table name, so
            // the alarm table must exist or the later Select calls fail.
            var alarmTable = aTransformedData.Tables["tblConfig_Alarm"];

            // Remove retired alarms
            RemoveAlarm(alarmTable, Properties.Resources.VwmCallsProcessedPerHour);
            RemoveAlarm(alarmTable, AlarmIdentifiers.RouterDataStreamOffline);
            RemoveAlarm(alarmTable, AlarmIdentifiers.RouterDeviceControlOffline);
            RemoveAlarm(alarmTable, new Guid("292962EA-1085-450E-B41C-F0DD614F5CCA"));
            RemoveAlarm(alarmTable, new Guid("4EB43192-A295-4D5A-AE2F-428CB6CC3526"));
            RemoveAlarm(alarmTable, AlarmIdentifiers.VwmEndpointNotAnswering);
            RemoveAlarm(alarmTable, new Guid("A512F8A9-867C-4C29-B488-8F07E5746FE8"));
            RemoveAlarm(alarmTable, new Guid("40F79ED9-D88E-4812-8B1F-5ADD76F3A689"));
            RemoveAlarm(alarmTable, new Guid("B2C976B5-897B-4B16-861E-254A83836FEC"));
            RemoveAlarm(alarmTable, AlarmIdentifiers.SipBroadcasterOffline);
            RemoveAlarm(alarmTable, new Guid("4EDB881E-7B4E-4025-83DC-486407F2B101"));
            RemoveAlarm(alarmTable, new Guid("D321C1F8-32B0-4703-8C11-57E44AC124D0"));
        }

        /// <summary>
        /// Unlike RemoveRetiredAlarms, the matched rows stay in the table with Enabled set to
        /// false, so their other settings are kept.
        /// </summary>
        private static void DisableAlarms(DataSet aTransformedData)
        {
            var alarmTable = aTransformedData.Tables["tblConfig_Alarm"];

            // Disable alarms
            DisableAlarm(alarmTable, Properties.Resources.MissingDevices);
            DisableAlarm(alarmTable, Properties.Resources.MonitorExtensionOutboundCallActivity);
        }

        /// <summary>
        /// Each block pairs the expected old minor, major and critical thresholds with their
        /// replacements. A row is changed only if it still holds exactly the old values, so
        /// thresholds a user has customised are left alone.
        /// </summary>
        private static void UpdateAlarmThresholds(DataSet aTransformedData)
        {
            var alarmTable = aTransformedData.Tables["tblConfig_Alarm"];

            // update default thresholds of the following alarm
            var lOldThreshold = new Triple<ThresholdConfig, ThresholdConfig, ThresholdConfig>( // Data collection
                new ThresholdConfig(1),
                new ThresholdConfig(),
                new ThresholdConfig());
            // Only the minor level changes here: value 1 gains a 90-second interval, which is
            // stored as MinorThresholdValueIntervalSeconds = 90.
            var lNewThreshold = new Triple<ThresholdConfig, ThresholdConfig, ThresholdConfig>(
                new ThresholdConfig(1, TimeSpan.FromSeconds(90)),
                new ThresholdConfig(),
                new ThresholdConfig());
            UpdateDefaultAlarmThreshold(alarmTable, Properties.Resources.DataCollection, lOldThreshold, lNewThreshold);

            // For this alarm the value sits at the critical level, which is the third item of the
            // triple.
            lOldThreshold = new Triple<ThresholdConfig, ThresholdConfig, ThresholdConfig>( // Data link
                new ThresholdConfig(),
                new ThresholdConfig(),
                new ThresholdConfig(1));
            lNewThreshold = new Triple<ThresholdConfig, ThresholdConfig, ThresholdConfig>(
                new ThresholdConfig(),
                new ThresholdConfig(),
                new ThresholdConfig(1, TimeSpan.FromSeconds(90)));
            UpdateDefaultAlarmThreshold(alarmTable, Properties.Resources.DataLink, lOldThreshold, lNewThreshold);

            // For this alarm the value sits at the major level, which is the second item of the
            // triple.
            lOldThreshold = new Triple<ThresholdConfig, ThresholdConfig, ThresholdConfig>( // MiTAI Link Down
                new ThresholdConfig(),
                new ThresholdConfig(1),
                new ThresholdConfig());
            lNewThreshold = new Triple<ThresholdConfig, ThresholdConfig, ThresholdConfig>(
                new ThresholdConfig(),
                new ThresholdConfig(1, TimeSpan.FromSeconds(90)),
                new ThresholdConfig());
            UpdateDefaultAlarmThreshold(alarmTable, Properties.Resources.MiTAILinkDown, lOldThreshold, lNewThreshold);
        }

        /// <summary>
        /// Creates or updates an External-classifier alarm with an empty data source path, with
        /// actions on value change turned off and with the alarm always enabled. External is not a
        /// counter type, so CreateAlarm finds the row by aAlarmId, and a repeated call updates that
        /// row instead of adding a duplicate. The default converter is the expression text
        /// "String.Empty", not an empty string.
        /// </summary>
        private static void CreateExternalDataAlarm(
            DataTable aAlarmTable,
            Guid aDefaultScheduleId,
            Guid aAlarmId,
            string aAlarmName,
            ThresholdConfig aMinorThreshold,
            ThresholdConfig aMajorThreshold,
            ThresholdConfig aCriticalThreshold,
            AlarmCategory aCategory,
            string aValueConverterExpression = "String.Empty")
        {
            CreateAlarm(aAlarmTable, aAlarmId, ClassifierType.External, aAlarmName, string.Empty, aMinorThreshold,
                aMajorThreshold, aCriticalThreshold, false, aDefaultScheduleId, true, aValueConverterExpression, aCategory);
        }

        /// <summary>
        /// Creates or updates a System-classifier alarm, which is looked up by aAlarmId. Unlike the
        /// external variant, its enabled state can be set by the caller.
        /// </summary>
        private static void CreateMediaServerAlarm(
            DataTable aAlarmTable,
            Guid aDefaultScheduleId,
            Guid aAlarmId,
            string aAlarmName,
            ThresholdConfig aMinorThreshold,
            ThresholdConfig aMajorThreshold,
            ThresholdConfig aCriticalThreshold,
            AlarmCategory aCategory,
            bool enabled = true,
            string aValueConverterExpression = "String.Empty")
        {
            // When the resource text is the untranslated placeholder, the alarm id is appended so
            // that several untranslated alarms still get different names.
            if (aAlarmName == "*** NOT TRANSLATED ***")
            {
                aAlarmName += " " + aAlarmId.ToString();
            }

            CreateAlarm(aAlarmTable, aAlarmId, ClassifierType.System, aAlarmName, string.Empty, aMinorThreshold,
                aMajorThreshold, aCriticalThreshold, false, aDefaultScheduleId, enabled, aValueConverterExpression, aCategory);
        }

        /// <summary>
        /// Creates or updates a counter alarm, which is matched by its data source path. The Guid
        /// generated here is used only if a new row is added, because for counter types CreateAlarm
        /// keeps the existing key. If a non-counter aClassifierType is passed, the lookup goes by
        /// this fresh Guid, never matches, and a new row is always added.
        /// </summary>
        private static void CreateCounterAlarm(
            DataTable aAlarmTable,
            Guid aDefaultScheduleId,
            string aAlarmName,
            string aCounterPath,
            ThresholdConfig aMinorThreshold,
            ThresholdConfig aMajorThreshold,
            ThresholdConfig aCriticalThreshold,
            AlarmCategory aCategory,
            bool aEnabled = true,
            string aValueConverterExpression = null,
            ClassifierType aClassifierType = ClassifierType.Counter,
            string aNewDataSourcePath = "")
        {
            CreateAlarm(aAlarmTable, Guid.NewGuid(), aClassifierType, aAlarmName, aCounterPath, aMinorThreshold,
                aMajorThreshold, aCriticalThreshold, false, aDefaultScheduleId, aEnabled, aValueConverterExpression, aCategory, aNewDataSourcePath);
        }

        /// <summary>
        /// Upserts an alarm row. Counter-type alarms are found by DataSourcePath and every other
        /// type by primary key. A new row receives every column, but an existing row has only its
        /// name, path and audit fields rewritten.
        /// </summary>
        private static void CreateAlarm(
            DataTable aAlarmTable,
            Guid aAlarmId,
            ClassifierType aClassifierType,
            string aName,
            string aDataSourcePath,
            ThresholdConfig aMinorThreshold,
            ThresholdConfig aMajorThreshold,
            ThresholdConfig aCriticalThreshold,
            bool aExecuteActionsOnValueChange,
            Guid aScheduleId,
            bool aEnabled,
            string aValueConverterExpression,
            AlarmCategory aCategory,
            string aNewDataSourcePath = "")
        {
            // Counter and CounterWithSchedule alarms are keyed by their data source path rather
            // than by a fixed id.
            var isDataSourcePathBasedClassifierType = aClassifierType == ClassifierType.Counter || aClassifierType == ClassifierType.CounterWithSchedule;
            var row = isDataSourcePathBasedClassifierType
                ? aAlarmTable.SelectSingle("DataSourcePath", aDataSourcePath)
                : DataSetUtil.FindByPkey(aAlarmTable, aAlarmId);

            // This handles a renamed path. If no row has the old path "A" but one has the new path
            // "B", the row with "B" is the one that gets updated.
            if (isDataSourcePathBasedClassifierType && row == null && !String.IsNullOrEmpty(aNewDataSourcePath))
            {
                row = aAlarmTable.SelectSingle("DataSourcePath", aNewDataSourcePath);
            }

            if (row == null)
            {
                row = aAlarmTable.NewRow();
                row[mPkey] = aAlarmId;
                row[mName] = aName;
                // A non-empty new path takes precedence over the old one, so the same rule is used
                // for both inserts and updates.
                row["DataSourcePath"] = String.IsNullOrEmpty(aNewDataSourcePath) ? aDataSourcePath : aNewDataSourcePath;
                row["MinorThresholdValue"] = aMinorThreshold.Value;
                // The interval is cast to whole seconds, so any fractional part of the TimeSpan is
                // truncated, for example 90.7 seconds is stored as 90.
                row["MinorThresholdValueIntervalSeconds"] = (int)aMinorThreshold.Interval.TotalSeconds;
                row["MajorThresholdValue"] = aMajorThreshold.Value;
                row["MajorThresholdValueIntervalSeconds"] = (int)aMajorThreshold.Interval.TotalSeconds;
                row["CriticalThresholdValue"] = aCriticalThreshold.Value;
                row["CriticalThresholdValueIntervalSeconds"] = (int)aCriticalThreshold.Interval.TotalSeconds;
                row["ExecuteActionsOnValueChange"] = aExecuteActionsOnValueChange;
                row["FKBusinessHoursSchedule"] = aScheduleId;
                row["Enabled"] = aEnabled;
                // The invariant culture fixes how the date string is parsed, so the far-future
                // EnableOn value does not depend on the machine's regional settings.
                row["EnableOn"] = DateTime.Parse("01/01/3000", CultureInfo.InvariantCulture);
                row["ModifiedOn"] = DateTime.UtcNow;
                row["ModifiedBy"] = Properties.Resources.System;
                row["CreatedOn"] = DateTime.UtcNow;
                row["CreatedBy"] = Properties.Resources.System;
                row["EmailActionEnabled"] = true;
                row["ServiceRestartActionEnabled"] = false;
                row["ServiceRestartActionNames"] = null;
                row["MinorThresholdType"] = (int)aMinorThreshold.ThresholdType;
                row["MajorThresholdType"] = (int)aMajorThreshold.ThresholdType;
                row["CriticalThresholdType"] = (int)aCriticalThreshold.ThresholdType;
                row["ClassifierType"] = (int) aClassifierType;
                row["DisabledClassifiers"] = null;
                row["ValueConverterExpression"] = aValueConverterExpression;
                row["CategoryType"] = (int)aCategory;
                aAlarmTable.Rows.Add(row);
            }
            else
            { // update existing alarm with new values
                // For counter rows the existing key is kept instead of being replaced by the
                // freshly generated Guid. For id-based rows the key already equals aAlarmId,
                // because the row was found by it.
                if (!isDataSourcePathBasedClassifierType)
                {
                    row[mPkey] = aAlarmId;
                }
                // The thresholds, schedule, Enabled flag and category of an existing alarm are
                // deliberately left untouched.
                row[mName] = aName;
                row["DataSourcePath"] = String.IsNullOrEmpty(aNewDataSourcePath) ? aDataSourcePath : aNewDataSourcePath;
                row["ModifiedOn"] = DateTime.UtcNow;
                row["ModifiedBy"] = Properties.Resources.System;
            }
        }

        /// <summary>
        /// Single quotes are doubled to fit DataTable filter syntax, so a name such as Agent's
        /// alarm becomes Name = 'Agent''s alarm'. Only the first matching row is removed.
        /// </summary>
        private static void RemoveAlarm(DataTable aAlarmTable, string aAlarmName)
        {
            var row = aAlarmTable.Select(String.Format("Name = '{0}'", aAlarmName.Replace("'", "''"))).FirstOrDefault();
            if(row != null)
            {
                Logger.Log(Level.Info, "Removing Alarm {0}", aAlarmName);
                aAlarmTable.Rows.Remove(row);
            }
        }

        /// <summary>
        /// The Guid is written into the filter as a quoted literal and compared with the Pkey
        /// column. At most one row is removed.
        /// </summary>
        private static void RemoveAlarm(DataTable aAlarmTable, Guid aAlarmId)
        {
            var row = aAlarmTable.Select(String.Format("Pkey = '{0}'", aAlarmId)).FirstOrDefault();
            if (row != null)
            {
                // The name is read from the row for the log while the row is still in the table.
                Logger.Log(Level.Info, "Removing Alarm {0} with id {1}", row[mName], aAlarmId);
                aAlarmTable.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Only the first row matching the escaped name is disabled. An absent name is silently
        /// ignored.
        /// </summary>
        private static void DisableAlarm(DataTable aAlarmTable, string aAlarmName)
        {
            var row = aAlarmTable.Select(String.Format("Name = '{0}'", aAlarmName.Replace("'", "''"))).FirstOrDefault();
            if (row != null)
            {
                Logger.Log(Level.Info, "Disabling Alarm {0}", aAlarmName);
                row["Enabled"] = false;
            }
        }

        /// <summary>
        /// The nested conditions compare the type, value and whole-second interval of all three
        /// levels, nine fields in total. A single mismatch leaves the row unchanged. The casts
        /// expect int and double columns, so a DBNull in any of these columns throws
        /// InvalidCastException. Values are compared with exact double equality.
        /// </summary>
        private static void UpdateDefaultAlarmThreshold(
            DataTable aAlarmTable,
            string aAlarmName,
            Triple<ThresholdConfig, ThresholdConfig, ThresholdConfig> oldThreshold,
            Triple<ThresholdConfig, ThresholdConfig, ThresholdConfig> newThreshold)
        {
            var row = aAlarmTable.Select(String.Format("Name = '{0}'", aAlarmName.Replace("'", "''"))).FirstOrDefault();

            if (row != null)
            {
                if ((int)row["MinorThresholdType"] == (int)oldThreshold.Item1.ThresholdType &&
                    (double)row["MinorThresholdValue"] == oldThreshold.Item1.Value)
                {
                    if ((int)row["MinorThresholdValueIntervalSeconds"] == (int)oldThreshold.Item1.Interval.TotalSeconds &&
                        (int)row["MajorThresholdType"] == (int)oldThreshold.Item2.ThresholdType &&
                        (double)row["MajorThresholdValue"] == oldThreshold.Item2.Value)
                    {
                        if ((int)row["MajorThresholdValueIntervalSeconds"] == (int)oldThreshold.Item2.Interval.TotalSeconds &&
                            (int)row["CriticalThresholdType"] == (int)oldThreshold.Item3.ThresholdType &&
                            (double)row["CriticalThresholdValue"] == oldThreshold.Item3.Value)
                        {
                            if ((int)row["CriticalThresholdValueIntervalSeconds"] == (int)oldThreshold.Item3.Interval.TotalSeconds)
                            {
                                // All nine fields are rewritten even when only one of them differs
                                // from the old defaults.
                                Logger.Log(Level.Info, "Updating default thresholds for Alarm {0}", aAlarmName);
                                row["MinorThresholdType"] = (int)newThreshold.Item1.ThresholdType;
                                row["MinorThresholdValue"] = newThreshold.Item1.Value;
                                row["MinorThresholdValueIntervalSeconds"] = (int)newThreshold.Item1.Interval.TotalSeconds;
                                row["MajorThresholdType"] = (int)newThreshold.Item2.ThresholdType;
                                row["MajorThresholdValue"] = newThreshold.Item2.Value;
                                row["MajorThresholdValueIntervalSeconds"] = (int)newThreshold.Item2.Interval.TotalSeconds;
                                row["CriticalThresholdType"] = (int)newThreshold.Item3.ThresholdType;
                                row["CriticalThresholdValue"] = newThreshold.Item3.Value;
                                row["CriticalThresholdValueIntervalSeconds"] = (int)newThreshold.Item3.Interval.TotalSeconds;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On an empty schedule table this creates two schedules with fixed ids and returns the
        /// 24/7 id as First and the 9-to-5 id as Second. Otherwise both slots receive the id of
        /// whichever row comes first in the table, so callers get the same schedule for both uses.
        /// </summary>
        private Pair<Guid, Guid> CreateDefaultSchedules(DataSet aDataSet)
        {
            var lDefaultSchedules = new Pair<Guid, Guid>();
            var lTable = aDataSet.Tables["tblConfig_Schedule"];

            if (lTable.Rows.Count == 0)
            {
                LogWrapCreateDefault("schedules", () =>
                {
                    // The 24/7 schedule runs from the first quarter-hour slot to the last one on
                    // every day, with weekends enabled.
                    lDefaultSchedules.First = CreateSchedule(lTable, Version7_0Transformer.cDefaultSchedule247Id,
                        Properties.Resources.Schedule24_7,
                        TimeIntervals._0000_0015, TimeIntervals._2345_2400, true);
                    lDefaultSchedules.Second = CreateSchedule(lTable, Version7_0Transformer.cDefaultSchedule9to5Id,
                        Properties.Resources.Schedule9to5.Length > 100 ? Properties.Resources.Schedule9to5.Substring(0, 99) : Properties.Resources.Schedule9to5,
                        TimeIntervals._0900_0915,
                        TimeIntervals._1645_1700, false);
                });
            }
            else
            {
                var defaultId = (Guid)lTable.Rows[0][mPkey];
                lDefaultSchedules.First = defaultId;
                lDefaultSchedules.Second = defaultId;
            }

            return lDefaultSchedules;
        }

        /// <summary>
        /// Adds one schedule row without checking whether an existing row already has this id. All
        /// seven days get the same start and end slot. Weekdays are always enabled and the weekend
        /// flags follow aEnableWeekends. The id passed in is returned unchanged.
        /// </summary>
        public static Guid CreateSchedule(DataTable aTable, Guid id, string aName, TimeIntervals aDailyStartTime,
            TimeIntervals aDailyEndTime, bool aEnableWeekends)
        {
            var scheduleId = id;

            var row = aTable.NewRow();
            row[mPkey] = scheduleId;
            row["Description"] = aName;
            row["LastModified"] = DateTime.UtcNow;
            row["ModifiedOn"] = DateTime.UtcNow;
            row["ModifiedBy"] = Properties.Resources.System;
            row["CreatedOn"] = DateTime.UtcNow;
            row["CreatedBy"] = Properties.Resources.System;
            row["FKMonStartTime"] = aDailyStartTime;
            row["FKMonEndTime"] = aDailyEndTime;
            row["FKTuesStartTime"] = aDailyStartTime;
            row["FKTuesEndTime"] = aDailyEndTime;
            row["FKWedStartTime"] = aDailyStartTime;
            row["FKWedEndTime"] = aDailyEndTime;
            row["FKThursStartTime"] = aDailyStartTime;
            row["FKThursEndTime"] = aDailyEndTime;
            row["FKFriStartTime"] = aDailyStartTime;
            row["FKFriEndTime"] = aDailyEndTime;
            row["FKSatStartTime"] = aDailyStartTime;
            row["FKSatEndTime"] = aDailyEndTime;
            row["FKSunStartTime"] = aDailyStartTime;
            row["FKSunEndTime"] = aDailyEndTime;
            row["IsMonEnabled"] = true;
            row["IsTueEnabled"] = true;
            row["IsWedEnabled"] = true;
            row["IsThuEnabled"] = true;
            row["IsFriEnabled"] = true;
            row["IsSatEnabled"] = aEnableWeekends;
            row["IsSunEnabled"] = aEnableWeekends;
            aTable.Rows.Add(row);

            return scheduleId;
        }

        /// <summary>
        /// Sets the shared static IsNewInstall flag to true when the site table is missing or has
        /// no rows, and to false otherwise.
        /// </summary>
        private static void FlagIfIsNewInstall(DataSet aDataSet)
        {
            var siteTable = aDataSet.Tables[mSiteTable];

            if (siteTable != null)
            {
                IsNewInstall = siteTable.Rows.Cast<DataRow>().FirstOrDefault() == null;
            }
            else
            {
                IsNewInstall = true;
            }

            Logger.Log(Level.Info, "IsNewInstall = [{0}]", (IsNewInstall).ToString());
        }

        /// <summary>
        /// Rejects three kinds of backup by throwing InvalidConfigurationException. The first is
        /// any table named with the "tblExchange" prefix when the enterprise table is absent. The
        /// second is a non-empty front-end node attribute table. The third is a SIP node row whose
        /// server type matches a specific enum member.
        /// </summary>
        private static void AssertValid(DataSet aDataSet)
        {
            if (aDataSet.Tables.Cast<DataTable>().Any(aTable => aTable.TableName.StartsWith("tblExchange"))
                && !aDataSet.Tables.Contains(EnterpriseTable))
            {
                throw new InvalidConfigurationException("Pure MCC backups cannot be restored as a regular backup");
            }

            if (aDataSet.Tables.Contains("tblEnterpriseConfig_Node_Attributes_FrontEnd") &&
                aDataSet.Tables["tblEnterpriseConfig_Node_Attributes_FrontEnd"].Rows.Count > 0)
            {
                throw new InvalidConfigurationException("5.10 Lync backups cannot be restored");
            }

            // The comparison is between strings, so it matches only when ServerType holds the enum
            // member's name as text and not its numeric value.
            if (aDataSet.Tables.Contains("tblEnterpriseConfig_Node_Attributes_SIP") &&
                aDataSet.Tables["tblEnterpriseConfig_Node_Attributes_SIP"].Rows.Count > 0 &&
                aDataSet.Tables["tblEnterpriseConfig_Node_Attributes_SIP"].Rows.
                                Cast<DataRow>().Any(x => x["ServerType"].ToString() == SipServerType.MicrosoftSkypeBusiness.ToString()))
            {
                throw new InvalidConfigurationException("Skype backups cannot be restored");
            }
        }

        /// <summary>
        /// Within each prompt and language, priorities must run exactly 0..n-1. For example,
        /// priorities 0,2,5 give 3 distinct values but a maximum+1 of 6, so they are rewritten as
        /// 0,1,2. Priorities 0,0,1 give 3 rows but only 2 distinct values, so they are rewritten
        /// too.
        /// </summary>
        private void SortPriorityOnPromptMembers(DataSet dataSet)
        {
            // Any exception is logged and swallowed, so the rest of the transformation continues
            // even if some groups were already renumbered.
            try
            {
                // The rows are sorted before grouping. GroupBy keeps that order inside each group,
                // and OrderBy is stable, so tied priorities keep their table order.
                var listOfPromptGroups = dataSet.Tables["tblConfig_VWM_PromptMembers"]
                    .AsEnumerable()
                    .OrderBy(row => row.Field<int>("Priority"))
                    .GroupBy(row => row.Field<Guid>("FKPrompt"))
                    .ToList();
                foreach (var promptGroup in listOfPromptGroups)
                {
                    foreach (int language in Enum.GetValues(typeof(Languages)))
                    {
                        var rowsByLanguage = promptGroup.Where(row => row.Field<int>("LanguageType") == language).ToList();
                        // "priority" finds the "Priority" column because DataTable column lookup
                        // falls back to a case-insensitive match when no column has exactly that
                        // name.
                        var countOfDistinctPriorities = rowsByLanguage.Select(item => item.Field<int>("priority")).Distinct().Count();
                        var expectedMaxPriorityValue = 0;
                        // Because the rows are sorted ascending, the last row holds the highest
                        // priority. When a language has no rows, both counts stay 0 and nothing is
                        // renumbered.
                        var lastRowByLanguage = rowsByLanguage.LastOrDefault();
                        if (lastRowByLanguage != null)
                        {
                            expectedMaxPriorityValue = lastRowByLanguage.Field<int>("priority") + 1;
                        }
                        if (rowsByLanguage.Count != countOfDistinctPriorities || expectedMaxPriorityValue != countOfDistinctPriorities)
                        {
                            Logger.Log(this, Level.Info, "Prompt {0} member priorities are not distinct, going to re-order them", promptGroup.Key);

                            var counter = 0;
                            // The lambda captures counter, so the rows receive 0, 1, 2 and so on
                            // in their current sorted order.
                            rowsByLanguage.ForEach(row => row.SetField("Priority", counter++));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, e.ToString());
            }
        }

        /// <summary>
        /// Clears the passwords, the OAuth identifiers and the sender address of every SMTP server
        /// row, and nulls the enterprise admin email address. Servers that do not require SMTP
        /// authentication also get their host names suffixed, so smtp01 becomes smtp01-Pacified.
        /// </summary>
        private void RemoveMailSettings(DataSet dataSet)
        {
            Logger.Log(this, Level.Info, "Removing mail settings");

            foreach (DataRow smtpServer in dataSet.Tables["tblSmtpServers"].Rows)
            {
                smtpServer.SetDbNull("Password");
                smtpServer.SetDbNull("IncommingPassword");
                smtpServer["FromEmailAddress"] = String.Empty;
                smtpServer["OAuthUsername"] = String.Empty;
                smtpServer.SetDbNull("OAuthClientId");
                smtpServer.SetDbNull("OAuthTenantId");
                smtpServer.SetDbNull("OAuthClientSecret");
                // The cast expects a non-null bool in this column, so a DBNull value would throw
                // InvalidCastException.
                if (!((bool)smtpServer["IsSMTPAutheticationRequired"]))
                {
                    smtpServer["SmtpServerName"] = $"{smtpServer["SmtpServerName"]}-Pacified";
                    smtpServer["IncommingServerName"] = $"{smtpServer["IncommingServerName"]}-Pacified";
                }
            }

            foreach (var enterpriseRow in dataSet.Tables[TransformerChain.EnterpriseTable].Rows)
            {
                ((DataRow)enterpriseRow).SetDbNull("AdminEmailAddress");
            }
        }

        /// <summary>
        /// The filter expression restricts the loop to rows that currently have a password, so rows
        /// whose password is already null are skipped.
        /// </summary>
        private void RemoveMediaServerPasswords(DataSet dataSet)
        {
            Logger.Log(this, Level.Info, "Removing media server passwords");

            foreach (DataRow mediaServerRow in dataSet.Tables[mMediaServerTable].Select("[Password] is not null"))
            {
                mediaServerRow.SetDbNull("Password");
            }
        }

        private Guid GetPacifiedComputerId(DataSet dataSet)
        {
            var computerTable = dataSet.Tables[mComputerTable];

            var pacifiedComputerRow =
                computerTable.SelectByColumn("ComputerIP", "0.0.0.0").FirstOrDefault();

            if (pacifiedComputerRow == null)
            {
                Logger.Log(this, Level.Info, "Creating pacified computer.");

                pacifiedComputerRow = computerTable.NewRow();
                pacifiedComputerRow[mPkey] = Guid.NewGuid();
                pacifiedComputerRow["ComputerName"] = "Pacified computer";
                pacifiedComputerRow["ComputerIP"] = "0.0.0.0";
                computerTable.Rows.Add(pacifiedComputerRow);
            }

            return (Guid)pacifiedComputerRow[mPkey];
        }

        /// <summary>
        /// Points every row of the extension table at the given computer id and clears its IP
        /// address. The id is expected to come from GetPacifiedComputerId.
        /// </summary>
        private void AssignAllPortsToComputer(DataSet dataSet, Guid computerId)
        {
            Logger.Log(this, Level.Info, "Assigning all extensions to pacified computer");

            dataSet.ForEachRowInTable("tblConfig_Extension", mediaServerRow =>
            {
                mediaServerRow["FKComputer"] = computerId;
                mediaServerRow["IPAddress"] = string.Empty;
            });
        }
    }
}
