/*
 * Upgrades a restored backup DataSet in place by running a fixed sequence of clean-up and
 * conversion passes over its tables. Transform runs each pass once, in a set order, on the
 * transformed DataSet; the raw DataSet is not read. Most passes group rows on key columns, order
 * each group by ModifiedOn, and rename, pad or delete every row but the newest. The report
 * conversion stores the DataSet in a static field so its helpers can reach other tables without it
 * being passed along. Rows removed with Delete can stay in their tables in Deleted state, so later
 * queries skip Deleted and Detached rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RDL;
using ReportParameter = jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter;

namespace BackupRestorer.Transformations
{

    internal class Version5_6GATransformer : TransformerBase
    {
        /// <summary>
        /// Assigned by UpgradeReasonCodeReports and then read by getDeviceInfo and InsertRDLRow, so
        /// those helpers depend on that assignment having happened first. Because it is static, it
        /// is shared across instances and holds whichever DataSet was passed in most recently.
        /// </summary>
        static DataSet m_aTransformedData;

        /// <summary>
        /// The order matters. Agent Reporting values are padded before UpgradeReasonCodeReports
        /// reads device info. They are also padded before overlapping extensions are removed, so
        /// extensions are compared against the renamed agent values rather than the originals.
        /// </summary>
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            ValidateSupervisorID(aTransformedData);

            UpdateMCCRemotingPorts(aTransformedData);

            ConvertFlexReports(aTransformedData);

            RemoveDuplicateCityExchanges(aTransformedData);

            EditDuplicateAgentIDsOnSameNode(aTransformedData);

            FixDuplicateNodeNames(aTransformedData);

            FixDuplicateDivisionNames(aTransformedData);

            FixDuplicateExtGroupReportingNum(aTransformedData);

            UpgradeReasonCodeReports(aTransformedData);

            RemoveOverlappingAgentExtensionReportingNumbers(aTransformedData);
        }

        /// <summary>
        /// Accepts exactly the six report types that have an RDL replacement. getConfigTableName,
        /// GetRDLPkey and GetRDLType handle the same six values, so any type accepted here also
        /// gets a table name, an RDL key and an RDL type.
        /// </summary>
        static private bool IsConvertedStandardReport(int reportType)
        {
            bool isProducedByStandard = false;
            switch (reportType)
            {
                case 103: // AgentReasonCodeRatio
                case 105: // AgentGroupReasonCodeRatio
                case 118: // SupervisorReasonCodeRatio
                case 119: // SupervisorGroupReasonCodeRatio
                case 327: // AgentGroupStateDetail
                case 330: // AgentStateDetail
                    isProducedByStandard = true;
                    break;
            }
            return isProducedByStandard;
        }

        /// <summary>
        /// Picks the config table that holds the report's device row. Agent and agent-group reports
        /// read agent tables, and supervisor reports read employee tables. Any other type yields an
        /// empty name.
        /// </summary>
        static private string getConfigTableName(int reportType)
        {
            string tableName = string.Empty;
            switch (reportType)
            {
                case 103: // AgentReasonCodeRatio
                    tableName = "tblConfig_Agent";
                    break;
                case 105: // AgentGroupReasonCodeRatio
                    tableName = "tblConfig_AgentGroup";
                    break;
                case 118: // SupervisorReasonCodeRatio
                    tableName = "tblConfig_Employee";
                    break;
                case 119: // SupervisorGroupReasonCodeRatio
                    tableName = "tblConfig_EmployeeGroup";
                    break;
                case 327: // AgentGroupStateDetail
                    tableName = "tblConfig_AgentGroup";
                    break;
                case 330: // AgentStateDetail 
                    tableName = "tblConfig_Agent";
                    break;
            }

            return tableName;
        }

        /// <summary>
        /// Filters on the base report key quoted as text. The method returns true as soon as any
        /// submit row already references the base report, which lets UpgradeReasonCodeReports skip
        /// reports that have already been converted.
        /// </summary>
        static private bool HasRDLBeenSubmitted(DataTable submittedRDL, Guid reportBasePkey)
        {
            if (submittedRDL.Select(string.Format("FKBaseReport = '{0}'", reportBasePkey)).Length == 0)
            {
                return false;
            }
            return true;
        }

        static private void UpgradeReasonCodeReports(DataSet aTransformedData)
        {
            // This must be set before any helper below runs, because getDeviceInfo and
            // InsertRDLRow read the tables only through this field.
            m_aTransformedData = aTransformedData;
            DataTable scheduledReports = m_aTransformedData.Tables["tblReport_Base"];
            if (scheduledReports != null)
            {
                foreach (DataRow baseRow in scheduledReports.Rows)
                {
                    // A base row is converted only when its FKReport is one of the six supported
                    // types and no RDL submit row exists for it yet. FKReport must parse as an int
                    // and Pkey as a Guid.
                    if (IsConvertedStandardReport(int.Parse(baseRow["FKReport"].ToString()))
                        && !HasRDLBeenSubmitted(m_aTransformedData.Tables["tblReport_SubmitRDLReport"], new Guid(baseRow["Pkey"].ToString())))
                    {
                        //This should only find one std report because the records are not shared.
                        DataRow[] stdReports = m_aTransformedData.Tables["tblReport_Standard"].Select(string.Format("FKBaseReport = '{0}'", baseRow["Pkey"]));
                        // A base report without a matching standard row is left untouched,
                        // including its FKRDLReport and ReportType.
                        if (stdReports.Length == 0)
                        {
                            continue;
                        }

                        // The parameter string is built from both the base row, which supplies the
                        // report type, and the standard row, which supplies the device, day flags
                        // and time intervals.
                        Parameters parameters = GetReportParameters(baseRow,
                            stdReports[0]);
                        string name;
                        string reporting;
                        string msname;
                        // The device's name, reporting number and media server name come from the
                        // config table for this report type. All three stay empty when the device
                        // row is not found.
                        getDeviceInfo(stdReports[0]["FKDevice"].ToString(), int.Parse(baseRow["FKReport"].ToString()),out name, out reporting, out msname);
                        // The new submit row takes over everything the standard row described: the
                        // device key, the serialized parameters and the device details.
                        InsertRDLRow(baseRow, stdReports[0]["FKDevice"].ToString(), parameters.ToString(), name: name, reporting: reporting, msName: msname);
                        // The base row is re-pointed at the fixed RDL report key and at the RDL
                        // type for this report.
                        baseRow["FKRDLReport"] = GetRDLPkey(int.Parse(baseRow["FKReport"].ToString()));
                        baseRow["ReportType"] = GetRDLType(int.Parse(baseRow["FKReport"].ToString()));
                        // Rows.Remove takes the standard row out of its table entirely rather than
                        // marking it Deleted, so it will not reappear in later passes. This is a
                        // different table from the one being iterated.
                        m_aTransformedData.Tables["tblReport_Standard"].Rows.Remove(stdReports[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Types 327 and 330 become node-aggregate RDL reports, and the other four supported types
        /// become default RDL reports. Unsupported values return 0.
        /// </summary>
        private static int GetRDLType(int fkreport)
        {
            switch (fkreport)
            {
                case 103:
                    return (int)ReportTypes.RDLDefault;                    
                case 105:
                    return (int)ReportTypes.RDLDefault;                    
                case 118:
                    return (int)ReportTypes.RDLDefault;                    
                case 119:
                    return (int)ReportTypes.RDLDefault;                    
                case 327:
                    return (int)ReportTypes.RDLNodeAggregate;                    
                case 330:
                    return (int)ReportTypes.RDLNodeAggregate;                    
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The out values are set to empty strings first, so callers always receive non-null
        /// strings. The lookup runs only when the table exists, has rows, and contains a row whose
        /// key is pkey; pkey must therefore parse as a Guid.
        /// </summary>
        private static void getDeviceInfo(string pkey, int reportType, out string name, out string reporting, out string msname)
        {
            name = reporting = msname = string.Empty;
            string tableName = getConfigTableName(reportType);

            if (m_aTransformedData.Tables.Contains(tableName) && m_aTransformedData.Tables[tableName].Rows.Count > 0
                && DataSetUtil.FindByPkey(m_aTransformedData.Tables[tableName], new Guid(pkey)) != null)
            {
                // The three device properties are extracted from the same row that FindByPkey just
                // confirmed exists.
                TransformUtil.ExtractDevicePropertyInfo(m_aTransformedData, tableName, pkey, out name, out reporting, out msname);

            }
        }

        /// <summary>
        /// This builds one submit row for the base report. Its FKRDLReport is derived from FKReport
        /// exactly as UpgradeReasonCodeReports sets it on the base row, so the two rows point at
        /// the same RDL report. Columns not set here keep their table defaults.
        /// </summary>
        static private void InsertRDLRow(DataRow baseRow, string FKDevice, string reportParams, string name, string reporting, string msName)
        {
            DataRow stdReportSubmitRow = m_aTransformedData.Tables["tblReport_SubmitRDLReport"].NewRow();

            stdReportSubmitRow["FKBaseReport"] = baseRow["Pkey"];
            stdReportSubmitRow["FKRDLReport"] = GetRDLPkey(int.Parse(baseRow["FKReport"].ToString()));
            stdReportSubmitRow["DeviceID"] = FKDevice;
            stdReportSubmitRow["ReportParameters"] = reportParams;
            stdReportSubmitRow["FullName"] = name;
            stdReportSubmitRow["Reporting"] = reporting;
            stdReportSubmitRow["Mediaservername"] = msName;
            m_aTransformedData.Tables["tblReport_SubmitRDLReport"].Rows.Add(stdReportSubmitRow);

        }

        /// <summary>
        /// Returns a fixed RDL report key for each supported report type and Guid.Empty for any
        /// other value.
        /// </summary>
        static private Guid GetRDLPkey(int fkreport)
        {
            switch (fkreport)
            {
                case 103://agent ReasonCode ratio
                    return new Guid("E2B876E7-B259-44B2-B1EA-0AFBEFFDDD17");

                case 105://agent group reason code ratio
                    return new Guid("6ACB00CD-7799-4083-89DE-28314C72AA6A");

                case 118://supervisor ReasonCode ratio
                    return new Guid("F9ED86EE-707D-4969-BE91-01BBB9DBC1D0");

                case 119://supervisor group reason code ratio
                    return new Guid("45B073A6-C0E2-46BF-B293-4DE7B74CAE0B");

                case 327: //agent group stateDetail 
                    return new Guid("83D76A2B-6FDC-44CD-9455-6B0999F334BA");

                case 330: //Agent SD
                    return new Guid("419CF840-D4EA-4A93-B7DE-CD7C957194C2");

                default:
                    return Guid.Empty;
            }
        }
        /// <summary>
        /// Returns null when either row is missing. Otherwise it always adds order, traffic filter,
        /// device and device type parameters, and it adds date and time parameters for every type
        /// except 330.
        /// </summary>
        static private Parameters GetReportParameters(DataRow baseRow, DataRow stdReport)
        {
            if (baseRow == null)
            {
                return null;
            }
            if (stdReport == null)
            {
                return null;
            }

            Parameters parameters = new Parameters();
            // Type 330 sorts by CallStartTime and every other type sorts by Reporting, both in
            // ascending order.
            parameters.Add(new ReportParameter
            {
                Name = Parameters.ParameterType.ORDER.ToString(),
                IsFilter = false,
                Value = baseRow["FKReport"].ToString() == "330" ? "CallStartTime" : "Reporting",
                Value2 = "Ascending"
            });
            // This is the only parameter here marked as a filter; it restricts traffic to the
            // listed values.
            parameters.Add(new ReportParameter
            {
                Name = Parameters.ParameterType.FILTERED_BY_TRAFFIC.ToString(),
                Operator = Operator.IS_IN.ToString(),
                IsFilter = true,
                Value = "1,2"
            });
            // The device key and device type are copied as text from the standard row.
            parameters.Add(new ReportParameter
            {
                Name = Parameters.ParameterType.DEVICES.ToString(),
                IsFilter = false,
                Value = stdReport["FKDevice"].ToString()
            });
            parameters.Add(new ReportParameter
            {
                Name = Parameters.ParameterType.DEVICE_TYPE.ToString(),
                IsFilter = false,
                Value = stdReport["FKDeviceType"].ToString()
            });
            // Type 330 gets no day-of-week or time interval parameters.
            if (baseRow["FKReport"].ToString() != "330")
            {
                // The seven day flags, Monday through Sunday, are joined as 1 or 0 through
                // Convert.ToInt16. For example, a weekday-only schedule becomes "1,1,1,1,1,0,0".
                parameters.Add(new ReportParameter
                {
                    Name = Parameters.ParameterType.DATE_OPTIONS.ToString(),
                    IsFilter = false,
                    Value = string.Format("{0},{1},{2},{3},{4},{5},{6}",
                    Convert.ToInt16(stdReport["IncludeDataForMon"]),
                    Convert.ToInt16(stdReport["IncludeDataForTue"]),
                    Convert.ToInt16(stdReport["IncludeDataForWed"]),
                    Convert.ToInt16(stdReport["IncludeDataForThu"]),
                    Convert.ToInt16(stdReport["IncludeDataForFri"]),
                    Convert.ToInt16(stdReport["IncludeDataForSat"]),
                    Convert.ToInt16(stdReport["IncludeDataForSun"]))
                });
                // The interval range is stored as the low and high interval keys taken from the
                // standard row.
                parameters.Add(new ReportParameter
                {
                    Name = (Parameters.ParameterType.TIME_INTERVAL).ToString(),
                    Operator = "between",
                    IsFilter = false,
                    Value = stdReport["FKLowTimeInterval"].ToString(),
                    Value2 = stdReport["FKHighTimeInterval"].ToString()
                });
            }

            return parameters;

        }

        /// <summary>
        /// Update the MCC Remoting ports for 6.6 GA.  This way by pass server wont need to force update them.
        /// </summary>
        private static void UpdateMCCRemotingPorts(DataSet aTransformedData)
        {
            // Every enterprise row gets outbound port 5050 and every computer row gets inbound
            // port 5151, whatever value they held before. Each step is skipped when its table or
            // column is absent, so backups without these columns pass through unchanged.
            DataTable lEnterprise = aTransformedData.Tables["tblEnterpriseConfig_Enterprise"];
            const int newOutboundPort = 5050;
            if (lEnterprise != null && lEnterprise.Columns.Contains("ExchangeRouterOutboundPort"))
            {

                foreach (DataRow lRow in lEnterprise.Rows)
                {
                    lRow["ExchangeRouterOutboundPort"] = newOutboundPort;
                }
            }

            DataTable lComputer = aTransformedData.Tables["tblEnterprise_Computer"];
            const int newInboundPort = 5151;
            if (lComputer != null && lComputer.Columns.Contains("ExchangeRouterInboundPort"))
            {
                foreach (DataRow lRow in lComputer.Rows)
                {
                    lRow["ExchangeRouterInboundPort"] = newInboundPort;
                }
            }
        }

        /// <summary>
        /// Clears any SupervisorID that does not point at an employee flagged IsSupervisor,
        /// including IDs of employees that do not exist.
        /// </summary>
        private static void ValidateSupervisorID(DataSet aTransformedData)
        {
            DataTable lEmployee = aTransformedData.Tables["tblConfig_Employee"];

            if (lEmployee != null && lEmployee.Columns.Contains("IsSupervisor"))
            {
                // This query is deferred, so it rescans the employee table on each Any call below.
                // That means it runs once per employee that has a SupervisorID.
                var lSupervisors = lEmployee.AsEnumerable().Where(lEmployeeRow => lEmployeeRow.Field<bool>("IsSupervisor"));

                // When no employee is a supervisor at all, no SupervisorID is cleared.
                if (lSupervisors.Any())
                {
                    DataSetUtil.ForEachRowInTable(aTransformedData, "tblConfig_Employee", aEmployeeRow =>
                    {
                        // A DBNull SupervisorID becomes null and is left alone. Otherwise the
                        // column must hold a Guid for the cast to succeed.
                        Guid? lSupervisorID = aEmployeeRow["SupervisorID"] != DBNull.Value ? (Guid?)aEmployeeRow["SupervisorID"] : null;
                        // The ID is kept only if some supervisor's Pkey equals it.
                        if (lSupervisorID.HasValue && !lSupervisors.Any(item => item.Field<Guid>("Pkey").Equals(lSupervisorID.Value)))
                        {
                            aEmployeeRow["SupervisorID"] = System.DBNull.Value;
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Convert Flex Reports from 5x and lower to 6.0, otherwise UpgradeFlex process causes crash.
        /// </summary>
        private static void ConvertFlexReports(DataSet backup)
        {
            // Backups without flexible reports skip this pass entirely.
            if (!backup.Tables.Contains("tblFlexibleReports"))
            {
                return;
            }

            UpgradeFlex upgrade = new UpgradeFlex();

            DataSetUtil.ForEachRowInTable(backup, "tblFlexibleReports", aFlexRow =>
            {
                // An empty ReportType marks a report that has not been converted yet. Its RDL file
                // is looked up under the settings' RDL folder by Pkey, with a new settings object
                // created for each row.
                if (string.IsNullOrEmpty(aFlexRow["ReportType"].ToString()))
                {
                    upgrade.OriginalFile = new ESReportingSettings().RDLFileLocation + aFlexRow["Pkey"].ToString() + ".rdl";

                    // The row changes only when the file exists and Upgrade reports success.
                    // Otherwise ReportType stays empty and RDLocation keeps its old value.
                    if (File.Exists(upgrade.OriginalFile) && upgrade.Upgrade())
                    {
                        // ReportType now does not apply to FlexReports 
                        aFlexRow["ReportType"] = 3;
                        // Converted rows get type 3 and a location of the form
                        // FlexibleReportsRDLDir\Pkey.rdl.
                        aFlexRow["RDLocation"] = string.Format(@"{0}\{1}.rdl", jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir, aFlexRow["Pkey"].ToString());
                    }
                }
                else if (!aFlexRow["RDLocation"].ToString().StartsWith(jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir))
                {
                    // Reports that already have a type but are stored outside the flexible reports
                    // folder are re-pointed to the same Pkey-based path.
                    aFlexRow["RDLocation"] = string.Format(@"{0}\{1}.rdl", jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir, aFlexRow["Pkey"].ToString());
                }
            });
        }

        /// <summary>
        /// Converts any duplicate city number rows to unique records. It will 
        /// delete the oldest duplicates.
        /// Eg: no,CT,CT,CT --> no, CTPS1,CTPS2,CT
        /// First 2 on the list will be deleted
        /// </summary>
        /// <remarks>Moved from 530a</remarks>
        private static void RemoveDuplicateCityExchanges(DataSet aTransformedData)
        {
            // For each row, the pass finds every live row with the same CityExchangeCode and
            // FKAreaCode and deletes all but the one with the latest ModifiedOn. For example,
            // three matches modified at t1 < t2 < t3 lose the t1 and t2 rows. When the loop later
            // reaches t3, its group holds only itself, so nothing further is deleted.
            DataTable cities = aTransformedData.Tables["tblConfig_CityExchange"];
            var cityRows = from DataRow row in cities.AsEnumerable()
                           select row;

            // ToList takes a snapshot, because Delete changes rows during the loop and can remove
            // newly added rows from the table's collection.
            foreach (DataRow cityRow in cityRows.ToList())
            {
                // Rows already deleted as part of an earlier group are skipped.
                if (cityRow.RowState != DataRowState.Deleted && cityRow.RowState != DataRowState.Detached)
                {
                    //Get all other city with the same name and identical from row

                    List<DataRow> otherCities = (from DataRow row in cities.AsEnumerable()
                                                 where ((row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted) &&
                                                    row["CityExchangeCode"].Equals(cityRow["CityExchangeCode"])
                                                    && row["FKAreaCode"].Equals(cityRow["FKAreaCode"])
                                                    )
                                                 orderby row["ModifiedOn"]
                                                 select row).ToList();

                    //Iterate to all other city (except the last city -> which is the most recent)
                    for (int i = 0; i < otherCities.Count - 1; i++)
                    {
                        //Since we are iterating from oldest to the latest city. this will effectively deletes the OLD DUPLICATES only.
                        var cityForDeletion = otherCities[i];

                        // The log entry is written before Delete, while the row's fields can still
                        // be read.
                        Logger.Log(Level.Info, "Duplicate city number detected - Deleting city row with CityExchangeCode: {0}, Name: {1}, ContactName: {2}",
                            cityForDeletion["CityExchangeCode"], cityForDeletion["Name"], cityForDeletion["ContactName"]);

                        //Removes the phone number membership as well.
                        RemoveContactMembership(aTransformedData, (Guid)cityForDeletion["Pkey"]);
                        // Memberships are removed first so that no group member still references
                        // the deleted city row.
                        cityForDeletion.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Removes memberships of the received contact row
        /// </summary>
        private static void RemoveContactMembership(DataSet aTransformedData, Guid currentContact)
        {
            // Selects every live phone number group membership whose FKPhoneNumber equals the
            // city's Pkey. The ordering has no effect on the outcome, since all matches are
            // deleted.
            var contactPhoneNumberMemberRows = from DataRow phoneNumberRow in aTransformedData.Tables["tblConfig_CA_PhoneNumberGroupMembers"].AsEnumerable()
                                               where ((phoneNumberRow.RowState != DataRowState.Detached && phoneNumberRow.RowState != DataRowState.Deleted) &&
                                                phoneNumberRow["FKPhoneNumber"].Equals(currentContact)
                                               )
                                               orderby phoneNumberRow["ModifiedOn"]
                                               select phoneNumberRow;

            // ToList materializes the matches before deletion starts changing their state.
            var listcontactPhoneNumberRow = contactPhoneNumberMemberRows.ToList();

            // This loop deletes every membership of the contact. If there are no memberships,
            // nothing is deleted.
            for (int i = 0; i < listcontactPhoneNumberRow.Count; i++)
            {
                var delete = listcontactPhoneNumberRow[i];
                Logger.Log(Level.Info, "Duplicate city number detected - Deleting memberships.");
                delete.Delete();
            }
        }

        /// <summary>
        /// Agents sharing both Reporting and FKNode are made unique by padding the Reporting value
        /// of each older agent with a different number of asterisks. The newest agent in each group
        /// keeps its value.
        /// </summary>
        private static void EditDuplicateAgentIDsOnSameNode(DataSet aTransformedData)
        {
            DataTable agents = aTransformedData.Tables["tblConfig_Agent"];
            var agentRows = from DataRow row in agents.AsEnumerable()
                            select row;

            foreach (DataRow agentRow in agentRows.ToList())
            {
                if (agentRow.RowState != DataRowState.Deleted && agentRow.RowState != DataRowState.Detached)
                {
                    //Get all other agents with the same reporting on the same node as the row

                    List<DataRow> otherAgent = (from DataRow row in agents.AsEnumerable()
                                                where ((row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted) &&
                                                   row["Reporting"].Equals(agentRow["Reporting"])
                                                   && row["FKNode"].Equals(agentRow["FKNode"])
                                                   )
                                                orderby row["ModifiedOn"]
                                                select row).ToList();

                    //Iterate to all other agents (except the last agent -> which is the most recent)
                    for (int i = 0; i < otherAgent.Count - 1; i++)
                    {
                        // In a group of three agents with Reporting "100", the oldest becomes
                        // "*100*" at i = 0, the next becomes "**100**", and the newest stays
                        // "100". Padded rows no longer match the group when the outer loop reaches
                        // them.
                        var agentToBeUpdate = otherAgent[i];

                        Logger.Log(Level.Info, "Duplicate reporting detected - Editing agent with duplicate reporting on same node: Pkey: {0}, Reporting: {1}, FKNode: {2}",
                            agentToBeUpdate["Pkey"], agentToBeUpdate["Reporting"], agentToBeUpdate["FKNode"]);

                        //Since we are iterating from oldest to the latest agent. this will effectively editing the old agent reporting
                        agentToBeUpdate["Reporting"] = PadString(agentToBeUpdate["Reporting"].ToString(), i + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Adds i asterisks on the right and then i on the left. For example, "100" with i = 2
        /// first becomes "100**" at length 5, then "**100**" at length 7.
        /// </summary>
        private static string PadString(string source, int i)
        {
            return source.PadRight(source.Length + i, '*').PadLeft(source.Length + i * 2, '*');
        }

        /// <summary>
        /// Ensure that all nodes have unique names.  The MDH did not do this which caused duplicate nodes
        /// to take on garbage settings.
        /// </summary>
        private static void FixDuplicateNodeNames(DataSet aTransformedData)
        {
            // Works in two passes over the node table. The first counts each name
            // case-insensitively; the second renames every node whose name occurs more than once,
            // including the first occurrence.
            DataTable lNodes = aTransformedData.Tables["tblEnterpriseConfig_Node"];

            // The keys are lowercased names. The values are occurrence counts in the first pass;
            // in the second pass they also record newly chosen names so those names are not
            // reused.
            Dictionary<string, int> lNodeNameLookup = new Dictionary<string, int>();

            //Purpose of this code block is to iterate through all of the nodes and map them into a table. key = node name, value = amount of repeated node names.
            if (lNodes != null && lNodes.Columns.Contains("Name"))
            {
                // After this pass, for example, nodes "A" and "a" both count toward the key "a"
                // with a value of 2.
                DataSetUtil.ForEachRowInTable(aTransformedData, "tblEnterpriseConfig_Node", aNodeRow =>
                {
                    string lNodeName = (string)aNodeRow["Name"];
                    int lNodeNameCount;
                    if (lNodeNameLookup.TryGetValue(lNodeName.ToLower(), out lNodeNameCount))
                    {
                        lNodeNameCount++;
                        lNodeNameLookup[lNodeName.ToLower()] = lNodeNameCount;
                    }
                    else
                    {
                        lNodeNameCount = 1;
                        lNodeNameLookup.Add(lNodeName.ToLower(), lNodeNameCount);
                    }
                });

                //Purpose of this code block is to take the table of node name vs occurrences. Any time the occurence is greater than 1, it has to add an index at the end of the node name to make it unique.
                DataSetUtil.ForEachRowInTable(aTransformedData, "tblEnterpriseConfig_Node", aNodeRow =>
                {
                    // The suffix is the smallest number whose name is not yet a key. For "A" and
                    // "a", "A" becomes "A1", which is then added to the lookup, so "a" tries "a1",
                    // finds it taken, and becomes "a2".
                    string lNodeName = (string)aNodeRow["Name"];
                    if (lNodeNameLookup.ContainsKey(lNodeName.ToLower()) && lNodeNameLookup[lNodeName.ToLower()] > 1)
                    {
                        string lNewNodeName = lNodeName;
                        int lNewNum = 0;
                        while (lNodeNameLookup.ContainsKey(lNewNodeName.ToLower()))
                        {
                            lNewNum++;
                            lNewNodeName = lNodeName + lNewNum.ToString();
                        }
                        // Recording the new name with a count of 1 keeps it from being chosen
                        // again. It also leaves the row unchanged if that new name is met again as
                        // a key.
                        lNodeNameLookup.Add(lNewNodeName.ToLower(), 1);
                        aNodeRow["Name"] = lNewNodeName;
                    }
                });
            }
        }

        /// <summary>
        /// Removes all duplicate divisions. If duplicates still exist after deleting the most recent ones in version 
        /// 6.5.3.0 and above, will be error -- Duplicate Division Name, unable to upgrade.
        ///
        /// This would occur as a result of creating configuration on previous versions since 6.3 did not have unique Names
        /// </summary>
        private void FixDuplicateDivisionNames(DataSet aTransformedData)
        {

            // Division names are compared case-insensitively, and every older match is renamed by
            // appending "_duplicate" and its index in ModifiedOn order. For example, "Sales",
            // "sales" and "SALES" become "Sales_duplicate0" and "sales_duplicate1", while the
            // newest keeps its name.
            DataTable divisions = aTransformedData.Tables["tblConfig_Division"];
            var divisionRows = from DataRow row in divisions.AsEnumerable()
                               select row;

            // The snapshot keeps iteration stable while names change. Renamed rows drop out of
            // later groups because their names no longer match.
            foreach (DataRow divisionRow in divisionRows.ToList())
            {
                if (divisionRow.RowState != DataRowState.Deleted && divisionRow.RowState != DataRowState.Detached)
                {
                    //Get all divisions with the same name as the divisionRow
                    List<DataRow> otherDivisions = (from DataRow row in divisions.AsEnumerable()
                                                    where ((row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted) &&
                                                       row["Name"].ToString().Equals(divisionRow["Name"].ToString(), StringComparison.InvariantCultureIgnoreCase)
                                                       )
                                                    orderby row["ModifiedOn"]
                                                    select row).ToList();
                    //Iterate on all except the last one which is the most recent
                    for (int i = 0; i < otherDivisions.Count - 1; i++)
                    {
                        //Rename division by adding on a number
                        DataRow division = otherDivisions[i];
                        string newName = division["Name"] + "_duplicate" + i.ToString();
                        division["Name"] = newName;

                        Logger.Log(Level.Info, "Duplicate Division name detected", string.Format("Renaming division row with Name: {0}",newName));
                    }
                }
            }
        }

        /// <summary>
        /// This method Deletes any dulicate extension group reporting rows
        /// to ensure that only one reporting # exists in the extension table
        /// in the mediation server database since 6.5.3.0 and up, we no longer allow duplicate nodes.
        /// </summary>
        private void FixDuplicateExtGroupReportingNum(DataSet aTransformedData)
        {
            // Groups extension groups by Reporting alone, regardless of node, and deletes every
            // row in a group except the one with the latest ModifiedOn.
            DataTable extensionGroups = aTransformedData.Tables["tblConfig_ExtensionGroup"];
            var extensionGroupRows = from DataRow row in extensionGroups.AsEnumerable()
                                     select row;

            foreach (DataRow extensionRow in extensionGroupRows.ToList())
            {
                if (extensionRow.RowState != DataRowState.Deleted && extensionRow.RowState != DataRowState.Detached)
                {
                    //Get all extensions with the same reporting num as the extensionRow
                    List<DataRow> otherExtensions = (from DataRow row in extensionGroups.AsEnumerable()
                                                     where ((row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted) &&
                                                        row["Reporting"].Equals(extensionRow["Reporting"])
                                                        )
                                                     orderby row["ModifiedOn"]
                                                     select row).ToList();

                    //Iterate on all except the last one which is the most recent
                    for (int i = 0; i < otherExtensions.Count - 1; i++)
                    {
                        DataRow division = otherExtensions[i];
                        // The reporting number is read before Delete, because a deleted row's
                        // current values can no longer be read for the log message.
                        object deletedDivisionName = division["Reporting"];
                        division.Delete();
                        Logger.Log(Level.Info, "Duplicate Extension Group reporting numbers detected", string.Format("Deleting extension group Name: {0}", deletedDivisionName));

                    }
                }
            }
        }

        /// <summary>
        /// SSCN Api sends out duplicate reporting # extensions
        /// This method removes the duplicates
        /// </summary>
        private static void RemoveOverlappingAgentExtensionReportingNumbers(DataSet aTransformedData)
        {
            // Pairs every extension with every agent and deletes each extension whose Reporting
            // and FKNode both equal those of some agent. Agent rows are never removed.
            DataTable lAgentTable = aTransformedData.Tables["tblConfig_Agent"];
            // ToList collects all matching extensions before any of them is deleted, so deletion
            // does not disturb the cross join while it is being enumerated.
            aTransformedData.Tables["tblConfig_Extension"].AsEnumerable().SelectMany(lExtension => lAgentTable.AsEnumerable(),
                (lExtension, lAgent) => new
                {
                    lExtension,
                    lAgent
                }).Where(a => a.lExtension["Reporting"].Equals(a.lAgent["Reporting"]) &&
                    a.lExtension["FKNode"].Equals(a.lAgent["FKNode"])).Select(a => a.lExtension).ToList().ForEach(aRow =>
                {
                    // An extension that matches more than one agent appears once for each match in
                    // the list.
                    aRow.Delete();
                });

        }
    }
}
