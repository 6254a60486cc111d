using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// The shared steps the transformers and the restorer call on the backup data set: the
    /// built-in variables, prompts, holidays, time slots and charge bands they add, the licence
    /// and phone-number data they read, and the temp folders of a backup or restore. Each step
    /// writes only the columns that the data set's schema holds, since one step serves the
    /// schemas of several versions.
    /// </summary>
    internal static class TransformUtil
    {
        private const string cVariablesTable = "tblConfig_VWM_Variables";
        private const string cPromptsTable = "tblConfig_VWM_Prompts";
        private const string cPromptMembersTable = "tblConfig_VWM_PromptMembers";
        private const string cHolidayTable = "tblCCS_Holiday";
        private const string cTimeSlotTable = "tblCCS_Recurrence";
        private const string cChargeBandTable = "tblConfig_CA_ChargeBand";
        private const string cNodeTable = "tblEnterpriseConfig_Node";
        private const string cAgentTable = "tblConfig_Agent";
        private const string cReportBaseTable = "tblReport_Base";
        private const string cReportStandardTable = "tblReport_Standard";
        private const string cSubmitRdlTable = "tblReport_SubmitRDLReport";
        private const string cRdlReportsTable = "tblRDL_Reports";
        private const string cMusicOnHoldTable = "tblConfig_MusicOnHold";
        private const string cEnterpriseTable = "tblEnterpriseConfig_Enterprise";
        private const string cPhoneNumbersFile = @"Templates\DSPhoneNumbers.en.zip";
        private const string cSystem = "System";
        private static readonly NodeTypes[] mMultimediaNodeTypes = { NodeTypes.MCCEmail, NodeTypes.MCCWebChat, NodeTypes.MCCOpenMedia, NodeTypes.MCCSms };
        private static DSPhoneNumbers mPhoneNumbers;

        /// <summary>
        /// The licence the enterprise runs under, or null when the licence server gives none.
        /// </summary>
        public static LicenseInformation LicenseInformation
        {
            get
            {
                try
                {
                    return GetLicenseInformation();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "Could not read the license information: {0}", ex.Message);
                    return null;
                }
            }
        }

        public static LicenseInformation GetLicenseInformation()
        {
            return LicenseTracker.Get().GetLicenseInformation();
        }

        /// <summary>
        /// The country, area and exchange data that ships with the install, read once and kept
        /// until <see cref="ClearPhoneNumberCache"/>.
        /// </summary>
        public static DSPhoneNumbers GetPhoneNumbers()
        {
            if (mPhoneNumbers == null)
            {
                mPhoneNumbers = File.ReadAllBytes(Path.Combine(Common.InstallDir, cPhoneNumbersFile)).FromCompressedBytes<DSPhoneNumbers>();
            }
            return mPhoneNumbers;
        }

        public static void ClearPhoneNumberCache()
        {
            mPhoneNumbers = null;
        }

        public static bool IsNull(object aValue)
        {
            return aValue == null || aValue == DBNull.Value;
        }

        public static void SetUpDirectory(string aDirectory)
        {
            if (Directory.Exists(aDirectory))
            {
                TearDownDirectory(aDirectory, true);
            }
            Directory.CreateDirectory(aDirectory);
        }

        public static void TearDownDirectory(string aDirectory, bool aRecursive)
        {
            if (Directory.Exists(aDirectory))
            {
                Directory.Delete(aDirectory, aRecursive);
            }
        }

        /// <summary>
        /// The first IPv4 address that the machine's name resolves to, or null.
        /// </summary>
        public static string GetIPAddress(string aMachineName)
        {
            try
            {
                return Dns.GetHostAddresses(aMachineName).FirstOrDefault(aAddress => aAddress.AddressFamily == AddressFamily.InterNetwork)?.ToString();
            }
            catch (SocketException ex)
            {
                Logger.Log(Level.Warning, "Could not resolve {0}: {1}", aMachineName, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The IPv4 address of the working network adapter that routes by default (one with a
        /// gateway), or null when there is none.
        /// </summary>
        public static string GetLocalIpAddressByNicMetric()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(aNic => aNic.OperationalStatus == OperationalStatus.Up && aNic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(aNic => aNic.GetIPProperties())
                .Where(aProperties => aProperties.GatewayAddresses.Any(aGateway => aGateway.Address.AddressFamily == AddressFamily.InterNetwork))
                .SelectMany(aProperties => aProperties.UnicastAddresses)
                .Where(aAddress => aAddress.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(aAddress => aAddress.Address.ToString())
                .FirstOrDefault();
        }

        /// <summary>
        /// Takes the tables of the multimedia (MCC) schema out of a configuration backup: the MCC
        /// data is backed up and restored on its own (mode mccbackup).
        /// </summary>
        public static void RemoveMCCDataTablesFromBackup(DataSet aBackup)
        {
            var lSchemaLocation = SettingsManager.Instance.GetSettings().ESConfigurationSettings.MccSchemaXSDLocation;
            if (aBackup == null || string.IsNullOrEmpty(lSchemaLocation) || !File.Exists(lSchemaLocation))
            {
                return;
            }
            var lMccSchema = new DataSet();
            lMccSchema.ReadXmlSchema(lSchemaLocation);
            foreach (DataTable lMccTable in lMccSchema.Tables)
            {
                RemoveTable(aBackup, lMccTable.TableName);
            }
        }

        private static void RemoveTable(DataSet aDataSet, string aTableName)
        {
            var lTable = aDataSet.Tables[aTableName];
            if (lTable == null)
            {
                return;
            }
            foreach (var lRelation in lTable.ChildRelations.Cast<DataRelation>().Concat(lTable.ParentRelations.Cast<DataRelation>()).ToList())
            {
                lRelation.ChildTable.Constraints.Remove(lRelation.ChildKeyConstraint);
                aDataSet.Relations.Remove(lRelation);
            }
            foreach (var lOtherTable in aDataSet.Tables.Cast<DataTable>())
            {
                foreach (var lConstraint in lOtherTable.Constraints.OfType<ForeignKeyConstraint>().Where(aKey => aKey.RelatedTable == lTable).ToList())
                {
                    lOtherTable.Constraints.Remove(lConstraint);
                }
            }
            aDataSet.Tables.Remove(lTable);
            Logger.Log(Level.Info, "Removed table {0} from the backup", aTableName);
        }

        #region Variables

        public static void CreateSystemVariable(DataSet aDataSet, string aName, VariableType aVariableType, string aDescription, bool aIsReadOnly)
        {
            CreateVariable(aDataSet, aName, aVariableType, CategoryType.System, aDescription, cSystem, aIsReadOnly, DateFormatType.None, TimeFormatType.None);
        }

        public static void CreateSystemVariable(DataSet aDataSet, string aName, VariableType aVariableType, string aDescription, DateFormatType aDateFormat, TimeFormatType aTimeFormat)
        {
            CreateVariable(aDataSet, aName, aVariableType, CategoryType.System, aDescription, cSystem, true, aDateFormat, aTimeFormat);
        }

        /// <summary>
        /// Adds a workflow variable under its name; a variable of that name already in the data
        /// set is kept as the backup holds it.
        /// </summary>
        public static void CreateVariable(DataSet aDataSet, string aName, VariableType aVariableType, CategoryType aCategoryType, string aDescription,
            string aCategory, bool aIsReadOnly = true, DateFormatType aDateFormat = DateFormatType.None, TimeFormatType aTimeFormat = TimeFormatType.None, bool aIsVisible = true, bool aIsSticky = false)
        {
            var lTable = aDataSet.Tables[cVariablesTable];
            if (lTable == null || lTable.AsEnumerable().Any(aRow => aRow.RowState != DataRowState.Deleted && aRow["Name"].ToString() == aName))
            {
                return;
            }
            var lRow = lTable.NewRow();
            Set(lRow, "Pkey", SystemVariableConstants.CallVariableMapping.TryGetValue(aName, out var lId) ? lId : Guid.NewGuid());
            Set(lRow, "Name", aName);
            Set(lRow, "Category", aCategory);
            Set(lRow, "Description", aDescription);
            Set(lRow, "CategoryType", (short)aCategoryType);
            Set(lRow, "VariableType", (short)aVariableType);
            Set(lRow, "IsReadOnly", aIsReadOnly);
            Set(lRow, "FormatDateType", (int)aDateFormat);
            Set(lRow, "FormatTimeType", (int)aTimeFormat);
            Set(lRow, "IsVisible", aIsVisible);
            Set(lRow, "IsSticky", aIsSticky);
            SetCreated(lRow);
            lTable.Rows.Add(lRow);
        }

        #endregion

        #region Prompts

        public static void CreateSystemPrompt(SystemPromptsDefinition aPrompt, DataSet aDataSet)
        {
            CreatePrompt(aPrompt, aDataSet, 0, PromptTypes.Prompt);
        }

        /// <summary>
        /// Adds the prompt (its name and description from the prompt resources) with one member
        /// of <paramref name="aMemberType"/> a language, playing the prompt's file. A prompt whose
        /// id the data set already holds is kept as it is.
        /// </summary>
        public static void CreatePrompt(SystemPromptsDefinition aPrompt, DataSet aDataSet, int aDelay, PromptTypes aMemberType)
        {
            var lTable = aDataSet.Tables[cPromptsTable];
            if (lTable == null || FindById(lTable, aPrompt.ID) != null)
            {
                return;
            }
            var lRow = lTable.NewRow();
            Set(lRow, "Pkey", aPrompt.ID);
            Set(lRow, "Name", PromptText(aPrompt.Name));
            Set(lRow, "Description", PromptText(aPrompt.Description));
            Set(lRow, "Category", aPrompt.Category);
            Set(lRow, "Delay", aDelay);
            Set(lRow, "IsSystem", aPrompt.IsSytem);
            SetCreated(lRow);
            lTable.Rows.Add(lRow);

            if (!string.IsNullOrEmpty(aPrompt.FileName))
            {
                AddPromptMember(aDataSet, aPrompt.ID, aPrompt.FileName, aMemberType, 0);
            }
        }

        /// <summary>
        /// Adds a member at <paramref name="aPriority"/> for each language the prompts are kept
        /// in, unless the prompt has that member there already.
        /// </summary>
        public static void AddPromptMember(DataSet aDataSet, Guid aPromptId, string aValueMember, PromptTypes aPromptType, int aPriority)
        {
            var lTable = aDataSet.Tables[cPromptMembersTable];
            if (lTable == null)
            {
                return;
            }
            foreach (var lLanguage in PromptLanguages(lTable))
            {
                if (PromptMembers(lTable, aPromptId).Any(aRow => aRow["ValueMember"].ToString() == aValueMember && Convert.ToInt32(aRow["LanguageType"]) == lLanguage))
                {
                    continue;
                }
                var lRow = lTable.NewRow();
                Set(lRow, "Pkey", Guid.NewGuid());
                Set(lRow, "FKPrompt", aPromptId);
                Set(lRow, "Name", aValueMember);
                Set(lRow, "ValueMember", aValueMember);
                Set(lRow, "LanguageType", lLanguage);
                Set(lRow, "PromptType", (int)aPromptType);
                Set(lRow, "Priority", aPriority);
                SetCreated(lRow);
                lTable.Rows.Add(lRow);
            }
        }

        public static void DeletePromptMember(Guid aPromptId, string aValueMember, DataSet aDataSet)
        {
            var lTable = aDataSet.Tables[cPromptMembersTable];
            if (lTable != null)
            {
                PromptMembers(lTable, aPromptId).Where(aRow => aRow["ValueMember"].ToString() == aValueMember).ToList().ForEach(aRow => aRow.Delete());
            }
        }

        public static void DeleteSystemPrompt(Guid aPromptId, DataSet aDataSet)
        {
            var lMembers = aDataSet.Tables[cPromptMembersTable];
            if (lMembers != null)
            {
                PromptMembers(lMembers, aPromptId).ToList().ForEach(aRow => aRow.Delete());
            }
            var lTable = aDataSet.Tables[cPromptsTable];
            FindById(lTable, aPromptId)?.Delete();
        }

        private static IEnumerable<DataRow> PromptMembers(DataTable aTable, Guid aPromptId)
        {
            return aTable.AsEnumerable().Where(aRow => aRow.RowState != DataRowState.Deleted && aRow["FKPrompt"] is Guid lPrompt && lPrompt == aPromptId);
        }

        /// <summary>
        /// The languages the backup's prompt members are recorded in, or US English when it has
        /// none.
        /// </summary>
        private static IList<int> PromptLanguages(DataTable aMembers)
        {
            var lLanguages = aMembers.AsEnumerable().Where(aRow => aRow.RowState != DataRowState.Deleted && !IsNull(aRow["LanguageType"]))
                .Select(aRow => Convert.ToInt32(aRow["LanguageType"])).Distinct().ToList();
            return lLanguages.Count > 0 ? lLanguages : new List<int> { (int)Languages.English_UnitedStates };
        }

        private static string PromptText(string aKey)
        {
            return aKey == null ? null : jaltaRen.Framework.ContactCenterManagement.Properties.Resources.ResourceManager.GetString(aKey) ?? aKey;
        }

        #endregion

        #region Schedules and call accounting

        /// <summary>
        /// Adds a holiday; one of that id already in the data set is kept. -1 leaves a day,
        /// month, count or marker unset.
        /// </summary>
        public static void CreateHoliday(DataSet aDataSet, Guid? aSiteId, Guid aHolidayId, string aDisplayName, string aType, bool aEnabled,
            bool aIsEveryDate, int aDay, int aMonth, bool aIsEveryPattern, int aCount, int aMarker, int aMarkerMonth, bool aIsCalculated,
            int aCalculationType, int aDayOffset)
        {
            var lTable = aDataSet.Tables[cHolidayTable];
            if (lTable == null || lTable.AsEnumerable().Any(aRow => aRow.RowState != DataRowState.Deleted && aRow["HolidayID"] is Guid lId && lId == aHolidayId))
            {
                return;
            }
            var lRow = lTable.NewRow();
            Set(lRow, "HolidayID", aHolidayId);
            Set(lRow, "DisplayName", aDisplayName);
            Set(lRow, "Type", aType);
            Set(lRow, "Enabled", aEnabled);
            Set(lRow, "IsEveryDate", aIsEveryDate);
            Set(lRow, "Day", Unset(aDay));
            Set(lRow, "Month", Unset(aMonth));
            Set(lRow, "IsEveryPattern", aIsEveryPattern);
            Set(lRow, "Count", Unset(aCount));
            Set(lRow, "Marker", Unset(aMarker));
            Set(lRow, "MarkerMonth", Unset(aMarkerMonth));
            Set(lRow, "IsCalculated", aIsCalculated);
            Set(lRow, "CalculationType", aCalculationType);
            Set(lRow, "FKSIte", (object)aSiteId ?? DBNull.Value);
            Set(lRow, "DayOffset", aDayOffset);
            SetCreated(lRow);
            lTable.Rows.Add(lRow);
        }

        /// <summary>
        /// The id of the weekly time slot with these days, start and length; it is added when the
        /// data set has none.
        /// </summary>
        public static Guid FindCreateTimeSlot(DataSet aDataSet, string aName, TimeSpan aStartTime, TimeSpan aEndTime, bool aUseAsDefault,
            bool aSunday, bool aMonday, bool aTuesday, bool aWednesday, bool aThursday, bool aFriday, bool aSaturday)
        {
            var lDays = (byte)new[] { aSunday, aMonday, aTuesday, aWednesday, aThursday, aFriday, aSaturday }
                .Select((aDay, aIndex) => aDay ? 1 << aIndex : 0).Sum();
            var lDuration = (aEndTime - aStartTime).Ticks;
            var lTable = aDataSet.Tables[cTimeSlotTable];
            var lExisting = lTable.AsEnumerable().FirstOrDefault(aRow => aRow.RowState != DataRowState.Deleted &&
                aRow.GetFieldOrDefault<byte>("DaysOfWeek") == lDays &&
                aRow.GetFieldOrDefault<long>("StartTime") == aStartTime.Ticks &&
                aRow.GetFieldOrDefault<long>("Duration") == lDuration);
            if (lExisting != null)
            {
                return (Guid)lExisting["RecurrenceID"];
            }
            var lId = Guid.NewGuid();
            var lRow = lTable.NewRow();
            Set(lRow, "RecurrenceID", lId);
            Set(lRow, "Name", aName);
            Set(lRow, "StartDate", DateTime.Today);
            Set(lRow, "StartTime", aStartTime.Ticks);
            Set(lRow, "Duration", lDuration);
            Set(lRow, "RecurrenceChoice", (int)jaltaRen.Framework.ContactCenterManagement.RecurrenceServices.RecurrenceChoice.Weekly);
            Set(lRow, "WeeklyEveryNthWeek", 1);
            Set(lRow, "DaysOfWeek", lDays);
            Set(lRow, "EndChoice", (int)jaltaRen.CCS.Common.EndChoice.None);
            Set(lRow, "UseAsDefault", aUseAsDefault);
            SetCreated(lRow);
            lTable.Rows.Add(lRow);
            return lId;
        }

        /// <summary>
        /// Charges the rate <paramref name="aCostPerMinute"/> a minute, from the first minute,
        /// in the time slot.
        /// </summary>
        public static void CreateChargeBandWith(DataSet aDataSet, Guid aRateId, Guid aTimeSlotId, decimal aCostPerMinute)
        {
            var lTable = aDataSet.Tables[cChargeBandTable];
            var lRow = lTable.NewRow();
            Set(lRow, "Pkey", Guid.NewGuid());
            Set(lRow, "FKRate", aRateId);
            Set(lRow, "FKTimeSlot", aTimeSlotId);
            Set(lRow, "FirstCost", aCostPerMinute);
            Set(lRow, "FirstCostIntervalSeconds", 60);
            Set(lRow, "SubsequentCost", aCostPerMinute);
            Set(lRow, "SubsequentCostIntervalSeconds", 60);
            SetCreated(lRow);
            lTable.Rows.Add(lRow);
        }

        #endregion

        #region Devices and licensing

        /// <summary>
        /// The device's name, reporting number and the name of its media server.
        /// </summary>
        public static void ExtractDevicePropertyInfo(DataSet aDataSet, string aTableName, string aPkey, out string aName, out string aReporting, out string aMediaServerName)
        {
            aName = aReporting = aMediaServerName = string.Empty;
            var lDevice = FindById(aDataSet.Tables[aTableName], new Guid(aPkey));
            if (lDevice == null)
            {
                return;
            }
            var lColumns = lDevice.Table.Columns;
            aName = lColumns.Contains("Name") ? lDevice["Name"].ToString()
                : lColumns.Contains("FirstName") ? $"{lDevice["FirstName"]} {lDevice["LastName"]}".Trim() : string.Empty;
            aReporting = lColumns.Contains("Reporting") ? lDevice["Reporting"].ToString() : string.Empty;
            if (lColumns.Contains("FKNode") && lDevice["FKNode"] is Guid lNodeId)
            {
                aMediaServerName = FindById(aDataSet.Tables[cNodeTable], lNodeId)?["Name"].ToString() ?? string.Empty;
            }
        }

        public static IEnumerable<DataRow> GetAssociatedAgents(DataSet aDataSet, Guid aEmployeeId)
        {
            var lAgents = aDataSet.Tables[cAgentTable];
            return lAgents == null ? Enumerable.Empty<DataRow>()
                : lAgents.AsEnumerable().Where(aRow => aRow.RowState != DataRowState.Deleted && aRow["FKEmployee"] is Guid lEmployee && lEmployee == aEmployeeId).ToList();
        }

        /// <summary>
        /// Whether one of the agents sits on a multimedia (e-mail, chat, open media or SMS) media
        /// server.
        /// </summary>
        public static bool HasMultiMediaComponents(DataSet aDataSet, IEnumerable<DataRow> aAgents)
        {
            return aAgents.Any(aAgent => aAgent.Table.Columns.Contains("FKNode") && aAgent["FKNode"] is Guid lNodeId &&
                FindById(aDataSet.Tables[cNodeTable], lNodeId) is DataRow lNode && !IsNull(lNode["FKNodeType"]) &&
                mMultimediaNodeTypes.Contains((NodeTypes)Convert.ToInt32(lNode["FKNodeType"])));
        }

        /// <summary>
        /// Carries the licence columns of each backup row (those whose name holds "License") over
        /// to the same row of the transformed data where the new schema left them unset.
        /// </summary>
        public static void UpgradeLicensing(DataSet aRawData, DataSet aTransformedData)
        {
            foreach (DataTable lRawTable in aRawData.Tables)
            {
                var lTable = aTransformedData.Tables[lRawTable.TableName];
                if (lTable == null || !lRawTable.Columns.Contains("Pkey") || !lTable.Columns.Contains("Pkey"))
                {
                    continue;
                }
                var lColumns = lRawTable.Columns.Cast<DataColumn>().Select(aColumn => aColumn.ColumnName)
                    .Where(aName => aName.IndexOf("License", StringComparison.OrdinalIgnoreCase) >= 0 && lTable.Columns.Contains(aName)).ToList();
                if (lColumns.Count == 0)
                {
                    continue;
                }
                foreach (DataRow lRawRow in lRawTable.Rows)
                {
                    var lRow = IsNull(lRawRow["Pkey"]) ? null : FindById(lTable, lRawRow["Pkey"]);
                    lColumns.Where(aName => lRow != null && IsNull(lRow[aName]) && !IsNull(lRawRow[aName]))
                        .ToList().ForEach(aName => lRow[aName] = lRawRow[aName]);
                }
            }
        }

        #endregion

        #region Reports

        /// <summary>
        /// Drops the report rows whose base report (FKBaseReport) is not in the data set, so the
        /// report tables hold no orphan when the constraints are enforced.
        /// </summary>
        public static void FixReportTable(DataSet aDataSet)
        {
            var lBase = aDataSet.Tables[cReportBaseTable];
            if (lBase == null)
            {
                return;
            }
            var lBaseIds = new HashSet<string>(lBase.AsEnumerable().Where(aRow => aRow.RowState != DataRowState.Deleted).Select(aRow => aRow["Pkey"].ToString()));
            foreach (var lTable in aDataSet.Tables.Cast<DataTable>().Where(aTable => aTable.TableName.StartsWith("tblReport_") && aTable.Columns.Contains("FKBaseReport")))
            {
                foreach (var lRow in lTable.AsEnumerable().Where(aRow => aRow.RowState != DataRowState.Deleted && !lBaseIds.Contains(aRow["FKBaseReport"].ToString())).ToList())
                {
                    Logger.Log(Level.Info, "Removing {0} row with no base report {1}", lTable.TableName, lRow["FKBaseReport"]);
                    lRow.Delete();
                }
            }
        }

        /// <summary>
        /// Removes the reports made for single customers (the tblReport_Custom_ tables) with
        /// their base reports.
        /// </summary>
        public static void RemoveCustomerReports(DataSet aDataSet)
        {
            var lBase = aDataSet.Tables[cReportBaseTable];
            foreach (var lTable in aDataSet.Tables.Cast<DataTable>().Where(aTable => aTable.TableName.StartsWith("tblReport_Custom_")))
            {
                foreach (var lRow in lTable.AsEnumerable().Where(aRow => aRow.RowState != DataRowState.Deleted).ToList())
                {
                    if (lBase != null && lTable.Columns.Contains("FKBaseReport") && !IsNull(lRow["FKBaseReport"]))
                    {
                        FindById(lBase, lRow["FKBaseReport"])?.Delete();
                    }
                    lRow.Delete();
                }
            }
        }

        /// <summary>
        /// Turns the standard reports of the given report ids into submissions of the RDL report
        /// that stands for them (tblRDL_Reports.SecurityReportID), keeping their device. A report
        /// whose RDL the data set does not hold stays a standard report.
        /// </summary>
        public static void ConvertStandardReportToRDL(DataSet aDataSet, List<int> aReportIds)
        {
            var lBase = aDataSet.Tables[cReportBaseTable];
            var lStandard = aDataSet.Tables[cReportStandardTable];
            var lSubmit = aDataSet.Tables[cSubmitRdlTable];
            var lRdl = aDataSet.Tables[cRdlReportsTable];
            if (lBase == null || lStandard == null || lSubmit == null)
            {
                return;
            }
            foreach (var lBaseRow in lBase.AsEnumerable().Where(aRow => aRow.RowState != DataRowState.Deleted && !IsNull(aRow["FKReport"]) && aReportIds.Contains(Convert.ToInt32(aRow["FKReport"]))).ToList())
            {
                var lRdlRow = lRdl?.AsEnumerable().FirstOrDefault(aRow => aRow.RowState != DataRowState.Deleted && !IsNull(aRow["SecurityReportID"]) && Convert.ToInt32(aRow["SecurityReportID"]) == Convert.ToInt32(lBaseRow["FKReport"]));
                var lStandardRow = lStandard.AsEnumerable().FirstOrDefault(aRow => aRow.RowState != DataRowState.Deleted && aRow["FKBaseReport"].ToString() == lBaseRow["Pkey"].ToString());
                if (lRdlRow == null || lStandardRow == null)
                {
                    Logger.Log(Level.Warning, "Standard report {0} (report {1}) has no RDL report to convert to", lBaseRow["Pkey"], lBaseRow["FKReport"]);
                    continue;
                }
                var lSubmitRow = lSubmit.NewRow();
                Set(lSubmitRow, "FKBaseReport", lBaseRow["Pkey"]);
                Set(lSubmitRow, "FKRDLReport", lRdlRow["Pkey"]);
                Set(lSubmitRow, "DeviceID", lStandardRow["FKDevice"]);
                foreach (var lColumn in new[] { "StartDate", "EndDate" }.Where(aColumn => lStandard.Columns.Contains(aColumn)))
                {
                    Set(lSubmitRow, lColumn, lStandardRow[lColumn]);
                }
                lSubmit.Rows.Add(lSubmitRow);
                Set(lBaseRow, "FKRDLReport", lRdlRow["Pkey"]);
                lStandardRow.Delete();
            }
        }

        /// <summary>
        /// Makes sure the flexible reports' folder exists when the data set holds flexible
        /// reports, so their RDL files are restored into it.
        /// </summary>
        public static void CheckFlexLocation(DataSet aDataSet)
        {
            var lReports = aDataSet.Tables["tblFlexibleReports"];
            if (lReports != null && lReports.Rows.Count > 0 && !string.IsNullOrEmpty(Common.FlexibleReportsRDLDir) && !Directory.Exists(Common.FlexibleReportsRDLDir))
            {
                Logger.Log(Level.Info, "Creating the flexible reports folder {0}", Common.FlexibleReportsRDLDir);
                Directory.CreateDirectory(Common.FlexibleReportsRDLDir);
            }
        }

        #endregion

        #region Other tables

        /// <summary>
        /// Checks the members of one parent row (<paramref name="aForeignKey"/> =
        /// <paramref name="aParentKey"/>) in a hierarchy table: a member that points at a
        /// <paramref name="aParentTable"/> row (its other FK column) that is not in the data set
        /// is removed, and so is a second copy of a member.
        /// </summary>
        public static void VerifyAndRestoreHierarchy(DataSet aDataSet, string aHierarchyTable, string aParentTable, string aForeignKey, string aParentKey)
        {
            var lTable = aDataSet.Tables[aHierarchyTable];
            var lParents = aDataSet.Tables[aParentTable];
            if (lTable == null || lParents == null)
            {
                return;
            }
            var lChildKey = lTable.Columns.Cast<DataColumn>().Select(aColumn => aColumn.ColumnName)
                .FirstOrDefault(aName => aName.StartsWith("FK") && aName != aForeignKey && !aName.EndsWith("ClientId"));
            if (lChildKey == null)
            {
                return;
            }
            var lSeen = new HashSet<string>();
            foreach (var lRow in lTable.AsEnumerable().Where(aRow => aRow.RowState != DataRowState.Deleted && aRow[aForeignKey].ToString().Equals(aParentKey, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                var lChild = lRow[lChildKey].ToString();
                if (IsNull(lRow[lChildKey]) || FindById(lParents, lRow[lChildKey]) == null || !lSeen.Add(lChild))
                {
                    Logger.Log(Level.Info, "Removing {0} row {1} -> {2}: no such {3} or a repeat", aHierarchyTable, aParentKey, lChild, aParentTable);
                    lRow.Delete();
                }
            }
        }

        /// <summary>
        /// Copies the music-on-hold rows of the backup that the transformed data lacks.
        /// </summary>
        public static void CopyOrandaMusicOnHoldTableData(DataSet aRawData, DataSet aTransformedData)
        {
            var lRaw = aRawData.Tables[cMusicOnHoldTable];
            var lTable = aTransformedData.Tables[cMusicOnHoldTable];
            if (lRaw == null || lTable == null)
            {
                return;
            }
            foreach (DataRow lRawRow in lRaw.Rows)
            {
                if (FindById(lTable, lRawRow["Pkey"]) == null)
                {
                    var lRow = lTable.NewRow();
                    lRaw.Columns.Cast<DataColumn>().Where(aColumn => lTable.Columns.Contains(aColumn.ColumnName))
                        .ToList().ForEach(aColumn => lRow[aColumn.ColumnName] = lRawRow[aColumn]);
                    lTable.Rows.Add(lRow);
                }
            }
        }

        /// <summary>
        /// Turns the media-sync write back on for each enterprise.
        /// </summary>
        public static void SetWriteBackOnByDefault(DataSet aDataSet)
        {
            var lTable = aDataSet.Tables[cEnterpriseTable];
            if (lTable != null && lTable.Columns.Contains("MisyncIsWriteBackEnabled"))
            {
                foreach (DataRow lRow in lTable.Rows)
                {
                    lRow["MisyncIsWriteBackEnabled"] = true;
                }
            }
        }

        #endregion

        private static DataRow FindById(DataTable aTable, object aId)
        {
            var lKey = aTable?.Columns.Cast<DataColumn>().FirstOrDefault(aColumn => aColumn.ColumnName.Equals("Pkey", StringComparison.OrdinalIgnoreCase));
            return lKey == null ? null
                : aTable.AsEnumerable().FirstOrDefault(aRow => aRow.RowState != DataRowState.Deleted && aRow[lKey].ToString().Equals(aId.ToString(), StringComparison.OrdinalIgnoreCase));
        }

        private static object Unset(int aValue)
        {
            return aValue < 0 ? (object)DBNull.Value : aValue;
        }

        private static void Set(DataRow aRow, string aColumn, object aValue)
        {
            if (aRow.Table.Columns.Contains(aColumn))
            {
                aRow[aColumn] = aValue ?? DBNull.Value;
            }
        }

        private static void SetCreated(DataRow aRow)
        {
            Set(aRow, "CreatedOn", DateTime.UtcNow);
            Set(aRow, "CreatedBy", cSystem);
            Set(aRow, "ModifiedOn", DateTime.UtcNow);
            Set(aRow, "ModifiedBy", cSystem);
        }
    }
}
