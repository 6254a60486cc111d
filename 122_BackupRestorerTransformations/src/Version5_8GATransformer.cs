using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallRecording;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System.Data.SqlClient;

namespace BackupRestorer.Transformations
{
    class Version5_8GATransformer : TransformerBase
    {
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            // build the presence mapping table
            BuildOCSACDPresenceMapping(aTransformedData);
            // The computer whose IP is "None" must be removed and its references cleared before
            // the IP fix runs later over the remaining computer rows.
            UpdateComputerEnterpriseRelations(aTransformedData);
            RemoveRetiredCAReports(aTransformedData);
            ChangeDefaultDeleteTrackingRetention(aTransformedData);

            // Licensing is the only step that reads the raw backup. Every other step edits the
            // transformed data in place.
            UpgradeLicensing(aRawData, aTransformedData);
            ModifyDigitPatternToUppercase(aTransformedData);
            ModifyComputerIpAddress(aTransformedData);
            UpgradeWFSReportParameters(aTransformedData);
            // This default repair runs after the retention change. That step compares
            // DeleteTrackingCleanupInDays only with 180, so it is unaffected by null defaults.
            FixEnterpriseNoLongerNullColumns(aTransformedData);
            RepairEmployeeEmailAddresses(aTransformedData);
        }

        private static void FixEnterpriseNoLongerNullColumns(DataSet aTransformedData)
        {
            DataSetUtil.ForEachRowInTable(
                aTransformedData
                , cEnterpriseTable
                , aRow =>
                      {
                          // UAT had several rows with null values and a change to make the columns
                          // no longer null where causing errors.
                          ForceDefaultIfNullOn(aRow, "ScreenPopType");
                          // Both columns are now not-null, so nulls carried over from the backup
                          // would fail when the row is loaded.
                          ForceDefaultIfNullOn(aRow, "EmailNotificationInterval");
                      });
        }

        private static void ForceDefaultIfNullOn(DataRow aRow, string aColumnName)
        {
            // The column's schema default is applied only to null cells. Existing values are never
            // overwritten.
            if (aRow.IsNull(aColumnName))
            {
                aRow[aColumnName] = aRow.Table.Columns[aColumnName].DefaultValue;
            }
        }

        private static void RemoveRetiredCAReports(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Removing retired CA reports");
            try
            {
                if (aTransformedData.Tables.Contains("tblSecurity_ReportList_Members"))
                {
                    // The same fixed report IDs are removed from both tables. tblReport_Base is
                    // accessed without a Contains check, and any exception is logged and
                    // swallowed, so the restore continues.
                    DataRow[] rows = aTransformedData.Tables["tblSecurity_ReportList_Members"].Select("FKReport in (314,324,360,363,365,414)");

                    // Delete only marks the rows as deleted. The array returned by Select is a
                    // snapshot, so deleting inside the loop is allowed.
                    foreach (DataRow row in rows)
                        row.Delete();

                    foreach (DataRow row in aTransformedData.Tables["tblReport_Base"].Select("FKReport in (314,324,360,363,365,414)"))
                        row.Delete();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message, ex.StackTrace);
            }
        }

