/*
 * Clean-up steps applied to a restored configuration backup before it is used. It deletes
 * make-busy and DND reason code rows selected by fixed Reporting values. It strips OPUS from the
 * codec lists of SIP media servers. It turns off the real-time and costed flags on AppServer port
 * extensions. Each step checks that its table exists, works on the transformed DataSet and logs
 * what it changes. The steps share no state.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    class Version9_1Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 9.1.0.0");
            RemoveSkypeMakeBusyCodes(transformedData);
            RemoveSkypeDNDCodes(transformedData);
            RemoveOpusCodecs(transformedData);
            DisableAppServerPorts(transformedData);
        }

        /// <summary>
        /// Only extensions of type AppServerPort are changed. Rows that already have both flags off
        /// are neither logged nor rewritten. A missing extension table is skipped without a log
        /// line.
        /// </summary>
        private void DisableAppServerPorts(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Disabling AppServer Ports");
            if (transformedData.Tables.Contains("tblconfig_extension"))
            {
                transformedData.Tables["tblconfig_extension"].AsEnumerable().ForEach(row =>
                {
                    if ((ExtensionType)row[Extension.Properties.ExtType.FieldName] == ExtensionType.AppServerPort)
                    {
                        if ((bool)row[Extension.Properties.IsRealTime.FieldName] ||
                            (bool)row[Extension.Properties.IsCosted.FieldName])
                        {
                            Logger.Log(this, Level.Info, "Disabling AppServer Port {0}",
                                row[Extension.Properties.Reporting.FieldName].ToString());
                            row[Extension.Properties.IsRealTime.FieldName] = 0;
                            row[Extension.Properties.IsCosted.FieldName] = 0;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Removes one OPUS entry pattern from the comma-separated codec list and writes the result
        /// back. Empty or null lists are left alone.
        /// </summary>
        private void RemoveOpusCodecs(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Removing OPUS codecs from Sip Media Servers");
            if (transformedData.Tables.Contains("tblEnterpriseConfig_Node_Attributes_SIP"))
            {
                transformedData.Tables["tblEnterpriseConfig_Node_Attributes_SIP"].AsEnumerable().ForEach(row =>
                {
                    string CodecsSupported = row["AudioCodecsSupported"].ToString();
                    if (!string.IsNullOrEmpty(CodecsSupported) && CodecsSupported.Contains("OPUS"))
                    {
                        // The branch decides which comma goes with the entry, so that no stray
                        // comma is left. For example, "OPUS,G711" becomes "G711".
                        if (CodecsSupported.StartsWith("OPUS,"))
                        {
                            CodecsSupported = CodecsSupported.Replace("OPUS,", string.Empty);
                        }
                        else if (CodecsSupported.EndsWith(",OPUS") || CodecsSupported.Contains(",OPUS,"))
                        {
                            // The leading comma is removed with the entry. "G711,OPUS" becomes
                            // "G711", and "G711,OPUS,G729" becomes "G711,G729".
                            CodecsSupported = CodecsSupported.Replace(",OPUS", string.Empty);
                        }
                        else
                        {
                            // Only the case with no neighbouring comma is left, for example "OPUS"
                            // on its own, which becomes an empty string.
                            CodecsSupported = CodecsSupported.Replace("OPUS", string.Empty);
                        }
                        row["AudioCodecsSupported"] = CodecsSupported;
                    }
                }); 
            }
            else
            {
                Logger.Log(this, Level.Info, "Backup contains no Sip Media Servers");
            }

        }

        private void RemoveSkypeMakeBusyCodes(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Removing Skype MakeBusy Codes");
            if (transformedData.Tables.Contains("tblConfig_MakeBusyReasonCode"))
            {
                // Reporting values are compared as strings, so only rows whose Reporting text is
                // exactly "-5" or "-6" are removed.
                var skypemkb = new [] { "-5", "-6" };
                // Calling ToList before Delete lets rows be deleted without changing the sequence
                // being enumerated.
                var makebusyreasoncodes =
                            transformedData.Tables["tblConfig_MakeBusyReasonCode"].Rows.Cast<DataRow>()
                                .Where(x => skypemkb.Contains(x["Reporting"].ToString()))
                                .ToList();
                if (makebusyreasoncodes.Any())
                {
                    makebusyreasoncodes.ForEach(x =>
                    {
                        Logger.Log(this, Level.Info, "Removing Skype MakeBusy Code ({0} - {1})",
                            x["Reporting"].ToString(), x["Name"].ToString());
                        // Delete marks existing rows as deleted. Rows that were only added are
                        // removed from the table.
                        x.Delete();
                    });
                }
                else
                {
                    Logger.Log(this, Level.Info, "No Skype MakeBusy Codes found");
                }
            }
        }

        private void RemoveSkypeDNDCodes(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Removing Skype DND Codes");
            if (transformedData.Tables.Contains("tblConfig_DNDReasonCode"))
            {
                // This works like the make-busy removal, but only Reporting "-1" is matched.
                var dndReasonCodes =
                            transformedData.Tables["tblConfig_DNDReasonCode"].Rows.Cast<DataRow>()
                                .Where(x => x["Reporting"].ToString() == "-1")
                                .ToList();
                if (dndReasonCodes.Any())
                {
                    dndReasonCodes.ForEach(x =>
                    {
                        Logger.Log(this, Level.Info, "Removing Skype Dnd Code ({0} - {1})",
                            x["Reporting"].ToString(), x["Name"].ToString());
                        x.Delete();
                    });
                }
                else
                {
                    Logger.Log(this, Level.Info, "No Skype DND Codes found");
                }
            }
        }
    }
}
