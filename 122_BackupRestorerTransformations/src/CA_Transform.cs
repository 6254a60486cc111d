/*
 * Converts call-costing configuration from a restored backup into the restore dataset's carrier
 * plan, call type, rate, digit pattern and DNIS rate tables, then empties the old tables there. A
 * caller sets Backup and RestoreDB and then calls Transform. Transform finds the carrier plans
 * referenced by node and trunk group columns, records warnings, and seeds fixed call types and a
 * zero rate. For each referenced plan it then builds root patterns, rate-bearing digit patterns,
 * toll fraud patterns and DNIS rates. The helpers getCallType, getRate and getPattern find a row
 * by name or pattern and create it when absent, so repeated calls share one row. Phone numbers are
 * rebuilt as city exchange rows through SQL lookups on the live database, and warnings collect in
 * a list that callers read after Transform returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using Registry = Microsoft.Win32.Registry;
using CostAllocationCallTypes = jaltaRen.Lookup.CostAllocationCallTypes;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Backup and RestoreDB must both be set before Transform runs. Many helpers dereference these
    /// datasets directly, and state built by one step, such as pattern rows and seeded call types,
    /// is read by later steps.
    /// </summary>
    public class CA_Transform : IDataTransformer
    {
        /// <summary>
        /// Call type name given to every pattern that either toll fraud step produces. getCallType
        /// creates a row with this name on first use, and later calls reuse that row.
        /// </summary>
        private const string C_TOLLFRAUD_CALLTYPE = "Toll Fraud";

        // Old tables where CA stuff was applied.
        private const string c_OLD_CP_TABLE = "tblConfig_CallCosting_CarrierPlan";
        /// <summary>
        /// Join table linking CarrierPlanID to CustomRateTableID. GenerateDigitPatterns walks it to
        /// find each plan's old rates.
        /// </summary>
        private const string c_OLD_RATES_INUSE_TABLE = "tblConfig_CallCosting_CarrierPlan_CustomRateTable_Members";
        /// <summary>
        /// Old rate rows, keyed by CustomRateTableID, each carrying a numeric CallTypeID, a
        /// CustomRateName and the cost fields that getRate(DataRow) copies.
        /// </summary>
        private const string c_OLD_RATE_TABLE = "tblConfig_CallCosting_CustomRateTable";
        private const string c_OLD_BILLING_OPTIONS_TABLE = "tblConfig_CallCosting_BillingPeriodOption";
        /// <summary>
        /// Source rows for MigratePhoneNumbers, read through the optional OutboundPrefix and
        /// DigitsDialed columns and the Description column.
        /// </summary>
        private const string c_OLD_PHONE_NUMBER_TABLE = "tblConfig_CallCosting_NameMatchForDigitsDialed";
        private const string c_OLD_PHONE_NUMBER_GROUP_TABLE = "tblConfig_CallCosting_PhoneNumberGroup";
        private const string c_OLD_PHONE_NUMBER_GROUP_MEMBERS_TABLE = "tblConfig_CallCosting_PhoneNumberGroupMembers";
        private const string c_OLD_LOCALNPA = "tblConfig_CallCosting_LocalNPA";
        private const string c_OLD_SUBSCRIBER = "tblConfig_CallCosting_SubscriberPlan";
        private const string c_OLD_SUBSCRIBER_BILLING = "tblConfig_CallCosting_SubscriberPlan_BillingOptions_Members";
        private const string c_OLD_SUBSCRIBER_RATES = "tblConfig_CallCosting_SubscriberPlan_CustomRateTable_Members";
        private const string c_OLD_TOLLFRAUD_EXCLUSIONS = "tblConfig_CallCosting_TollChargeFraudExclusionPattern";
        /// <summary>
        /// Each TollChargeNPA value becomes the NPA followed by seven X characters, added under
        /// every pattern row whose value is "1".
        /// </summary>
        private const string c_OLD_TOLL_NPA = "tblConfig_CallCosting_TollChargeNPA";
        /// <summary>
        /// Each Number value becomes a toll fraud pattern placed directly under a plan's outbound
        /// root.
        /// </summary>
        private const string c_OLD_TOLL_ADV_MATCHING = "tblConfig_CallCosting_TollFraudAdvancedMatching";
        private const string c_OLD_TOLL_COUNTRY_EXCLUSIONS = "tblConfig_CallCosting_TollFraudCountryCodeExclusion";

        // New tables where CA stuff is transform too.
        private const string c_NEW_CP_TABLE = "tblConfig_CA_CarrierPlan";
        private const string c_NEW_TYPE_TABLE = "tblConfig_CA_CallType";
        /// <summary>
        /// Digit pattern tree. Each row has Pattern, FKParent (DBNull for a root), FKRate,
        /// FKCallType and an IsTollFraud flag of 0 or 1.
        /// </summary>
        private const string c_NEW_DP_TABLE = "tblConfig_CA_DigitPatterns";
        private const string c_NEW_RATE_TABLE = "tblConfig_CA_Rate";
        /// <summary>
        /// DNIS rate rows. MergeDnisRates keeps at most one row per FKCarrier and FKDnis pair.
        /// </summary>
        private const string c_NEW_DNISRATE_TABLE = "tblConfig_CA_carrierplandnisrates";
        
        // Tables that we modify to be CA compatible.
        private const string c_NODETABLE = "tblEnterpriseConfig_Node";
        /// <summary>
        /// Only the backup copy is read, through its inbound and outbound carrier plan columns, to
        /// find active plans.
        /// </summary>
        private const string c_TGRPTABLE = "tblConfig_TrunkGroup";
        /// <summary>
        /// Read from the backup. Rows with a CallCostingTollChargeRate drive both MergeDnisRates
        /// and a warning in DetectWarnings.
        /// </summary>
        private const string c_DNISTABLE = "tblConfig_Dnis";
        
        // Calltype defaults that will always need to exist.
        private const string c_CALLTYPE_DEFAULTIN = "Local inbound";
        /// <summary>
        /// The inbound, outbound and internal names each label one of the three root patterns that
        /// every new carrier plan receives.
        /// </summary>
        private const string c_CALLTYPE_DEFAULTOUT = "Local outbound";
        private const string c_CALLTYPE_DEFAULTINTERNAL = "Internal";
        /// <summary>
        /// Rate name attached to every root pattern and to the advanced toll fraud patterns.
        /// Transform seeds it with a fixed key when at least one plan is active.
        /// </summary>
        private const string c_ZERO_RATE = "ZERO Cost Rate";
        /// <summary>
        /// Used both as a seeded call type name and as the fallback rate name in MergeDnisRates
        /// when an old DNIS rate id has no matching rate row.
        /// </summary>
        private const string c_DNIS_TYPE_NAME_TOLL = "Toll free inbound";
        
        // Columns in node, trunk group that we have to check after migratation.
        private const string c_NODECOLUMN_CP = "CallCosting_DefaultCarrierPlanID";
        /// <summary>
        /// The trunk group's inbound and outbound plan columns are scanned together with the node
        /// column when collecting active plans.
        /// </summary>
        private const string c_TGRPCOLUMN_CPIN = "CallCosting_InboundCarrierPlan";
        private const string c_TGRPCOLUMN_CPOUT = "CallCosting_OutboundCarrierPlan";

        // Datasets that we compulsate with.
        private DataSet m_backup;
        /// <summary>
        /// The target dataset. It is changed in place and is also the dataset that Transform
        /// returns.
        /// </summary>
        private DataSet m_restored;
        /// <summary>
        /// Starts as an empty list so the first read of BackupTables fills it.
        /// </summary>
        private List<string> m_backupTables = new List<string>();
        /// <summary>
        /// Appended to by several steps and never cleared here, so a second Transform on the same
        /// instance repeats the earlier warnings.
        /// </summary>
        private readonly List<string> m_warnings = new List<string>();

        /// <summary>
        /// Gets any warnings that should be displayed to the user after the CAS Transform is complete.
        /// </summary>
        public string[] Warnings
        {
            get
            {
                // ToArray returns a new array, so callers cannot add to or remove from the
                // internal list.
                return m_warnings.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the backup dataset.
        /// </summary>
        public DataSet Backup
        {
            get
            {
                return m_backup;
            }
            set
            {
                m_backup = value;
            }
        }

        public Version RestoreVersion { get; set; }

        /// <summary>
        /// Gets or sets the restoration database.
        /// </summary>
        public DataSet RestoreDB
        {
            get
            {
                return m_restored;
            }
            set
            {
                m_restored = value;
            }
        }

        /// <summary>
        /// Gets the list of tables to be found int the backup file.
        /// </summary>
        public List<string> BackupTables
        {
            get
            {
                // A null or empty list triggers a reload, and LoadBackupTables clears before
                // adding, so the list never holds duplicates.
                if (m_backupTables == null || m_backupTables.Count <= 0)
                {
                    LoadBackupTables();
                }

                return m_backupTables;
            }
        }

        /// <summary>
        /// check Enterprise Node to verify CarrierPlan still exist.
        /// </summary>
        private void CheckEnterpriseNode()
        {
            // Separate flags ensure each warning is added at most once, however many node rows are
            // cleared.
            bool cleared = false, cleared_notable = false;

            if (m_restored.Tables.Contains(c_NODETABLE) &&
                m_restored.Tables[c_NODETABLE].Columns.Contains(c_NODECOLUMN_CP))
            {
                // Only nodes that actually name a default carrier plan are examined.
                DataRow[] target = m_restored.Tables[c_NODETABLE].Select(String.Format("{0} is not null", c_NODECOLUMN_CP));

                if (target.Length != 0)
                {
                    foreach (var row in target)
                    {
                        // The table check is repeated for each row. When the new carrier plan
                        // table is missing, every set node reference is nulled and the second
                        // warning is used.
                        if (m_restored.Tables.Contains(c_NEW_CP_TABLE))
                        {
                            // CreateNewCarrierPlan reuses the old plan id as Pkey. References to
                            // migrated plans therefore still match here, while references to any
                            // other id are set to DBNull.
                            if (m_restored.Tables[c_NEW_CP_TABLE].Select(String.Format("Pkey = '{0}'", row[c_NODECOLUMN_CP])).Length == 0)
                            {
                                row[c_NODECOLUMN_CP] = System.DBNull.Value;
                                cleared = true;
                            }
                        }
                        else
                        {
                            row[c_NODECOLUMN_CP] = System.DBNull.Value;
                            cleared_notable = true;
                        }
                    }
                }
            }

            if (cleared)
            {
                m_warnings.Add(BackupRestorer.Properties.Resources.CA_ClearCAFromNode);
            }

            if (cleared_notable)
            {
                m_warnings.Add(BackupRestorer.Properties.Resources.CA_ClearNodeCANoCATable);
            }
        }

        /// <summary>
        /// Loads the backup tables that need to be loaded from the backup file.
        /// </summary>
        private void LoadBackupTables()
        {
            // A null list is replaced and an existing one emptied, so calling this again does not
            // duplicate entries.
            if (m_backupTables == null)
            {
                m_backupTables = new List<string>();
            }
            else
            {
                m_backupTables.Clear();
            }

            // add these tables
            m_backupTables.Add(c_OLD_CP_TABLE);
            m_backupTables.Add(c_OLD_RATES_INUSE_TABLE);
            m_backupTables.Add(c_OLD_RATE_TABLE);
            m_backupTables.Add(c_OLD_LOCALNPA);
            m_backupTables.Add(c_OLD_SUBSCRIBER);
            m_backupTables.Add(c_OLD_SUBSCRIBER_BILLING);
            m_backupTables.Add(c_OLD_SUBSCRIBER_RATES);
            m_backupTables.Add(c_OLD_TOLLFRAUD_EXCLUSIONS);
            m_backupTables.Add(c_OLD_TOLL_NPA);
            m_backupTables.Add(c_OLD_TOLL_ADV_MATCHING);
            m_backupTables.Add(c_OLD_TOLL_COUNTRY_EXCLUSIONS);
            m_backupTables.Add(c_OLD_BILLING_OPTIONS_TABLE);
            m_backupTables.Add(c_OLD_PHONE_NUMBER_TABLE);
            m_backupTables.Add(c_OLD_PHONE_NUMBER_GROUP_TABLE);
            m_backupTables.Add(c_OLD_PHONE_NUMBER_GROUP_MEMBERS_TABLE);
            m_backupTables.Add("tblExchange_MessageAttributes"); // for import calendar dependency.

            // The count logged is 16: the fifteen old call-costing tables plus the exchange table.
            MessageManager.LogVerbose(string.Format("{0} backup tables have been loaded. These are the tables that we are factoring out.", m_backupTables.Count));
        }

        /// <summary>
        /// The references that use CA in the old version.
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> getCATables()
        {
            // Keyed by column name and mapped to table name, because the two trunk group columns
            // share one table and dictionary keys must be unique.
            return new Dictionary<string, string>
                {
                    { c_NODECOLUMN_CP, c_NODETABLE },
                    { c_TGRPCOLUMN_CPIN, c_TGRPTABLE},
                    { c_TGRPCOLUMN_CPOUT, c_TGRPTABLE }
                };
        }

        /// <summary>
        /// Select the CarrierPlans that are still active.
        /// </summary>
        private List<Guid> getActiveCarrierPlans()
        {
            List<Guid> ids = new List<Guid>();

            // switchboards have no ca
            if (m_backup == null)
            {
                // A null backup yields an empty list, so Transform seeds nothing and creates no
                // plans.
                return ids;
            }

            // no carrier plans
            if (m_backup.Tables.Contains(c_OLD_CP_TABLE) && m_backup.Tables[c_OLD_CP_TABLE].Rows.Count <= 0)
            {
                // Returns early only when the old plan table exists and is empty. If the table is
                // absent, the reference scan still runs.
                return ids;
            }

            // for each table that has links to CA
            foreach (var KeyValue in getCATables())
            {
                // and if the table and column exist
                if (m_backup.Tables.Contains(KeyValue.Value) && m_backup.Tables[KeyValue.Value].Columns.Contains(KeyValue.Key))
                {
                    // get where there is a carrier plan set.
                    var rows = m_backup.Tables[KeyValue.Value].Select(String.Format("{0} is not null", KeyValue.Key));

                    // Each referenced plan id is collected once. For example, a node and both
                    // trunk columns naming the same plan A produce the list [A].
                    foreach (var row in rows)
                    {
                        // and no duplicates
                        Guid current = new Guid(row[KeyValue.Key].ToString());
                        if (!ids.Contains(current))
                        {
                            ids.Add(current);
                        }
                    }
                }
            }

            // the system is not using CA if ids is empty.
            return ids;
        }

        /// <summary>
        /// Generate the digit Pattern for the carrier plan
        /// </summary>
        /// <param name="currentCP"></param>
        private void GenerateDigitPatterns(DataRow currentCP)
        {
            // Rejects a null plan row before any lookups run against it.
            if (currentCP == null)
            {
                throw new Exception("The currentCP parameter passed to GenerateDigitPatterns is null.  A digit pattern can not be created for a null carrier plan.");
            }

            // Only the membership table is checked. The old rate table is then indexed directly
            // for each membership row.
            if (m_backup.Tables.Contains(c_OLD_RATES_INUSE_TABLE))
            {
                // Matches on the plan's Pkey, which CreateNewCarrierPlan set to the old
                // CarrierPlanID.
                var rows = m_backup.Tables[c_OLD_RATES_INUSE_TABLE].Select(String.Format("CarrierPlanID = '{0}'", currentCP["Pkey"]));
                foreach (var row in rows)
                {
                    var rates = m_backup.Tables[c_OLD_RATE_TABLE].Select(String.Format("CustomRateTableID = '{0}'", row["CustomRateTableID"]));
                    foreach (var target in rates)
                    {
                        // The numeric CallTypeID drives two steps: its translated name selects or
                        // creates the call type, and getDigits chooses the digit patterns.
                        int calltype = Int32.Parse(target["CallTypeID"].ToString());

                        var old_type = getCallType(calltype, true);
                        // Rates are shared by name. Two old rates with the same CustomRateName
                        // collapse into one row, and the cost fields of the one processed last
                        // remain.
                        var new_rate = getRate(target);

                        // The type and rate keys are stamped onto every leaf pattern that
                        // getDigits yields for this call type, under the plan's outbound root.
                        getPattern(calltype, currentCP, new Guid((string)old_type["Pkey"].ToString()), new Guid((string)new_rate["Pkey"].ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new carrier plan if it does not already exist.
        /// </summary>
        /// <param name="current">The id of an old carrier plan.</param>
        private DataRow CreateNewCarrierPlan(Guid current)
        {
            // Stays null when the old plan is missing or a new plan with this key already exists.
            // Transform then skips all pattern and rate work for that id.
            DataRow cp = null;
            if (m_backup.Tables.Contains(c_OLD_CP_TABLE) && m_restored.Tables.Contains(c_NEW_CP_TABLE))
            {
                // The old table is keyed by CarrierPlanID, while the new one uses Pkey. The same
                // GUID value carries across.
                var oldCP = m_backup.Tables[c_OLD_CP_TABLE].Select(String.Format("CarrierPlanID = '{0}'", current));
                if (oldCP.Length != 0)
                {
                    // Prevents a second row for a plan that is already in the restore dataset.
                    var allCC = m_restored.Tables[c_NEW_CP_TABLE].Select(String.Format("Pkey = '{0}'", current));
                    if (allCC.Length == 0)
                    {
                        cp = m_restored.Tables[c_NEW_CP_TABLE].NewRow();
                        cp["Pkey"] = current;
                        cp["Name"] = oldCP[0]["Name"].ToString();
                        cp["MinDurationToCost"] = oldCP[0]["MinDurationToCost"];
                        // Each call creates a fresh root row, so every new plan gets three roots
                        // of its own: inbound, internal and outbound. Each root carries its
                        // default call type and the zero rate.
                        cp["FKInboundPatternRoot"] = CreateRootPattern(c_CALLTYPE_DEFAULTIN, c_ZERO_RATE);
                        cp["FKInternalPatternRoot"] = CreateRootPattern(c_CALLTYPE_DEFAULTINTERNAL, c_ZERO_RATE);
                        cp["FKOutboundPatternRoot"] = CreateRootPattern(c_CALLTYPE_DEFAULTOUT, c_ZERO_RATE);
                        // DateTime.Now is local time. Every created row in this transform stamps
                        // both CreatedOn and ModifiedOn this way.
                        cp["CreatedOn"] = DateTime.Now;
                        cp["ModifiedOn"] = DateTime.Now;

                        m_restored.Tables[c_NEW_CP_TABLE].Rows.Add(cp);
                        MessageManager.LogInformation(String.Format("A carrier plan has been created in the new data tables."));
                    }
                }
            }

            return cp;
        }

        /// <summary>
        /// Creates a Root pattern for any call type that has been missing according the the CAS 2.0 Release Notes.
        /// </summary>
        /// <param name="callType"></param>
        /// <param name="callRate"></param>
        /// <returns></returns>
        private Guid CreateRootPattern(string callType, string callRate)
        {
            // Fails early because every later step writes into the restore dataset.
            if (m_restored == null)
            {
                throw new Exception("The restore dataset member has not been initialized.  Can not restore to a null dataset.");
            }

            DataRow result = null;
            if (m_restored.Tables.Contains(c_NEW_DP_TABLE))
            {
                // The call type and the rate are each created if their names are not yet present,
                // so a root can always be linked to both.
                DataRow row = getCallType(callType, true);
                DataRow rate = getRate(callRate);
                // Guid.Empty as the parent makes FKParent DBNull, and an empty pattern string
                // marks the row as a root.
                result = CreatePattern(rate, row, Guid.Empty, String.Empty);
            }

            // DataRow column lookup falls back to a case-insensitive match, so "pkey" resolves to
            // the Pkey column.
            return new Guid(result["pkey"].ToString());
        }

        /// <summary>
        /// Creates the actual pattern row in the data table.
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="type"></param>
        /// <param name="parent"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        private DataRow CreatePattern(DataRow rate, DataRow type, Guid parent, string pattern)
        {
            DataRow row = null;
            if (m_restored.Tables.Contains(c_NEW_DP_TABLE))
            {
                row = m_restored.Tables[c_NEW_DP_TABLE].NewRow();
                row["FKRate"] = rate["Pkey"];
                row["FKCallType"] = type["Pkey"];
                row["Pattern"] = pattern;
                // Guid.Empty is the sentinel for no parent and is stored as DBNull rather than as
                // an all-zero key.
                if (parent.Equals(Guid.Empty))
                {
                    row["FKParent"] = System.DBNull.Value;
                }
                else
                {
                    row["FKParent"] = parent;
                }
                // Every call adds a new row with a new key. Unlike getPattern(string, Guid), this
                // method does no lookup by pattern value.
                row["Pkey"] = Guid.NewGuid();
                row["IsTollFraud"] = 0;
                row["CreatedOn"] = DateTime.Now;
                row["ModifiedOn"] = DateTime.Now;
                m_restored.Tables[c_NEW_DP_TABLE].Rows.Add(row);
            }

            return row;
        }

        /// <summary>
        /// Gets a pattern row based on value.
        /// </summary>
        /// <param name="lookup"></param>
        /// <returns></returns>
        private List<DataRow> getPattern(int lookup, DataRow cp, Guid type, Guid rate)
        {
            // Collects both the parent rows and the leaf rows touched, in the order they are
            // visited.
            List<DataRow> output = new List<DataRow>();

            // Each pair is (pattern, parent pattern), and an empty parent means attach to the
            // outbound root. For example, LocalInformation yields "XXX5551212" with parent "1":
            // the "1" row is found or created under the outbound root, and "XXX5551212" hangs
            // beneath it.
            foreach (var pair in getDigits(lookup))
            {
                var parent = pair.Value;
                var pattern = pair.Key;
                Guid parent_guid;

                DataRow parent_row;

                if (parent.Length > 0) // has parent
                {
                    // Parent rows receive no rate or call type here, only their place under the
                    // outbound root.
                    var p_row = getPattern(parent, new Guid(cp["FKOutboundPatternRoot"].ToString()));
                    parent_guid = new Guid(p_row["Pkey"].ToString());
                    output.Add(p_row);
                }
                else // just using root
                {
                    parent_guid = new Guid(cp["FKOutboundPatternRoot"].ToString());
                }

                // The leaf's type and rate are overwritten on every call. Because "1" is used by
                // both InStateOutward and TollFree and lookups go by pattern value, the rate
                // processed last sets that shared row.
                parent_row = getPattern(pattern, parent_guid);
                parent_row["FKCallType"] = type;
                parent_row["FKRate"] = rate;

                output.Add(parent_row);
            }

            return output;
        }

        /// <summary>
        /// Gets a pattern by value.
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        private DataRow getPattern(string pattern, Guid FKParent)
        {
            DataRow row = null;
            if (m_restored.Tables.Contains(c_NEW_DP_TABLE))
            {
                // Matches on the pattern value alone, across all carrier plans and parents, so
                // each pattern string keeps a single row in the table.
                var target = m_restored.Tables[c_NEW_DP_TABLE].Select(String.Format("Pattern = '{0}'", pattern));
                
                if (target.Length == 0)
                {
                    // A new row gets only a key, pattern, parent, flag and timestamps. Callers set
                    // FKRate and FKCallType afterwards.
                    row = m_restored.Tables[c_NEW_DP_TABLE].NewRow();
                    row["Pkey"] = Guid.NewGuid();
                    row["Pattern"] = pattern;
                    
                    if (FKParent.Equals(Guid.Empty))
                    {
                        row["FKParent"] = System.DBNull.Value;
                    }
                    else
                    {
                        row["FKParent"] = FKParent;
                    }
                    row["IsTollFraud"] = 0;
                    row["CreatedOn"] = DateTime.Now;
                    row["ModifiedOn"] = DateTime.Now;
                    m_restored.Tables[c_NEW_DP_TABLE].Rows.Add(row);
                }
                else
                {
                    // An existing row is moved under the given parent. With two active plans, the
                    // second plan's pass re-parents shared pattern rows under its own outbound
                    // root.
                    target[0]["FKParent"] = FKParent; // even if this exists we must use it to link item.
                    row = target[0];
                }
            }

            return row;
        }

        /// <summary>
        /// Gets the digit or digits lookups.
        /// </summary>
        /// <param name="lookup"></param>
        /// <returns></returns>
        private Dictionary<string, string> getDigits(int lookup)
        {
            // Call types not listed below leave the dictionary empty. Their rates are still
            // created or updated, but no pattern is added for them.
            Dictionary<string, string> digits = new Dictionary<string, string>();
            // CAS 2.0 Release Notes, Section 2.19.1, Page 32
            switch ((CostAllocationCallTypes)lookup)
            {
                case CostAllocationCallTypes.LocalInbound:
                case CostAllocationCallTypes.OtherInbound:
                    digits.Add("0", String.Empty); // (any other call beginning with 0)
                    break;
                case CostAllocationCallTypes.OperatorOutward: 
                    digits.Add("0XXXXXXXXXX", String.Empty);
                    break;
                case CostAllocationCallTypes.LocalInformation:
                    digits.Add("411", String.Empty); // directory assistance
                    digits.Add("5551212", String.Empty); // directory assistance
                    digits.Add("XXX5551212", "1"); // directory assistance
                    break;
                case CostAllocationCallTypes.InStateOutward:
                    // A warning is added for every in-state rate processed, not just once per
                    // transform.
                    m_warnings.Add(BackupRestorer.Properties.Resources.CA_InstateUnknown);
                    digits.Add("1", String.Empty);
                    break;
                case CostAllocationCallTypes.InternationalOperatorOutward:
                    digits.Add("00", String.Empty);
                    break;
                case CostAllocationCallTypes.TollFree:
                    digits.Add("1", String.Empty);
                    break;
                case CostAllocationCallTypes.LocalOutward:
                    // Seven and ten placeholder characters, both attached directly to the outbound
                    // root.
                    digits.Add("XXXXXXX", String.Empty);
                    digits.Add("XXXXXXXXXX", String.Empty);
                    break;
                case CostAllocationCallTypes.InternationalOutward: 
                    digits.Add("011", String.Empty);
                    break;
            }

            return digits;
        }

        /// <summary>
        /// Gets a rate row with specified parameters.
        /// </summary>
        /// <param name="oldRate"></param>
        /// <returns></returns>
        private DataRow getRate(DataRow oldRate)
        {
            // Found by name or created with zero costs, then overwritten with the old row's cost
            // values.
            DataRow found = getRate(oldRate["CustomRateName"].ToString());

            found["SurchargePerCall"] = oldRate["SurchargePerCall"];
            found["CostBoundarySeconds"] = oldRate["CostBoundarySeconds"];
            found["CostBoundaryPercentSurcharge"] = oldRate["CostBoundaryPercentSurcharge"];
            found["CostBoundaryCostSurcharge"] = oldRate["CostBoundaryCostSurcharge"];

            // RoundToCostInterval is copied only when both the new and the old rate tables have
            // that column.
            if (m_restored.Tables[c_NEW_RATE_TABLE].Columns.Contains("RoundToCostInterval") &&
                oldRate.Table.Columns.Contains("RoundToCostInterval"))
            {
                found["RoundToCostInterval"] = oldRate["RoundToCostInterval"];
            }

            // The increment, off-peak and peak-hour fields are copied when the new table has
            // CostWholeMinutes, and the old row is read for the same column names.
            if (m_restored.Tables[c_NEW_RATE_TABLE].Columns.Contains("CostWholeMinutes"))
            {
                found["CostWholeMinutes"] = oldRate["CostWholeMinutes"];
                found["FirstIncrementSeconds"] = oldRate["FirstIncrementSeconds"];
                found["FirstIncrementCost"] = oldRate["FirstIncrementCost"];
                found["SubsequentIncrementSeconds"] = oldRate["SubsequentIncrementSeconds"];
                found["SubsequentIncrementCost"] = oldRate["SubsequentIncrementCost"];
                found["OffPeakDiscount"] = oldRate["OffPeakDiscount"];
                found["PeakMonToFriStartHour"] = oldRate["PeakMonToFriStartHour"];
                found["PeakMonToFriEndHour"] = oldRate["PeakMonToFriEndHour"];
            }

            return found;
        }

        /// <summary>
        /// Gets a rate row with specified parameters.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private DataRow getRate(string value)
        {
            DataRow output = null;
            // Single quotes are doubled for the DataTable filter literal. For example, "Joe's"
            // becomes 'Joe''s'. The unescaped name is what gets stored on creation.
            string filterValue = value.Replace("'", "''");
            if (m_restored.Tables.Contains(c_NEW_RATE_TABLE))
            {
                var target = m_restored.Tables[c_NEW_RATE_TABLE].Select(String.Format("name = '{0}'", filterValue));
                // Reuses the first row with this name, compared case-insensitively by default.
                // Returns null only when the rate table is missing.
                output = target.Length != 0 ? target[0] : CreateRate(value);
            }

            return output;
        }

        private DataRow getCallType(int lookup, bool bCreate)
        {
            // Maps the numeric call type to its English (United States) name, so old rates are
            // linked to call types by that name.
            TranslatorBase translator = new jaltaRen.Lookup.Translation.CostAllocationCallTypes(Languages.English_UnitedStates);
            string calltypeName = translator.getSingleStringValueForKey(lookup);
            return getCallType(calltypeName, bCreate);
        }

        private DataRow getCallType(string calltypeName, bool bCreate)
        {
            DataRow output = null;
            // Quotes are escaped for the filter in the same way as in getRate(string).
            string filterName = calltypeName.Replace("'", "''");
            if (m_restored.Tables.Contains(c_NEW_TYPE_TABLE))
            {
                // With no * or % in the name, LIKE acts as a whole-name match, and DataTable
                // comparisons are case-insensitive by default.
                var row = m_restored.Tables[c_NEW_TYPE_TABLE].Select(String.Format("Name like '{0}'", filterName));
                if (row.Length != 0)
                {
                    output = row[0];
                }
                else if (bCreate)
                {
                    output = CreateCallType(calltypeName);
                }
            }

            return output;
        }

        private DataRow CreateCallType(string calltypeName)
        {
            return CreateCallType(calltypeName, Guid.NewGuid());
        }

        private DataRow CreateCallType(string calltypeName, Guid id)
        {
            // Adds a row without checking for an existing name or key. Returns null for an empty
            // name or a missing table.
            if (calltypeName.Length > 0 && m_restored.Tables.Contains(c_NEW_TYPE_TABLE))
            {
                var target = m_restored.Tables[c_NEW_TYPE_TABLE].NewRow();
                target["Pkey"] = id;
                target["Name"] = calltypeName;
                target["CreatedOn"] = DateTime.Now;
                target["ModifiedOn"] = DateTime.Now;
                m_restored.Tables[c_NEW_TYPE_TABLE].Rows.Add(target);
                return target;
            }

            return null;
        }

        private DataRow CreateRate(string rateName)
        {
            return CreateRate(rateName, Guid.NewGuid());
        }

        /// <summary>
        /// Creates a rate with every cost field at zero. Columns that appear only in newer schemas
        /// are filled when present.
        /// </summary>
        private DataRow CreateRate(string rateName, Guid id)
        {
            DataRow target = null;
            if (rateName.Length > 0 && m_restored.Tables.Contains(c_NEW_RATE_TABLE))
            {
                target = m_restored.Tables[c_NEW_RATE_TABLE].NewRow();
                target["Pkey"] = id;
                target["Name"] = rateName;
                target["CreatedOn"] = DateTime.Now;
                target["ModifiedOn"] = DateTime.Now;
                target["SurchargePerCall"] = 0;
                target["CostBoundarySeconds"] = 0;
                target["CostBoundaryPercentSurcharge"] = 0;
                target["CostBoundaryCostSurcharge"] = 0;

                if (m_restored.Tables[c_NEW_RATE_TABLE].Columns.Contains("RoundToCostInterval"))
                {
                    // Defaults to no rounding. getRate(DataRow) later overwrites this when the old
                    // row has the column.
                    target["RoundToCostInterval"] = false;
                }

                if (m_restored.Tables[c_NEW_RATE_TABLE].Columns.Contains("CostWholeMinutes"))
                {
                    target["CostWholeMinutes"] = 0;
                    target["FirstIncrementSeconds"] = 0;
                    target["FirstIncrementCost"] = 0;
                    target["SubsequentIncrementSeconds"] = 0;
                    target["SubsequentIncrementCost"] = 0;
                    target["OffPeakDiscount"] = 0;
                    target["PeakMonToFriStartHour"] = 0;
                    target["PeakMonToFriEndHour"] = 0;
                }

                m_restored.Tables[c_NEW_RATE_TABLE].Rows.Add(target);
            }

            return target;
        }

        // Section 2.20.9. Contact Center Manager 15.30
        // Section 2.20.9.1 Scenario 1
        // Section 2.20.9.2 Scenario 2
        private void MergePhoneNumbers()
        {
            // Numbers, groups and members are handled in this order, and each step checks its own
            // tables.
            MigratePhoneNumbers();
            MigratePhoneNumberGroups();
            MigratePhoneNumberGroupMembers();
        }

        private static bool IsNumeric(string inputString)
        {
            // True only for one or more ASCII digits, so an empty string or any sign or space
            // fails.
            return Regex.IsMatch(inputString, @"^[0-9]+$");
        }

        private void MigratePhoneNumbers()
        {
            string countrycode;
            if ((m_backup.Tables.Contains(c_OLD_PHONE_NUMBER_TABLE)) && (m_backup.Tables[c_OLD_PHONE_NUMBER_TABLE].Rows.Count > 0))
            {
                // Reads the 32-bit registry view under the local machine hive.
                RegistryKey sKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"Software\jaltaRen Software Inc\ZENVAFEN\Enterprise");
                // GetValue returns the given default when CountryID is absent, so countryid is
                // non-empty in that case too.
                string countryid = sKey.GetValue("CountryID", "E4BB67E9-DF2F-4B6B-A686-FD78601BF6F1").ToString();
                sKey.Close();

                if ((countryid != null) && (countryid != string.Empty))
                {
                    //To get the fields form tblConfig_Country
                    using (SqlConnection sqlConn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                    {
                        // The country id is passed as a parameter, and only the CountryCode of the
                        // matching row is read.
                        using (SqlCommand sqlDA = new SqlCommand("select CountryCode from tblConfig_Country where Pkey = @CountryId", sqlConn))
                        {

                            sqlDA.CommandType = CommandType.Text;
                            sqlDA.Parameters.AddWithValue("@CountryId", countryid);
                            SqlDataAdapter daRecs = new SqlDataAdapter(sqlDA);
                            DataSet dsRecsTelecomSettings = new DataSet();
                            daRecs.Fill(dsRecsTelecomSettings);
                            // When no row matches or the code is empty, the country code falls
                            // back to "1", the same value used when countryid is empty.
                            if (dsRecsTelecomSettings.Tables[0].Rows.Count > 0)
                            {
                                if (dsRecsTelecomSettings.Tables[0].Rows[0].ItemArray[0].ToString() != null && dsRecsTelecomSettings.Tables[0].Rows[0].ItemArray[0].ToString() != string.Empty)
                                {
                                    countrycode = dsRecsTelecomSettings.Tables[0].Rows[0].ItemArray[0].ToString();
                                }
                                else
                                {
                                    countrycode = "1";
                                }
                            }
                            else
                            {
                                countrycode = "1";
                            }
                        }
                    }
                }
                else
                {
                    countrycode = "1";
                }

                foreach (DataRow row in m_backup.Tables[c_OLD_PHONE_NUMBER_TABLE].Rows)
                {
                    bool warning = false;
                    string prefix = string.Empty;
                    string Number = string.Empty;
                    if (m_backup.Tables[c_OLD_PHONE_NUMBER_TABLE].Columns.Contains("OutboundPrefix"))
                    {
                        // DBNull turns into an empty string through ToString, so a missing prefix
                        // contributes nothing.
                        prefix = (String.IsNullOrEmpty(row["OutboundPrefix"].ToString()) ? string.Empty : row["OutboundPrefix"]).ToString();
                    }

                    if (m_backup.Tables[c_OLD_PHONE_NUMBER_TABLE].Columns.Contains("DigitsDialed"))
                    {
                        Number = (String.IsNullOrEmpty(row["DigitsDialed"].ToString()) ? string.Empty : row["DigitsDialed"]).ToString();
                    }

                    string temp = String.Format("{0}", Number);
                    // An empty prefix always satisfies StartsWith, so only a non-empty prefix that
                    // the number lacks gets prepended.
                    if ((prefix != null) && (!temp.StartsWith(prefix)))
                    {
                        temp = String.Format("{0}{1}", prefix, temp);
                    }

                    // Exactly ten characters get the country code prepended. With code "1",
                    // "0123456789" becomes "10123456789". Otherwise a leading "011" is stripped,
                    // so "0114412345678" becomes "4412345678" without a country code, because the
                    // two branches are exclusive.
                    if (temp.Length == 10)
                    {
                        temp = countrycode + temp;
                    }
                    else if (temp.StartsWith("011"))
                    {
                        temp = temp.Substring(3);
                    }

                    // Only all-digit numbers of ten or more characters are looked up. Anything
                    // else adds a warning showing the normalized number.
                    if ((temp.Length >= 10) && (IsNumeric(temp)))
                    {
                        //tblCityExchange
                        DataRow cityrow = m_restored.Tables["tblConfig_CityExchange"].NewRow();
                        cityrow["Pkey"] = Guid.NewGuid();
                        using (SqlConnection sqlConn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                        {
                            DataSet dspkeys = new DataSet();
                            // Column 2 of the first FindCountry row is used as the area code, and
                            // column 3 as the city code.
                            using (SqlCommand sqlDA = new SqlCommand("select * from dbo.FindCountry(@Number)", sqlConn))
                            {
                                sqlDA.CommandType = CommandType.Text;
                                sqlDA.Parameters.AddWithValue("@Number", temp);
                                SqlDataAdapter daRecs = new SqlDataAdapter(sqlDA);
                                daRecs.Fill(dspkeys);
                            }

                            // An empty area code from FindCountry means the number cannot be
                            // placed, so the row is dropped with a warning.
                            if (!string.IsNullOrEmpty(dspkeys.Tables[0].Rows[0].ItemArray[2].ToString()))
                            {
                                SqlDataAdapter daRecs;
                                using (SqlCommand sqlDA = new SqlCommand("select * from dbo.FindAreaCityCode(@AreaCode, @CityCode)", sqlConn))
                                {
                                    sqlDA.CommandType = CommandType.Text;
                                    sqlDA.Parameters.AddWithValue("@AreaCode", dspkeys.Tables[0].Rows[0].ItemArray[2].ToString());
                                    sqlDA.Parameters.AddWithValue("@CityCode", dspkeys.Tables[0].Rows[0].ItemArray[3].ToString());
                                    daRecs = new SqlDataAdapter(sqlDA);

                                    DataSet dsNames = new DataSet();
                                    daRecs.Fill(dsNames);
                                    string citypkey = string.Empty;
                                    // Column 3 of the FindAreaCityCode result is the foreign key
                                    // for the area code, and DBNull is stored when it is empty.
                                    if (!string.IsNullOrEmpty(dsNames.Tables[0].Rows[0].ItemArray[3].ToString()))
                                    {
                                        citypkey = dsNames.Tables[0].Rows[0].ItemArray[3].ToString();
                                    }

                                    // Drops as many leading characters from the area code as
                                    // column 4 of the second result has. For example, "12345" with
                                    // column 4 "12" gives "345".
                                    string areacode = dspkeys.Tables[0].Rows[0].ItemArray[2].ToString().Substring(dsNames.Tables[0].Rows[0].ItemArray[4].ToString().Length);

                                    if (citypkey == string.Empty)
                                    {
                                        cityrow["FKAreaCode"] = System.DBNull.Value;
                                    }
                                    else
                                    {
                                        cityrow["FKAreaCode"] = citypkey;
                                    }

                                    // Uses column 0 as the name when present, otherwise column 1.
                                    cityrow["Name"] = (String.IsNullOrEmpty(dsNames.Tables[0].Rows[0].ItemArray[0].ToString()) ? dsNames.Tables[0].Rows[0].ItemArray[1] : dsNames.Tables[0].Rows[0].ItemArray[0]).ToString();
                                    cityrow["CityExchangeCode"] = areacode;
                                    cityrow["IsCity"] = 0;
                                    cityrow["UserDefined"] = 1;
                                    // The old row's Description is carried over as the contact
                                    // name.
                                    cityrow["ContactName"] = row["Description"];
                                    cityrow["HideInReports"] = 0;
                                    cityrow["CreatedOn"] = DateTime.Now;
                                    cityrow["CreatedBy"] = null;
                                    cityrow["ModifiedOn"] = DateTime.Now;
                                    cityrow["ModifiedBy"] = null;
                                    m_restored.Tables["tblConfig_CityExchange"].Rows.Add(cityrow);
                                }
                            }
                            else
                            {
                                warning = true;
                            }
                        }
                    }
                    else
                    {
                        warning = true;
                    }

                    if (warning)
                    {
                        // The message shows the number after prefix and country code handling,
                        // which can differ from the DigitsDialed value.
                        m_warnings.Add(String.Format(BackupRestorer.Properties.Resources.CantConvertPhoneNumber, temp));
                    }
                }
            }
        }

        private void MigratePhoneNumberGroups()
        {
            // Both the old group table and the new group table must exist. Rows are copied with
            // their Pkey, Name and Reporting values unchanged.
            if ((m_backup.Tables.Contains(c_OLD_PHONE_NUMBER_GROUP_TABLE)) &&
                m_restored.Tables.Contains("tblConfig_CA_PhoneNumberGroup"))
            {
                foreach (DataRow row in m_backup.Tables[c_OLD_PHONE_NUMBER_GROUP_TABLE].Rows)
                {
                    DataRow newrow = m_restored.Tables["tblConfig_CA_PhoneNumberGroup"].NewRow();
                    newrow["Pkey"] = row["Pkey"];
                    newrow["Name"] = row["Name"];
                    newrow["Reporting"] = row["Reporting"];
                    newrow["CreatedOn"] = DateTime.Now;
                    newrow["ModifiedOn"] = DateTime.Now;
                    m_restored.Tables["tblConfig_CA_PhoneNumberGroup"].Rows.Add(newrow);
                }
            }
        }

        private void MigratePhoneNumberGroupMembers()
        {
            // Acts only when the restore dataset already has member rows. The backup's member rows
            // are not copied.
            if ((m_backup.Tables.Contains(c_OLD_PHONE_NUMBER_GROUP_MEMBERS_TABLE)) &&
                (m_restored.Tables.Contains("tblConfig_CA_PhoneNumberGroupMembers")) &&
                (m_restored.Tables["tblConfig_CA_PhoneNumberGroupMembers"].Rows.Count > 0))
            {
                // since these cant work in the old format we have to get rid of the old dnum's then complete a migration
                // this cant be done prior to this step because we cant get auto discovery or system uri in the correct format
                // ergo it cant exist.
                m_restored.Tables["tblConfig_CA_PhoneNumberGroupMembers"].Rows.Clear();
                // The warning is added only when rows were actually removed.
                m_warnings.Add(BackupRestorer.Properties.Resources.CA_PhoneNumberMembersNotUpgraded);
            }
        }

        private void MergeDnisRates(DataRow cp)
        {
            // Requires the rate column in the backup DNIS table. Only DNIS rows with a rate set
            // produce DNIS rates.
            if (m_backup.Tables.Contains(c_DNISTABLE) &&
                m_backup.Tables[c_DNISTABLE].Columns.Contains("CallCostingTollChargeRate"))
            {
                DataRow[] target = m_backup.Tables[c_DNISTABLE].Select(String.Format("CallCostingTollChargeRate is not null"));
                foreach (var row in target)
                {
                    // Rows.Find looks up by the rate table's primary key. When the old id is not
                    // among the restored rate keys, the shared "Toll free inbound" rate is used,
                    // and it is created if missing.
                    DataRow rate = m_restored.Tables[c_NEW_RATE_TABLE].Rows.Find(row["CallCostingTollChargeRate"]) ?? getRate(c_DNIS_TYPE_NAME_TOLL);

                    // Keeps at most one rate per plan and DNIS. Each active plan gets its own row
                    // for the same DNIS.
                    if (m_restored.Tables[c_NEW_DNISRATE_TABLE].Select(String.Format("FKCarrier = '{0}' AND FKDnis = '{1}'", cp["Pkey"], row["Pkey"])).Length == 0)
                    {
                        // Every migrated DNIS rate is typed as Local inbound.
                        DataRow in_Type = getCallType(c_CALLTYPE_DEFAULTIN, true);

                        // create active DNIS rates.
                        DataRow newRow = m_restored.Tables[c_NEW_DNISRATE_TABLE].NewRow();
                        newRow["FKCarrier"] = cp["Pkey"];
                        // The DNIS Pkey is parsed as a GUID, so a non-GUID key throws here.
                        newRow["FKDnis"] = new Guid(row["Pkey"].ToString());
                        newRow["FKRate"] = rate["Pkey"];
                        newRow["FkCallType"] = in_Type["Pkey"];
                        newRow["CreatedOn"] = DateTime.Now;
                        newRow["ModifiedOn"] = DateTime.Now;
                        m_restored.Tables[c_NEW_DNISRATE_TABLE].Rows.Add(newRow);
                    }
                }
            }
        }

        #region Toll Fraud Detection

        private void GenerateTollChargeNPA()
        {
            if (m_backup.Tables.Contains(c_OLD_TOLL_NPA))
            {
                // Scans every "1" pattern in the table, not only this plan's. This runs once per
                // active plan, and getPattern reuses the NPA rows instead of duplicating them.
                foreach (DataRow row in m_restored.Tables[c_NEW_DP_TABLE].Select("pattern = '1'"))
                {
                    foreach (DataRow npa in m_backup.Tables[c_OLD_TOLL_NPA].Rows)
                    {
                        DataRow ncall = getCallType(C_TOLLFRAUD_CALLTYPE, true);
                        // For example, the NPA "555" becomes "555XXXXXXX", placed under the "1"
                        // row and taking its rate.
                        string target = String.Format("{0}XXXXXXX", npa["TollChargeNPA"]);
                        DataRow newRow = getPattern(target, new Guid(row["Pkey"].ToString()));
                        // Marked as toll fraud and given the toll fraud call type, while the rate
                        // is inherited from the "1" parent.
                        newRow["IsTollFraud"] = 1;
                        newRow["FKRate"] = row["FKRate"];
                        newRow["FKCallType"] = ncall["Pkey"];
                    }
                }
            }
        }

        private void GenerateAdvancedTollMatching(DataRow currentCP)
        {
            if (m_backup.Tables.Contains(c_OLD_TOLL_ADV_MATCHING))
            {
                // Advanced matches attach directly to this plan's outbound root, with the zero
                // rate.
                Guid parent = new Guid(currentCP["FKOutboundPatternRoot"].ToString());
                DataRow type = getCallType(C_TOLLFRAUD_CALLTYPE, true);
                DataRow rate = getRate(c_ZERO_RATE);

                foreach (DataRow row in m_backup.Tables[c_OLD_TOLL_ADV_MATCHING].Rows)
                {
                    // Because patterns are matched by value alone, a Number equal to an existing
                    // pattern turns that row into a toll fraud row and moves it under this root.
                    string pattern = row["Number"].ToString();
                    DataRow digit = getPattern(pattern, parent);
                    digit["IsTollFraud"] = 1;
                    digit["FKRate"] = rate["Pkey"];
                    digit["FKCallType"] = type["Pkey"];
                }
            }
        }
        #endregion

        #region Warning Detection

        private void DetectWarnings(List<Guid> active)
        {
            // Compares all old plans with the referenced ones. For example, 5 plan rows with 3
            // referenced add "Carrier plans = 5 Active plans = 3".
            if (m_backup.Tables.Contains(c_OLD_CP_TABLE) && m_backup.Tables[c_OLD_CP_TABLE].Rows.Count != active.Count)
            {
                string warning = String.Format("{0}. Carrier plans = {1} Active plans = {2}", BackupRestorer.Properties.Resources.CA_OnlyActivePlans, m_backup.Tables[c_OLD_CP_TABLE].Rows.Count, active.Count);
                m_warnings.Add(warning);
            }

            // distinguish if the customer is using toll.
            if (active.Count == 0 &&
                m_backup.Tables.Contains(c_DNISTABLE) && 
                m_backup.Tables[c_DNISTABLE].Columns.Contains("CallCostingTollChargeRate") && 
                m_backup.Tables[c_DNISTABLE].Select(String.Format("CallCostingTollChargeRate is not null")).Length != 0)
            {
                m_warnings.Add(BackupRestorer.Properties.Resources.CA_DnisRatesWithoutPlan);
            }

            if (m_backup.Tables.Contains(c_OLD_RATE_TABLE))
            {
                // More than one old rate row with this CallTypeID adds a single warning.
                var rows = m_backup.Tables[c_OLD_RATE_TABLE].Select("CallTypeID = 9");

                // tell user only one rate is migratable
                if (rows.Length > 1)
                {
                    m_warnings.Add(BackupRestorer.Properties.Resources.CA_MultipleInternationalRates);
                }
            }
        }
        #endregion

        #region IDataTransformer Members

        /// <summary>
        /// Gets or sets the schema file path.
        /// </summary>
        public string SchemaFilePath
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Executes after setup.
        /// </summary>
        /// <param name="aDataSet">A data set.</param>
        public void PreTransform(DataSet aDataSet)
        {
        }

        /// <summary>
        /// Executes after transform.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        public void PostTransform(DataSet dataSet)
        {
        }

        /// <summary>
        /// Does the transforming according to the CAS 2.0 Release notes.
        /// </summary>
        /// <returns>The dataset that has been transformed to the CAS 2.0.</returns>
        public DataSet Transform()
        {
            // Transform folllows the CAS 2.0 release notes.
            //  Section 2.20.4. Active Carrier Plan Detection
            List<Guid> active = getActiveCarrierPlans();
            // Runs before any rows are created and reads only the backup, so its warnings reflect
            // the source data.
            DetectWarnings(active); // we need to know if they are using toll charge DNIS

            MessageManager.LogInformation(String.Format("CA Transformer found {0} active carrier plans.", active.Count));
            // if ca is being used.
            if (active.Count > 0)
            {
                // Seeded with fixed keys only when a plan is active. CreateCallType does not check
                // for existing rows, and later name lookups reuse these rows.
                CreateCallType("No Call Accounting type", new Guid("5A3A04DE-5994-4A07-B9BB-E98E903E8734"));
                CreateCallType(c_CALLTYPE_DEFAULTINTERNAL, new Guid("C976CBD0-93B0-4D41-8AA5-3ECC6F9A07DF"));

                CreateCallType("Information outbound", new Guid("27C41797-398D-4F55-99B7-6BAEAA042144"));
                CreateCallType(c_CALLTYPE_DEFAULTOUT, new Guid("0AE8CF65-94A0-4D97-AE97-E3DE9C153601"));
     
                CreateCallType(c_CALLTYPE_DEFAULTIN, new Guid("198EAC6C-6AED-4FAA-8EA9-97D2B7A583D6"));
                CreateCallType("In-state outbound long distance", new Guid("B094DC9A-50A3-4D71-888D-CA4B59688153"));
                CreateCallType("Out-of-state outbound long distance", new Guid("E054B69B-1C24-4575-AC91-9C10CDF4EDF9"));

                CreateCallType(c_DNIS_TYPE_NAME_TOLL, new Guid("A3760EC7-8412-49E8-B8A0-E67677181D63"));
                CreateCallType("Toll free outbound", new Guid("61D87979-FB86-4467-8639-C0DD8D7E4A4E"));

                CreateCallType("International outbound", new Guid("7C9280D1-E394-4734-BC75-BA41C0AC5171"));
                CreateCallType("Local operator", new Guid("78EC2867-43B1-4D12-B6B8-C6B3284CC192"));
                CreateCallType("Collect/Calling card", new Guid("8099B75E-1C83-488A-98FF-258FD3257792"));
                CreateCallType("Long distance operator", new Guid("BB1A4312-8ABA-46BE-8631-982D4102E633"));
                CreateCallType("International operator assisted", new Guid("4F9CB03A-0E35-4591-BC43-984172729BB0"));
                CreateCallType("Alternate carrier long distance", new Guid("01E77506-5949-48D4-90C3-F606FAA8C57E"));
                CreateCallType("Toll charge long distance", new Guid("F50BBAF5-139E-4D75-982E-8FC6A941F081"));

                // Seeding the zero rate first means the root patterns created next find it by name
                // instead of creating a second one.
                CreateRate(c_ZERO_RATE, new Guid("AEC8223E-C955-46BE-ABEF-B19CB8EC6157"));
            }
                
            //  Section 2.20.5. Carrier Plan
            foreach (Guid current in active)
            {
                // A null result means the plan was missing or already present, and all per-plan
                // steps are skipped for it.
                DataRow cp = CreateNewCarrierPlan(current);
                if (cp != null)
                {
                    //  Section 2.20.6. Call Types
                    //  Section 2.20.7. Rates
                    GenerateDigitPatterns(cp);

                    //  Section 2.20.10. Toll Free Fraud Number Detection
                    // only perform if the customer is using the ca records
                    GenerateTollChargeNPA();

                    //  Section 2.20.11. Advanced Toll Fraud Detection
                    // only perform if the customer is using the ca records
                    GenerateAdvancedTollMatching(cp);

                    //  Section 2.20.12. DNIS Toll Charge Rates
                    // only perform if the customer is using the ca records
                    MergeDnisRates(cp);
                }
            }

            // needs to be done outside the carrier plan rate group cycle.
            MergePhoneNumbers();

            // Runs after plan creation so that node references to migrated plans, which keep their
            // old ids, still resolve.
            CheckEnterpriseNode();

            // Empties the old tables in the restore dataset only. The backup, which every earlier
            // step reads, is left as it was.
            ClearTables();

            // The same dataset instance that RestoreDB holds, now modified in place.
            return m_restored;
        }

        private void ClearTables()
        {
            // Nothing to clear without a restore dataset or any tables.
            if (m_restored == null || m_restored.Tables.Count == 0)
            {
                return;
            }

            // Clear up relevant columns and tables.
            if (m_restored.Tables.Contains(c_OLD_CP_TABLE))
            {
                // DataTable.Clear removes all rows but keeps the columns, so the restore dataset
                // retains the old table schemas empty.
                m_restored.Tables[c_OLD_CP_TABLE].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_RATES_INUSE_TABLE))
            {
                m_restored.Tables[c_OLD_RATES_INUSE_TABLE].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_RATE_TABLE))
            {
                m_restored.Tables[c_OLD_RATE_TABLE].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_LOCALNPA))
            {
                m_restored.Tables[c_OLD_LOCALNPA].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_SUBSCRIBER))
            {
                m_restored.Tables[c_OLD_SUBSCRIBER].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_SUBSCRIBER_BILLING))
            {
                m_restored.Tables[c_OLD_SUBSCRIBER_BILLING].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_SUBSCRIBER_RATES))
            {
                m_restored.Tables[c_OLD_SUBSCRIBER_RATES].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_TOLLFRAUD_EXCLUSIONS))
            {
                m_restored.Tables[c_OLD_TOLLFRAUD_EXCLUSIONS].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_TOLL_NPA))
            {
                m_restored.Tables[c_OLD_TOLL_NPA].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_TOLL_ADV_MATCHING))
            {
                m_restored.Tables[c_OLD_TOLL_ADV_MATCHING].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_TOLL_COUNTRY_EXCLUSIONS))
            {
                m_restored.Tables[c_OLD_TOLL_COUNTRY_EXCLUSIONS].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_BILLING_OPTIONS_TABLE))
            {
                m_restored.Tables[c_OLD_BILLING_OPTIONS_TABLE].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_PHONE_NUMBER_TABLE))
            {
                m_restored.Tables[c_OLD_PHONE_NUMBER_TABLE].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_PHONE_NUMBER_GROUP_TABLE))
            {
                m_restored.Tables[c_OLD_PHONE_NUMBER_GROUP_TABLE].Clear();
            }

            if (m_restored.Tables.Contains(c_OLD_PHONE_NUMBER_GROUP_MEMBERS_TABLE))
            {
                m_restored.Tables[c_OLD_PHONE_NUMBER_GROUP_MEMBERS_TABLE].Clear();
            }
        }

        /// <summary>
        /// Gets or sets the transform config file location.
        /// </summary>
        public string TransformConfigFileLocation
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion
    }
}