        private static void BuildOCSACDPresenceMapping(DataSet aTransformedData)
        {
            // new presences representing new enum PresenceType. All backup data will get transformed into new ones
            InsertUpdatePresenceMap(aTransformedData, "WorkTimer", PresenceAvailability.Busy, ACDPresence.WorkTimer);
            InsertUpdatePresenceMap(aTransformedData, "Outbound - {NUMBERDIALED}", PresenceAvailability.Busy, ACDPresence.Outbound);
            InsertUpdatePresenceMap(aTransformedData, "On Outbound Hold", PresenceAvailability.Busy, ACDPresence.OutboundHold);
            InsertUpdatePresenceMap(aTransformedData, "MakeBusy - {ReasonCode}", PresenceAvailability.Busy, ACDPresence.MKB);
            InsertUpdatePresenceMap(aTransformedData, "Non ACD - {CALLERNAME} {CALLERANI}", PresenceAvailability.Busy, ACDPresence.NonACD);
            InsertUpdatePresenceMap(aTransformedData, "ACD - {QUEUEREPORTING}: {CALLERNAME} {CALLERANI}", PresenceAvailability.Busy, ACDPresence.ACD);
            InsertUpdatePresenceMap(aTransformedData, "Logged Off", PresenceAvailability.Offline, ACDPresence.Loggedoff);
            InsertUpdatePresenceMap(aTransformedData, "ACD Available", PresenceAvailability.Available, ACDPresence.Idle);
            InsertUpdatePresenceMap(aTransformedData, "DND - {ReasonCode}", PresenceAvailability.DoNotDisturb, ACDPresence.DND);
            // Two names map to Idle, so the ACD values are not unique across rows.
            InsertUpdatePresenceMap(aTransformedData, "Logged on not Present in ACD", PresenceAvailability.Available, ACDPresence.Idle);
            InsertUpdatePresenceMap(aTransformedData, "On ACD Hold", PresenceAvailability.Busy, ACDPresence.ACDHold);
            InsertUpdatePresenceMap(aTransformedData, "System MakeBusy", PresenceAvailability.Busy, ACDPresence.SysMKB);
            InsertUpdatePresenceMap(aTransformedData, "Present in System, Not Logged In.", PresenceAvailability.Available, ACDPresence.PresentNotLoggedIn);
        }

        private static void InsertUpdatePresenceMap(DataSet aTransformedData, string Name, PresenceAvailability ocs, ACDPresence acd)
        {
            // If the presence table is missing, nothing is inserted.
            if (aTransformedData.Tables.Contains(cPresenceTable))
            {
                var rows = (from t in
                    aTransformedData.Tables[cPresenceTable].AsEnumerable()
                            where t.Field<string>(cName) == Name
                            select t);

                // The lookup matches on exact name. A missing row is inserted with a new GUID key,
                // while an existing row has its OCS and ACD mappings overwritten, so repeated runs
                // do not create duplicates.
                if (rows.Count() == 0)
                {
                    DataRow row = aTransformedData.Tables[cPresenceTable].NewRow();
                    row[cPkey] = Guid.NewGuid();
                    row[cName] = Name;
                    row["FKOCS"] = (int)ocs;
                    row["FKACD"] = (int)acd;
                    aTransformedData.Tables[cPresenceTable].Rows.Add(row);
                }
                else
                {
                    // If several rows share the name, only the first is updated.
                    DataRow row = rows.ElementAt(0);
                    row[cName] = Name;
                    row["FKOCS"] = (int)ocs;
                    row["FKACD"] = (int)acd;
                }
            }
        }

