using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transforms from v5.7 to v5.8, focusing on FK Columns.
    /// </summary>
    internal class Version5_7GATransformer : TransformerBase
    {
        private const int AccessMaskYSC = 0x8;
        private const int AccessMaskYSE = 0x10;

        /// <summary>
        /// Transformations are:
        /// 1.  Rename tblConfig_Extension.FKExtensionType value of "2" to "1"
        /// 2.  Corrective Measure for DNIS Records which set their FKNode col to be Empty Guid
        /// 3.  Updates role settings to match the 5.8 transformations.
        /// </summary>
        /// <param name="aRawData"></param>
        /// <param name="aTransformedData"></param>
        override protected void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            // Extension types are corrected first, then DNIS nodes are fixed and roles are updated
            // before roles are checked against card design lists.
            ModifyFKExtension(aTransformedData);
            FixDNISNodeIsEmptyGuid(aTransformedData);
            UpdateUserRoles(aTransformedData);
            RemoveOrphanedRDLReports(aTransformedData);
            CheckSecurityCardList(aTransformedData);
            TransformUtil.RemoveCustomerReports(aTransformedData);
            UpdateFlexExecuteString(aTransformedData);
        }

        /// <summary>
        /// Is the bit set
        /// </summary>
        /// <param name="accessMask">accessMask</param>
        /// <param name="bitMask">bitMask</param>
        /// <returns>true or false</returns>
        private static bool CanAccess(int accessMask, int bitMask)
        {
            // Returns true only when every bit of bitMask is set; for example, mask 0x18 with bit
            // 0x8 gives true, and mask 0x10 with bit 0x8 gives false.
            return (accessMask & bitMask) == bitMask;
        }

        /// <summary>
        /// Update the user roles to match 5.8
        /// </summary>
        /// <param name="aTransformedData">The data set to be transformed</param>
        private static void UpdateUserRoles(DataSet aTransformedData)
        {    
            if (aTransformedData.Tables.Contains("tblSecurity_Role"))
            {
                foreach (DataRow lRow in aTransformedData.Tables["tblSecurity_Role"].Rows)
                {
                    // Skip administrator.
                    if (!lRow["Pkey"].ToString().Equals("a555aa3b-71db-4bee-93bd-871a45322d36"))
                    {
                        // The column is unboxed as int before the enum cast, so the stored value
                        // must be an Int32.
                        SecurityRoleType lRoleType = (SecurityRoleType)(int)lRow["RoleType"];

                        // If its a system type(Admin still is), row set it to local administrator.
                        if ((bool)lRow["IsSystem"] == true && (lRoleType != SecurityRoleType.SalesEnablement && lRoleType != SecurityRoleType.Monitoring))
                        {
                            lRow["RoleType"] = SecurityRoleType.LocalAdmin;
                            lRow["RoleName"] = Properties.Resources.LocalAdminTitle;
                            lRow["RoleDescription"] = Properties.Resources.LocalAdminDescription; 
                        }

                        // Convert YSC to YSD
                        if (UserRoleUtil.CanAccess(int.Parse(lRow["AccessMask"].ToString()), AccessMaskYSC))
                        {
                            lRow["MayManageDeviceConfig"] = SecurityPermission.Allow;
                        }

                        // Convert YSE to YSN
                        if (UserRoleUtil.CanAccess(int.Parse(lRow["AccessMask"].ToString()), AccessMaskYSE))
                        {
                            lRow["MayManageEnterpriseConfig"] = SecurityPermission.Allow;
                        }
                    }
                    else // ensure administrator's rights are not effected by future role changes.
                    {
                        // The administrator row gets AllowOverride instead of Allow for the same
                        // bits, while its role type and name are left unchanged.
                        if (UserRoleUtil.CanAccess(int.Parse(lRow["AccessMask"].ToString()), AccessMaskYSC))
                        {
                            lRow["MayManageDeviceConfig"] = SecurityPermission.AllowOverride;
                        }

                        // Convert YSE to YSN
                        if (UserRoleUtil.CanAccess(int.Parse(lRow["AccessMask"].ToString()), AccessMaskYSE))
                        {
                            lRow["MayManageEnterpriseConfig"] = SecurityPermission.AllowOverride;
                        }
                    }
                }
            }    
        }

        /// <summary>
        /// Scrub any reports where the base report has been wiped out.
        /// </summary>
        /// <param name="aDataSet">aDataSet</param>
        private static void RemoveOrphanedRDLReports(DataSet aDataSet)
        {
            if (aDataSet.Tables.Contains("tblReport_SubmitRDLReport"))
            {
                for (int i = aDataSet.Tables["tblReport_SubmitRDLReport"].Rows.Count - 1; i >= 0; i--)
                {
                    string lFKBaseReport = aDataSet.Tables["tblReport_SubmitRDLReport"].Rows[i]["FKBaseReport"].ToString();
                    // Assumes tblReport_Base exists whenever tblReport_SubmitRDLReport does; the
                    // loop runs backwards so that Delete does not shift the indexes still to be
                    // visited.
                    if (aDataSet.Tables["tblReport_Base"].Select(string.Format("Pkey = '{0}'", lFKBaseReport)).Length == 0)
                    {
                        aDataSet.Tables["tblReport_SubmitRDLReport"].Rows[i].Delete();   
                    }
                }
            }
        }

        /// <summary>
        /// Gets all VoiceNode level rows ordered by last modified time
        /// </summary>
        /// <param name="aTransformedData">The input DataSet</param>
        /// <returns>A list of DataRows</returns>
        private static List<DataRow> getVoiceNodeRows(DataSet aTransformedData)
        {
            // The result is ordered by ModifiedOn ascending, so the earliest modified voice node
            // is always tried first.
            return aTransformedData.Tables["tblEnterpriseConfig_Node"].AsEnumerable().ToList()
                                   .Where(lCurrentNodeRow => (lCurrentNodeRow["FKNodeType"].Equals(2) ||
                                                              lCurrentNodeRow["FKNodeType"].Equals(3) ||
                                                              lCurrentNodeRow["FKNodeType"].Equals(4) ||
                                                              lCurrentNodeRow["FKNodeType"].Equals(15) ||
                                                              lCurrentNodeRow["FKNodeType"].Equals(16) ||
                                                              lCurrentNodeRow["FKNodeType"].Equals(19))).OrderBy(lCurrentNodeRow => lCurrentNodeRow["ModifiedOn"]).ToList();
        }

        /// <summary>
        /// Scrub card design list reports
        /// </summary>
        /// <param name="aDataSet">dataset</param>
        private static void CheckSecurityCardList(DataSet aDataSet)
        {
            if (aDataSet.Tables.Contains("tblSecurity_CardDesignList"))
            {
                // Roles whose FKCardDesignList matches no card design list row are set to DBNull,
                // which keeps every remaining reference resolvable.
                for (int i = aDataSet.Tables["tblSecurity_Role"].Rows.Count - 1; i >= 0; i--)
                {
                    string lFKCardDesignList = aDataSet.Tables["tblSecurity_Role"].Rows[i]["FKCardDesignList"].ToString();
                    if (aDataSet.Tables["tblSecurity_CardDesignList"].Select(string.Format("Pkey = '{0}'", lFKCardDesignList)).Length == 0)
                    {
                        aDataSet.Tables["tblSecurity_Role"].Rows[i]["FKCardDesignList"] = DBNull.Value;
                    }
                }
            }
            else
            {
                // Without a card design list table no reference can resolve, so every role loses
                // its card design list.
                if (aDataSet.Tables.Contains("tblSecurity_Role"))
                {
                    for (int i = 0; i < aDataSet.Tables["tblSecurity_Role"].Rows.Count; i++)
                    {
                        aDataSet.Tables["tblSecurity_Role"].Rows[i]["FKCardDesignList"] = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// If we detect a DNIS with an FKNode of Empty Guid, this tries to fix it
        /// </summary>
        /// <param name="aTransformedData">The input DataSet</param>
        private static void FixDNISNodeIsEmptyGuid(DataSet aTransformedData)
        {
            DataTable lDNISTable = aTransformedData.Tables["tblConfig_DNIS"];

            // Confirm that we do have at least one voice node to check against
            bool voiceNodesExist = getVoiceNodeRows(aTransformedData).Any();
            // Without any voice node there is no candidate to assign, and First() below would
            // throw, so the whole fix is skipped.
            if (voiceNodesExist && lDNISTable != null && lDNISTable.Rows.Count > 0)
            {
                // Iterate through the DNIS table
                for (int i = 0; i < lDNISTable.Rows.Count; i++)
                {
                    // Check this row's FKNode column
                    DataRow lRow = lDNISTable.Rows[i];
                    // The candidate list is rebuilt for every row because the loop below removes
                    // entries from it; a shared list would run short for later rows.
                    List<DataRow> lVoiceNodes = getVoiceNodeRows(aTransformedData);
                    // Only an exact Guid.Empty value is matched; a null FKNode is left as it is.
                    if (lRow["FKNode"].Equals(Guid.Empty))
                    {
                        Logger.Log(Level.WARN, "Detected DNIS record with FKNode value of Empty Guid: Pkey: {0} Reporting: {1} FKNode: {2}", lRow["Pkey"], lRow["Reporting"], lRow["FKNode"]);

                        // If that row does have Empty Guid as its value, loop over potential voice nodes to see if we violate the new unique index
                        bool lViolatesUniqueIndex;
                        do
                        {
                            // Set it to the current candidate
                            lRow["FKNode"] = lVoiceNodes.First()["Pkey"];

                            // Keep going until we no longer violate the uniqueness, leaving the first untouched as the priority
                            lVoiceNodes.RemoveAt(0);
                            // Each candidate node is tried in ModifiedOn order; the loop stops at
                            // the first node whose pairing with this row's Reporting value is not
                            // already used by another DNIS row, or when candidates run out,
                            // leaving the last node tried in place.
                            lViolatesUniqueIndex = lDNISTable.AsEnumerable().Where(dr => !ReferenceEquals(dr, lRow) && dr["FKNode"].Equals(lRow["FKNode"]) && dr["Reporting"].Equals(lRow["Reporting"])).Any();
                        } while (lVoiceNodes.Any() && lViolatesUniqueIndex);

                        // This will occur if we've run out of still-unused candidates
                        if (lViolatesUniqueIndex)
                        {
                            // Adjust the reporting number by successively adding international asterisk/number-sign suffix
                            do
                            {
                                // Appends "*" unless the value already ends in "*", in which case
                                // it appends "#", so "100" becomes "100*", then "100*#", then
                                // "100*#*", until no other row shares the same FKNode and
                                // Reporting pair.
                                lRow["Reporting"] = lRow["Reporting"] + (lRow["Reporting"].ToString().EndsWith("*") ? "#" : "*");
                            } while (lDNISTable.AsEnumerable().Where(dr => !ReferenceEquals(dr, lRow) && dr["FKNode"].Equals(lRow["FKNode"]) && dr["Reporting"].Equals(lRow["Reporting"])).Any());
                        }

                        // Log the fix for future reference
                        Logger.Log(Level.WARN, "Fixed DNIS record values: Pkey: {0} Reporting: {1} FKNode: {2}", lRow["Pkey"], lRow["Reporting"], lRow["FKNode"]);
                    }
                }
            }
        }

        private static void ModifyFKExtension(DataSet aTransformedData)
        {
            DataTable lTable = aTransformedData.Tables["tblConfig_Extension"];

            if (lTable != null && lTable.Columns.Contains("FKExtensionType"))
            {
                foreach (DataRow lRow in lTable.Rows)
                {
                    int lFKExtType = Convert.ToInt32(lRow["FKExtensionType"]);
                    // Only the value 2 is changed; every other type, and any value Convert.ToInt32
                    // can read, passes through untouched.
                    if (lFKExtType == 2)
                        lRow["FKExtensionType"] = 1;
                }
            }
        }

        /// <summary>
        /// Transforms the raw ExecuteString column to to the new format introduced in 6.2.0
        /// </summary>
        /// <param name="dataSet">The incoming dataset</param>
        private static void UpdateFlexExecuteString(DataSet dataSet)
        {
            if (dataSet.Tables.Contains("tblReport_SubmitFlexibleReport"))
            {
                // Rows whose ExecuteString already starts with an XML declaration, or that have a
                // StartDate, are treated as converted and skipped.
                DataRow[] lFlexRows = dataSet.Tables["tblReport_SubmitFlexibleReport"].Select(string.Format("ExecuteString not like '{0}%' AND StartDate is null", "<?xml "));
                foreach (DataRow lFlexRow in lFlexRows)
                {
                    Parameters lParams = new Parameters();
                    lParams = lParams.LoadContent(lFlexRow["ExecuteString"].ToString());
                    lFlexRow["ExecuteString"] = lParams.ToString();
                    // Name, Reporting and MediaserverName are filled only when FullName is empty,
                    // so values that already exist are kept.
                    if (lFlexRow["FullName"] == DBNull.Value)
                    {
                        string localName, reportingName, mediaserverName;
                        getReportProperties(lParams, dataSet, out localName, out reportingName, out mediaserverName);
                        lFlexRow["FullName"] = localName;
                        lFlexRow["Reporting"] = reportingName;
                        lFlexRow["MediaserverName"] = mediaserverName;
                    }
                }
            }
        }

        private static void getReportProperties(IEnumerable<ReportParameter> reportParams, DataSet dataSet, out string name, out string reporting, out string msname)
        {
            name = reporting = msname = string.Empty;
            foreach (ReportParameter lParam in reportParams)
            {
                // if its a device...
                if (lParam.Name.StartsWith("FKDevice_"))
                {
                    // A parameter value that is not a GUID throws here and stops the
                    // transformation.
                    var lDevicePkey = new Guid(lParam.Value);

                    // ...And its not 'All'...
                    if (!lDevicePkey.Equals(Guid.Empty))
                    {
                        string lTableName = lParam.Name.Replace("FKDevice_", "tblConfig_");
                        // The VoiceExt replacement runs first, so a VoiceExtGroup name is already
                        // ExtensionGroup by the next line.
                        lTableName = lTableName.Contains("VoiceExt") ? lTableName.Replace("VoiceExt", "Extension") : lTableName;
                        lTableName = lTableName.Contains("VoiceExtGroup") ? lTableName.Replace("VoiceExtGroup", "ExtensionGroup") : lTableName;

                        // ... And table exists...
                        if (dataSet.Tables.Contains(lTableName))
                        {
                            // ...Get its lookup string, and add to the matching property field
                            string deviceProperty, deviceReporting, deviceMSName;
                            TransformUtil.ExtractDevicePropertyInfo(dataSet, lTableName, lParam.Value, out deviceProperty, out deviceReporting, out deviceMSName);
                            // Each matching device adds a leading space, so the joined strings
                            // start with " " whenever at least one device is found, and stay empty
                            // otherwise.
                            name = name + " " + deviceProperty;
                            reporting = reporting + " " + deviceReporting;
                            msname = msname + " " + deviceMSName;
                        }
                    }
                }
            }
        }
    }
}
