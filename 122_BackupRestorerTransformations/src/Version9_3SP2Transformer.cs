/*
 * Merges two older SpecialDeviceDNs settings rows in the ApplicationConfigurationSettings table of
 * the transformed backup data into one row under a new section group. Transform runs only this
 * migration, on the transformed set, and ignores the raw set. Each old row that is found has its
 * comma-separated value split, trimmed and added to a shared pool, and then the row is deleted. If
 * at least one old row existed, the pooled entries are de-duplicated and written as a single new
 * row. If the table is missing, nothing changes.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    class Version9_3SP2Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 9.3.2.0");
            MigrateSpecialDNsSettings(transformedData);
        }

        private void MigrateSpecialDNsSettings(DataSet dataSet)
        {
            Logger.Log(Level.Info, "Migrating SpecialDNs Settings");

            // Pool of entries from both old rows, in the order they are found: the data-analysis
            // row's entries first, then the routing row's.
            List<string> combinedDNs = new List<string>();
            if (dataSet.Tables.Contains("ApplicationConfigurationSettings"))
            {
                DataTable applicationConfigurationSettings = dataSet.Tables["ApplicationConfigurationSettings"];

                // Both lookups run before either Delete call, because reading a column of a row in
                // the Deleted state throws. Finding the second row after the first was deleted
                // would hit that row during enumeration. FirstOrDefault takes only the first
                // match, so any further duplicate rows are left as they are.
                DataRow dataAnalystServiceSpecialDevicesRow = applicationConfigurationSettings.AsEnumerable()
                    .FirstOrDefault(s => s["SectionGroup"].ToString() ==
                                         "jaltaRen.BAL.DataAnalysis.Properties.Settings" &&
                                         s["Name"].ToString() == "SpecialDeviceDNs");

                DataRow routerServiceSpecialDevicesRow = applicationConfigurationSettings.AsEnumerable()
                    .FirstOrDefault(s => s["SectionGroup"].ToString() ==
                                         "Elderix.Routing.Common.Properties.Settings" &&
                                         s["Name"].ToString() == "SpecialDeviceDNs");

                if (dataAnalystServiceSpecialDevicesRow != null)
                {
                    Logger.Log(Level.Info,
                        "Old enteprise service SpecialDeviceDNs setting found for jaltaRen.BAL.DataAnalysis.Properties.Settings. Parsing value...");
                    // A DBNull value becomes an empty string through ToString, so a null database
                    // value lands in the empty branch below.
                    string dnValue = dataAnalystServiceSpecialDevicesRow["Value"] != null ? dataAnalystServiceSpecialDevicesRow["Value"].ToString() : string.Empty;
                    if (!string.IsNullOrEmpty(dnValue))
                    {
                        // Entries are split on commas and trimmed, so "100, 200" yields
                        // "100" and "200".
                        string[] dns = dnValue.Split(',').Select(d => d.Trim()).ToArray();
                        Logger.Log(Level.Info, $"Adding {dns.Length} special device values..");
                        combinedDNs.AddRange(dns);
                    }
                    else
                    {
                        Logger.Log(Level.Info,
                            "The jaltaRen.BAL.DataAnalysis.Properties.Settings SpecialDeviceDNs setting is empty. Nothing to parse.");
                    }

                    // The old row is deleted whether or not its value held entries, so an empty
                    // setting is still retired.
                    dataAnalystServiceSpecialDevicesRow.Delete();
                }
                else
                {
                    Logger.Log(Level.Info,
                        "Backup does not contain jaltaRen.BAL.DataAnalysis.Properties.Settings SpecialDeviceDNs Setting");
                }

                if (routerServiceSpecialDevicesRow != null)
                {
                    Logger.Log(Level.Info,
                        "Old router service SpecialDeviceDNs setting found for  Elderix.Routing.Common.Properties.Settings. Parsing value...");
                    string dnValue = routerServiceSpecialDevicesRow["Value"] != null ? routerServiceSpecialDevicesRow["Value"].ToString() : string.Empty;
                    if (!string.IsNullOrEmpty(dnValue))
                    {
                        string[] dns = dnValue.Split(',').Select(d => d.Trim()).ToArray();
                        Logger.Log(Level.Info, $"Adding {dns.Length} special device values..");
                        combinedDNs.AddRange(dns);
                    }
                    else
                    {
                        Logger.Log(Level.Info,
                            "The Elderix.Routing.Common.Properties.Settings SpecialDeviceDNs setting is empty. Nothing to parse.");
                    }

                    routerServiceSpecialDevicesRow.Delete();
                }
                else
                {
                    Logger.Log(Level.Info,
                        "Backup does not contain a Elderix.Routing.Common.Properties.Settings SpecialDeviceDNs setting");
                }

                // The new row is written when at least one old row existed, even if both were
                // empty; in that case Join over an empty pool stores an empty string as Value.
                if (dataAnalystServiceSpecialDevicesRow != null || routerServiceSpecialDevicesRow != null)
                {
                    // Distinct compares exactly and keeps the first occurrence of each entry. For
                    // example, "100, 200" plus "200,300" pools to 100, 200, 200, 300, which
                    // reduces to 100, 200, 300 and is stored as "100,200,300".
                    List<string> distinctDNs = combinedDNs.Distinct().ToList();
                    Logger.Log(Level.Info, $"Found a total of {distinctDNs.Count} distinct special device values.");

                    Logger.Log(Level.Info,
                        "Consolidating jaltaRen.BAL.DataAnalysis.Properties.Settings.SpecialDeviceDNs and Elderix.Routing.Common.Properties.Settings.SpecialDeviceDNs into new setting jaltaRen.Framework.ContactCenterManagement.Properties.Settings.SpecialDeviceDNs ...");
                    Logger.Log(Level.Info,
                        "Adding GlobalAppSetting: SectionGroup: [jaltaRen.Framework.ContactCenterManagement.Properties.Settings] Name [SpecialDeviceDNs] Value [{0}] Description [This is a comma separated list of DNs(no spaces)].",
                        string.Join(",", distinctDNs));

                    // NewRow builds a detached row from the table's schema, so every column set
                    // below must exist there or the assignment throws. The row joins the table
                    // only at Rows.Add.
                    DataRow newDataRow = applicationConfigurationSettings.NewRow();

                    // A fresh key is made on each run; the row gets an empty Application and empty
                    // client ids.
                    newDataRow["Pkey"] = Guid.NewGuid();
                    newDataRow["Application"] = String.Empty;
                    newDataRow["SectionGroup"] = "jaltaRen.Framework.ContactCenterManagement.Properties.Settings";
                    newDataRow["Name"] = "SpecialDeviceDNs";
                    newDataRow["Value"] = string.Join(",", distinctDNs);
                    newDataRow["Description"] = "This is a comma separated list of DNs (no spaces)";
                    // CreatedOn and ModifiedOn come from separate UtcNow reads, so they can differ
                    // slightly.
                    newDataRow["CreatedOn"] = DateTime.UtcNow;
                    newDataRow["CreatedBy"] = "Backup Restorer";
                    newDataRow["ModifiedOn"] = DateTime.UtcNow;
                    newDataRow["ModifiedBy"] = "Backup Restorer";
                    newDataRow["CreatedByClientId"] = Guid.Empty;
                    newDataRow["ModifiedByClientId"] = Guid.Empty;

                    applicationConfigurationSettings.Rows.Add(newDataRow);
                }
            }
            else
            {
                Logger.Log(Level.Info, "Backup does not contain Application Settings");
            }
        }
    }
}