        private static void UpdateComputerEnterpriseRelations(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains(cComputerTable))
            {
                // nte computer is not tied to an enterprise, so bring it out
                DataRow nteRow = (from p in aTransformedData.Tables[cComputerTable].AsEnumerable()
                                  where string.Equals(p.Field<string>("ComputerIP"), "None", StringComparison.OrdinalIgnoreCase)
                                  select p).FirstOrDefault();

                Guid FKComputer = Guid.Empty;

                if (nteRow != null)
                {
                    FKComputer = (Guid)nteRow[cPkey];

                    // make the foreign key field allow null
                    aTransformedData.Tables[cWallBorderTable].Columns["FKComputerName"].AllowDBNull = true;

                    // get the walbordertable rows that relate to the no ComputerName
                    List<DataRow> rows = (from p in aTransformedData.Tables[cWallBorderTable].AsEnumerable()
                                          where p.Field<Guid?>("FKComputerName") == FKComputer
                                          select p).ToList<DataRow>();

                    // update them
                    if (rows.Count() > 0)
                        rows.ToList().ForEach(c => c["FKComputerName"] = DBNull.Value);

                    // delete the computername from the table
                    nteRow.Delete();
                }

                // update the media server table too

                List<DataRow> msRows = (from p in aTransformedData.Tables[cMediaServerTable].AsEnumerable().Cast<DataRow>()
                                        where p.IsNull("FKComputerName") == false && p.Field<Guid>("FKComputerName") == FKComputer
                                        select p).ToList();

                // update them
                if (msRows.Count() > 0)
                    msRows.ToList().ForEach(c => c["FKComputerName"] = DBNull.Value);
            }
        }

        private static void ChangeDefaultDeleteTrackingRetention(DataSet aTransformedData)
        {
            DataSetUtil.ForEachRowInTable(
                aTransformedData
                , cEnterpriseTable
                , aRow =>
                      {
                          // Equals(180) matches only a boxed int 180. A DBNull or a different
                          // value is left untouched, so any retention the user changed is kept.
                          if (aRow["DeleteTrackingCleanupInDays"].Equals(180))
                          {
                              // 180 is what we used to have for default, but the user would have to manually change it.
                              // Now, since we have an email alert for this, we want to lower the default to get the alert sooner
                              // For new installs, this will match the default defined in the database. 

                              // This makes it so if you had the OLD default, then the value is changed to the new default upon restore to 5.8. 
                              aRow["DeleteTrackingCleanupInDays"] = 30;
                          }
                      });
        }

        private void UpgradeLicensing(DataSet aRawData, DataSet aTransformedData)
        {
            TransformUtil.UpgradeLicensing(aRawData, aTransformedData);
        }

        // PK-24152 Changes - Keeping the Digit pattern to uppercase
        private static void ModifyDigitPatternToUppercase(DataSet aTransformedData)
        {
            DataTable digitPatternTable = aTransformedData.Tables["tblConfig_CA_DigitPatterns"];
            if (digitPatternTable != null && digitPatternTable.Columns.Contains("Pattern"))
            {
                foreach (DataRow row in digitPatternTable.Rows)
                {
                    string pattern = Convert.ToString(row["Pattern"]);
                    // Null and empty patterns are skipped, and everything else is upper-cased in
                    // place.
                    if (!string.IsNullOrEmpty(pattern))
                    {
                        row["Pattern"] = pattern.ToUpper();
                    }
                }
            }
        }

        // PK-24695 Changes - Update the computer IP address with its valid IP address
        // This is a prerequisite for those backup/restore cases where Componentization is done
        // and in all those cases backup/restore was failing as all communication between 6.1 and
        // 5.8 was relying heavily on channels where validation of IP happens
        private static void ModifyComputerIpAddress(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Modifying IP address of the computer");

            DataTable computerTable = aTransformedData.Tables[cComputerTable];
            if (computerTable != null && computerTable.Columns.Contains("ComputerName") && computerTable.Columns.Contains("ComputerIP"))
            {
                foreach (DataRow row in computerTable.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    var machineName = Convert.ToString(row["ComputerName"]);
                    var machineIp = Convert.ToString(row["ComputerIP"]);

                    Logger.Log(Level.Info, "Machine name -> " + machineName + " initial ip address -> " + machineIp);

                    // Only values containing a colon are replaced. The new address is resolved
                    // from the machine name, and the old value is kept if the lookup returns
                    // nothing.
                    if (!string.IsNullOrEmpty(machineName) && !string.IsNullOrEmpty(machineIp) && machineIp.Contains(":"))
                    {
                        var ipAddress = TransformUtil.GetIPAddress(machineName);
                        if (!string.IsNullOrEmpty(ipAddress))
                        {
                            row["ComputerIP"] = ipAddress;
                        }
                    }

                    Logger.Log(Level.Info, "Machine name -> " + machineName + " final ip address -> " + row["ComputerIP"]);
                }
            }
        }

        //"Staff Time Detail" (Release 6.1): Report Parameters which were introduced previously
        // They are not in sync with Report Code which is introduced with new 6.1 report(Staff Time Detail)
	    // This requires migration of parameters coming from backup so that they are in sync with new codebase
		// This part is required specially when RDL would come from OLD Report where number of parameters were more than 5
		// OLD Parameters of total events would be used to get new set of parameters
        private static void UpgradeWFSReportParameters(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains("tblReport_SubmitRDLReport"))
            {
                foreach (DataRow row in aTransformedData.Tables["tblReport_SubmitRDLReport"].Rows)
                {
                    //Detail Staff Report RDL Id (The one which is having more parameters than actual Report parameters 
                    if (row["FKRDLReport"].ToString().ToUpper() == "61BCAB31-4664-4B0D-86EA-75AD078D1527")
                    {
                        //Using the old parameters provided by the user and generate new set of parameters for further usage
                        row["ReportParameters"] = RegenerateDetailCCSReportParameters(
                            row["ReportParameters"].ToString()
                            , aTransformedData.Tables["tblCCS_BreakType"]
                            , aTransformedData.Tables["tblCCS_ShiftType"]
                            , aTransformedData.Tables["tblCCS_TimeOffType"]);
                    }
                    //Totals Pane Staff Report RDL Id
                    else if (row["FKRDLReport"].ToString().ToUpper() == "D5B99884-82E6-4D89-BE98-DD050ACB1C86")
                        row["ReportParameters"] = RegenerateTotalsPaneCCSReportParameters(row["ReportParameters"].ToString());
                }
            }
        }

        private static string RegenerateTotalsPaneCCSReportParameters(string parameters)
        {
            //Possible Param values to check for any data coming from 5.8 backup
            if (!parameters.Contains("CoverageName"))
                return parameters;

            Parameters params58 = new Parameters().LoadContent(parameters);
            Parameters params61 = new Parameters();

            // Parameters other than ReportPeriod, Device, DeviceType and CoverageName are dropped
            // from the rebuilt set.
            foreach (ReportParameter param in params58)
            {
                if (param.Name == "ReportPeriod")
                {
                    ReportParameter p = new ReportParameter() { Name = param.Name };
                    // The checks run in ascending order and test the original param.Value, so each
                    // old period maps exactly once: 2 becomes 4, 4 becomes 5, 5 becomes 6 and 6
                    // becomes 7. Any other value leaves p.Value unset.
                    if (param.Value == "2")
                        p.Value = "4";
                    if (param.Value == "4")
                        p.Value = "5";// big change
                    if (param.Value == "5")
                        p.Value = "6";
                    if (param.Value == "6")
                        p.Value = "7";
                    params61.Add(p);
                }
                else if (param.Name == "Device")
                {
                    ReportParameter p = new ReportParameter() { Name = param.Name, Value = param.Value };
                    params61.Add(p);
                }
                else if (param.Name == "DeviceType")
                {
                    // DeviceType is always rewritten to 28, whatever the old value was.
                    ReportParameter p = new ReportParameter() { Name = param.Name, Value = "28" }; //also big change
                    params61.Add(p);
                }
                else if (param.Name == "CoverageName")
                {
                    //Unexpected values so make all parameters to false
                    if (param.Value.Replace("nonAcdJob", string.Empty).Contains("AcdJob"))
                    {
                        ReportParameter p = new ReportParameter() { Name = "WFSFilterACDJobs", Visible = false };
                        params61.Add(p);
                    }
                    if (param.Value.Contains("Forecasted"))
                    {
                        ReportParameter p = new ReportParameter() { Name = "WFSFilterForecast", Visible = false };
                        params61.Add(p);
                    }
                    if (param.Value.Contains("nonAcdJob"))
                    {
                        ReportParameter p = new ReportParameter() { Name = "WFSFilterNonACDJobs", Visible = false };
                        params61.Add(p);
                    }
                    if (param.Value.Contains("Overtime"))
                    {
                        ReportParameter p = new ReportParameter() { Name = "WFSFilterOvertime", Visible = false };
                        params61.Add(p);
                    }
                    if (param.Value.Contains("OverUnder"))
                    {
                        ReportParameter p = new ReportParameter() { Name = "WFSFilterOverUnder", Visible = false };
                        params61.Add(p);
                    }
                    if (param.Value.Contains("AtWork"))
                    {
                        ReportParameter p = new ReportParameter() { Name = "WFSFilterAtWork", Visible = false };
                        params61.Add(p);
                    }
                    if (param.Value.Contains("onBreak"))
                    {
                        ReportParameter p = new ReportParameter() { Name = "WFSFilterBreaks", Visible = false };
                        params61.Add(p);
                    }
                    if (param.Value.Contains("Scheduled"))
                    {
                        // Unlike the other coverage filters, the shifts filter is added without
                        // Visible = false.
                        ReportParameter p = new ReportParameter() { Name = "WFSFilterShifts" };
                        params61.Add(p);
                    }
                }
            }
            return params61.ToString();
        }

        private static string RegenerateDetailCCSReportParameters(string parameters, DataTable breaks, DataTable shifts, DataTable timeoff)
        {
            //Possible Param values to check for any data coming from 5.8 backup
            if (!parameters.Contains("EventTypeID"))
                return parameters;

            Parameters params58 = new Parameters().LoadContent(parameters);
            Parameters params61 = new Parameters();

            //Old parameters
            //EmployeeID - same in 5.5
            //Device - same in 5.5
            //DeviceType - same in 5.5
            //EventShiftType - same in 5.5
            //EventTypeID - same in 5.5 but verification is required because values are different to use it now
            //Notes - same in 5.5

            //Current or New parameters for Detail Staff time report
            //EmployeeID - same in 6.1
            //Device - same in 6.1
            //DeviceType - same in 6.1
            //EventShiftType - same in 6.1
            //EventTypeID - same in 6.1
            //Notes - same in 6.1
            //FilterUnavailableEvents - New -Same as 'Unavailable:' param exists only( Can't be derived from old params as per offshore)
            //WFSFilterShiftEvents - New Same as 'Shifts:' param exists only (Can't be derived from old params as per offshore)
            //WFSFilterBreakEvents - New Same as 'Breaks:' param exists only (Can't be derived from old params as per offshore)
            //WFSFilterTimeOffEvents - New Same as 'Time Off:' param exists only (Can't be derived from old params as per offshore)

            //EmployeeID and Devices doesn't require separate regeneration as formats are still same in 5.8 and 6.1
            ReportParameter localParam = params58.Find("EmployeeID");
            ReportParameter p = new ReportParameter() { Name = localParam.Name, Value = localParam.Value, Value2 = localParam.Value2 };
            params61.Add(p);

            localParam = params58.Find("Device");
            p = new ReportParameter() { Name = localParam.Name, Value = localParam.Value, Value2 = localParam.Value2 };
            params61.Add(p);

            localParam = params58.Find("DeviceType");
            p = new ReportParameter() { Name = localParam.Name, Value = localParam.Value, Value2 = localParam.Value2 };
            params61.Add(p);

            //By default Filter will be applied to show Notes
            localParam = params58.Find("Notes");
            if (!localParam.Visible)
            {
                p = new ReportParameter() { Name = "FilterNotes", Visible = false };
                params61.Add(p);
            }

            //Unavailable events, verification
            localParam = params58.Find("EventShiftType");
            string eventShiftTypes = localParam.Value;
            // The old EventShiftType value is a set of letter flags: U for unavailable, S shifts,
            // B breaks, T time off. Each missing letter produces a hidden filter or an empty list
            // in the new parameters.
            if (!eventShiftTypes.Contains("U"))
            {
                p = new ReportParameter() { Name = "FilterUnavailableEvents", Visible = false };
                params61.Add(p);
            }

            string tempShiftTypesValue = string.Empty;
            string tempBreakTypesValue = string.Empty;
            string tempTimeOffTypesValue = string.Empty;

            localParam = params58.Find("EventTypeID");
            // The old EventTypeID value holds break, shift and time-off IDs together as one
            // comma-separated list. For example "a,b,c" where a is a break type and c a shift type
            // gives a break list of "a" and a shift list of "c".
            String[] evenTypeIDs = localParam.Value.Split(',');
            string records = localParam.Value2;

            //Possible cases: ID coming from value could be of BreakType, ShiftType or TimeOffType
            //Based on that value we need to segregate them, as it has all IDs together
            foreach (string evenTypeID in evenTypeIDs)
            {
                // Single quotes are doubled so an ID can be embedded in a DataTable.Select filter
                // string without ending the literal early. The original ID, not the escaped one,
                // is what gets appended to the lists.
                string filterValue = evenTypeID.Replace("'", "''");
                // Check for Break types
                if (breaks.Select(string.Format("BreakTypeID = '{0}'", filterValue)).Count() > 0)
                    tempBreakTypesValue += evenTypeID + ',';
                // Check for shift types
                if (shifts.Select(string.Format("ShiftTypeID = '{0}'", filterValue)).Count() > 0)
                    tempShiftTypesValue += evenTypeID + ',';
                // Check for Timeoff types
                if (timeoff.Select(string.Format("TimeOffTypeID = '{0}'", filterValue)).Count() > 0)
                    tempTimeOffTypesValue += evenTypeID + ',';
            }

            //Cut comma at the end if exists and make the value clean
            tempBreakTypesValue = tempBreakTypesValue.EndsWith(",") ? tempBreakTypesValue.Substring(0, tempBreakTypesValue.Length - 1) : tempBreakTypesValue;
            // Every appended ID is followed by a comma, so only one trailing comma ever needs
            // removing. A list with no matches stays empty.
            tempShiftTypesValue = tempShiftTypesValue.EndsWith(",") ? tempShiftTypesValue.Substring(0, tempShiftTypesValue.Length - 1) : tempShiftTypesValue;
            tempTimeOffTypesValue = tempTimeOffTypesValue.EndsWith(",") ? tempTimeOffTypesValue.Substring(0, tempTimeOffTypesValue.Length - 1) : tempTimeOffTypesValue;

            //Assigning them to new parameters, New parameters are based on CCSFilterID methodology
            //And also they are made to false by default and the actual value positions are being retained from old parameters to identify 
            //Which ID belongs to which step in analysis of values of new parameters
            p = new ReportParameter()
            {
                Name = "WFSFilterShiftEvents",
                Visible = false,
                Value = !eventShiftTypes.Contains("S") ? string.Empty : tempShiftTypesValue,
                Value2 = records
            };
            params61.Add(p);

            p = new ReportParameter()
            {
                Name = "WFSFilterBreakEvents",
                Visible = false,
                Value = !eventShiftTypes.Contains("B") ? string.Empty : tempBreakTypesValue,
                Value2 = records
            };
            params61.Add(p);

            p = new ReportParameter()
            {
                Name = "WFSFilterTimeOffEvents",
                Visible = false,
                Value = !eventShiftTypes.Contains("T") ? string.Empty : tempTimeOffTypesValue,
                Value2 = records
            };
            params61.Add(p);
            return params61.ToString();
        }

        private static void RepairEmployeeEmailAddresses(DataSet aTransformedData)
        {
            DataSetUtil.ForEachRowInTable(
                aTransformedData
                , cEmployeeTable
                , aEmployeeRow =>
                {
                    // Matches a value made of exactly two single-quote characters and replaces it
                    // with an empty string. Other values, including null, are left as they are.
                    if (aEmployeeRow["EmailAddress"].ToString() == "''")
                    {
                        aEmployeeRow["EmailAddress"] = string.Empty;
                    }
                });
        }

        #region Constants

        private const string cComputerTable = "tblEnterprise_Computer";
        private const string cWallBorderTable = "tblWallBoarder_Service";
        private const string cMediaServerTable = "tblEnterpriseConfig_Node";
        private const string cPresenceTable = "tblConfig_OCSACDPresenceState";
        private const string cName = "Name";
        private const string cEnterpriseTable = "tblEnterpriseConfig_Enterprise";
        private const string cEmployeeTable = "tblConfig_Employee";

        private const string cMediaServerRefId = "FKNode";

        private const string cPkey = "Pkey";

        #endregion
    }
}
