using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Data;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Restore-time step that fills the columns added in 9.4 on the transformed data set: outgoing
    /// mail protocol, scheduled report classification codes, and login attempt defaults.
    /// </summary>
    class Version9_4Transformer : TransformerBase
    {
        const string cConfigAttributesUserEmployeeTableName = "tblConfig_Attributes_User_Employee";
        const string cSmtpServersTableName = "tblSmtpServers";

        const string EwsServerProtocol = "EWS";
        const string ImapServerProtocol = "IMAP";
        const string SmtpServerProtocol = "SMTP";

        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 9.4.0.0");

            // Each step only fills values that are still DBNull or missing, so running the chain
            // again over the same data leaves filled rows unchanged.
            SetOutgoingServerProtocol(rawData, transformedData);
            CheckScheduledCDRReportsForClassCodes(transformedData);
            SetForceChangePasswordAndFailedLoginAttemptCount(transformedData);
        }

        /// <summary>
        /// Checks all scheduled CDR reports and adds the classification codes if needed. This is so prev version reports
        /// of this type automatically get the new columns instead of having to delete and recreate or modify them.
        /// </summary>
        /// <param name="aTransformedData"></param>
        private void CheckScheduledCDRReportsForClassCodes(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Check Scheduled CDR Reports For Class Codes");

            if(aTransformedData.Tables.Contains("tblReport_Base"))
            {
                // Only report type 823 is touched; the row check inside repeats the filter on the
                // string form of FKReport.
                foreach (var st in DataSetUtil.SelectByColumn(aTransformedData.Tables["tblReport_Base"], "FKReport", "823").ToList())
                {
                    if (st["FKReport"].ToString() == "823")
                    {
                        Parameters pr = new Parameters();
                        pr = pr.LoadContent(st["ReportParameters"].ToString());
                        ReportParameter rp = pr.Find("ConversationDispositions");
                        if (rp != null)
                        {
                            // Value is a comma list of disposition ids; "8" gains ",19". The test
                            // compares whole ids, so "18" or "28" do not count as "8", and an
                            // existing "119" does not count as "19".
                            var dispositionIds = rp.Value.Split(',').Select(s => s.Trim()).ToArray();
                            if (dispositionIds.Contains("8") && !dispositionIds.Contains("19"))
                            {
                                Logger.Log(Level.Debug, string.Format("Version9_4Transformer.CheckScheduledCDRReportsForClassCode Updating report [{0}] to include classification codes", st["Pkey"].ToString()));
                                rp.Value += string.Format(",{0}", "19");
                            }

                            // Display labels are kept in step with Value, e.g. "Account Code"
                            // becomes "Account Code,Classification Code".
                            if (rp.Display.Contains("Account Code") && !rp.Display.Contains("Classification Code"))
                            {
                                rp.Display += string.Format(",{0}", "Classification Code");
                            }
                            // The parameters are written back only when ConversationDispositions
                            // exists; other 823 rows keep their stored text.
                            st["ReportParameters"] = pr.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the OutgoingServerProtocol column to table tblSmtpServers. This cannot be null, tries to figure the right value based on IncommingServerProtocol which has also been introduced in 9.4
        /// This works assuming that we dont extended the protocol list and set the same values, otherwise TransformUtil.GetCompatibleRowFromMap should be used to defined custom from and to for each protocol
        /// </summary>
        /// <param name="rawData"></param>
        /// <param name="transformedData"></param>
        private void SetOutgoingServerProtocol(DataSet rawData, DataSet transformedData)
        {
            // ToList takes a snapshot so rows can be written inside the ForEach. Rows that already
            // hold a value are left as restored.
            transformedData.Tables[cSmtpServersTableName].AsEnumerable().ToList().ForEach(row => 
            {
                if (row["OutgoingServerProtocol"] == DBNull.Value)
                {
                    if (row["IncommingServerProtocol"].ToString().Trim() == EwsServerProtocol)
                    {
                        row["OutgoingServerProtocol"] = EwsServerProtocol;
                    }
                    else if (row["IncommingServerProtocol"].ToString().Trim() == ImapServerProtocol)
                    {
                        // IMAP incoming is paired with SMTP outgoing, while EWS uses EWS both
                        // ways. Any other incoming value leaves OutgoingServerProtocol as DBNull.
                        row["OutgoingServerProtocol"] = SmtpServerProtocol;
                    }
                }
            });
        }

        /// <summary>
        /// Gives restored employees the defaults for the new login columns: no forced password
        /// change and a zero failed-attempt count. Existing values are kept.
        /// </summary>
        private void SetForceChangePasswordAndFailedLoginAttemptCount(DataSet transformedData)
        {
            transformedData.Tables[cConfigAttributesUserEmployeeTableName].AsEnumerable().ToList().ForEach(row =>
            {
                if (row["ForceChangePassword"] == DBNull.Value)
                {
                    row["ForceChangePassword"] = false;
                }
                if (row["FailedLoginAttemptCount"] == DBNull.Value)
                {
                    row["FailedLoginAttemptCount"] = 0;
                }
            });
        }
    }
}
