/*
 * Upgrades data from a restored backup to the 9.5 layout by reading the raw DataSet to decide
 * values and writing them into the transformed DataSet. Transform runs four independent steps in a
 * fixed order. Stored call recording credentials are re-secured only for backups older than 9.5.
 * The CloudLinkChatEnabled and AuthenticationType values are derived only when the raw tables lack
 * those columns. Default HPiQ subroutines and a callback workflow are created, and the workflow's
 * XAML template on disk is rewritten to point at the subroutines' keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Activities.XamlIntegration;
using System.Data;
using System.Xml;
using System.Xml.Linq;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.CallRecording;

namespace BackupRestorer.Transformations
{
    class Version9_5Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            // Only the HPiQ step wraps its own work in a catch-all, so an exception in any of the
            // first three steps stops the steps after it.
            Logger.Log(this, Level.Info, "Running Transformer 9.5.0.0");

            EncryptCallRecordingPasswords(transformedData);
            SetCloudLinkChatEnabled(rawData, transformedData);
            SetEnterpriseServerAuthenticationType(rawData, transformedData);

            CreateHPiQWorkflowsAndSubroutines(rawData, transformedData);

        }

        private bool ShouldEncryptCallRecordingPasswords()
        {
            bool shouldEncrypt = false;

            // For example, a restore from 9.4 (Major 9, Minor 4) or from any 8.x gives true, while
            // 9.5, 10.0 or a null RestoreVersion gives false.
            if (RestoreVersion != null && (RestoreVersion.Major < 9 || (RestoreVersion.Major == 9 && RestoreVersion.Minor < 5)))
            {
                shouldEncrypt = true;
            }

            return shouldEncrypt;
        }

        private void EncryptCallRecordingPasswords(DataSet transformedData)
        {
            // Backups from 9.5 or later, or with no known RestoreVersion, keep their stored
            // connection info unchanged.
            if (ShouldEncryptCallRecordingPasswords() == false)
            {
                return;
            }

            string tableName = "tblEnterpriseConfig_Node";
            string columnName = "CallRecorderConnectionInfo";
            string pkeyColumnName = "Pkey";

            // for each media server, unwrite the credentials and rewrap them
            foreach (DataRow row in transformedData.Tables[tableName].Rows)
            {
                // A DBNull column value becomes an empty string through ToString, so null and
                // empty connection info are both skipped.
                string ccConnectionInfo = row[columnName].ToString();
                if (string.IsNullOrEmpty(ccConnectionInfo))
                {
                    continue;
                }

                // The node key is parsed outside the try block, so only failures while securing or
                // writing the table are caught and logged below.
                Guid nodePkey = new Guid(row[pkeyColumnName].ToString());
                DataTable connTable = ConnectionUtil.Deserialize(ccConnectionInfo);
                if (connTable == null)
                {
                    continue;
                }

                try
                {
                    // The node's own Pkey is passed together with the flag true, and the returned
                    // table replaces the deserialized one.
                    connTable = MediaServerBase.SecureCallRecordingPassword(connTable, nodePkey, true);
                   
                    // write the new table
                    using (TextWriter tw = new StringWriter())
                    {
                        // The table is serialized back to XML text in the same column, replacing
                        // the previous connection info for this node.
                        connTable.WriteXml(tw);
                        row[columnName] = tw.ToString();
                    }
                }
                catch (Exception e)
                {
                    // On failure the row keeps its original value, and the loop goes on to the
                    // next node.
                    Logger.Log(Level.Warning, String.Format("Version9_5Transformer Exception encountered attempting to encrypt a call recording password. Please go to YourSite Explorer: Media Server: Call Recording tab and confirm your server's credentials. [{0}]", e.ToString()));
                    continue;
                }
            }
        }

        /// <summary>
        /// Sets the column "AuthenticationType".i.e. Windows or Basic into tblEnterpriseConfig_Enterprise. Based on the column "LoginWithAssociatedIdentity" in rawData .
        /// In 9.4 if LoginWithAssociatedIdentity was set to true "LoginWithAssociatedIdentity" is Windows or False we have Basic.
        /// AuthenticationType = 0   Windows
        /// AuthenticationType = 1     Basic
        /// </summary>
        /// <param name="transformedData"></param>
        private void SetEnterpriseServerAuthenticationType(DataSet aRawData, DataSet transformedData)
        {
            // Both DataSets must hold the enterprise table; if either is missing an error is
            // logged and nothing is changed.
            DataTable yTargetEnterprise = transformedData.Tables["tblEnterpriseConfig_Enterprise"];
            DataTable yRawEnterprise = aRawData.Tables["tblEnterpriseConfig_Enterprise"];
            if (yTargetEnterprise == null)
            {
                Logger.Log(this, Level.Error, "tblEnterpriseConfig_Enterprise is NULL in transformedData.");
                return;
            }
            if (yRawEnterprise == null)
            {
                Logger.Log(this, Level.Error, "tblEnterpriseConfig_Enterprise is NULL in aRawData.");
                return;
            }

            // The column is typed int. Once added, it holds DBNull in every row until a value is
            // written below.
            if (!yTargetEnterprise.Columns.Contains("AuthenticationType"))
            {
                DataColumn yAuthenticationType = new DataColumn("AuthenticationType", typeof(int));
                yTargetEnterprise.Columns.Add(yAuthenticationType);
                Logger.Log(this, Level.Info, "Add AuthenticationType column in tblEnterpriseConfig_Enterprise.");
            }
            // A value is derived only when the raw data has at least one enterprise row and no
            // AuthenticationType column of its own. Only row 0 of each table is used, and the
            // target table must also have a row 0.
            if (yRawEnterprise.Rows.Count > 0)
            {
                if (!yRawEnterprise.Columns.Contains("AuthenticationType"))
                {
                    // For example, LoginWithAssociatedIdentity true gives 0 (Windows) and false
                    // gives 1 (Basic).
                    if (Convert.ToBoolean(yRawEnterprise.Rows[0]["LoginWithAssociatedIdentity"]))
                    {
                        yTargetEnterprise.Rows[0]["AuthenticationType"] = 0;
                        Logger.Log(this, Level.Info, "Set AuthenticationType to Windows (0).");
                    }
                    else
                    {
                        yTargetEnterprise.Rows[0]["AuthenticationType"] = 1;
                        Logger.Log(this, Level.Info, "Set AuthenticationType to Basic (1).");
                    }
                }
            }
        }

        private void SetCloudLinkChatEnabled(DataSet aRawData, DataSet transformedData)
        {
            DataTable yTargetConfigEmployee = transformedData.Tables["tblConfig_Employee"];
            DataTable yRawConfigEmployee = aRawData.Tables["tblConfig_Employee"];
            if (yTargetConfigEmployee == null)
            {
                Logger.Log(this, Level.Error, "tblConfig_Employee is NULL in transformedData.");
                return;
            }
            if (yRawConfigEmployee == null)
            {
                Logger.Log(this, Level.Error, "tblConfig_Employee is NULL in aRawData.");
                return;
            }

            // When the raw employee table already has CloudLinkChatEnabled, the transformed values
            // are left as they are.
            if (!yRawConfigEmployee.Columns.Contains("CloudLinkChatEnabled"))
            {
                string yCloudLinkChatServerPkey = GetCloudLinkChatServerPkey(aRawData);

                // With no qualifying CloudLink chat node, every transformed employee row is set to
                // false.
                if (string.IsNullOrEmpty(yCloudLinkChatServerPkey))
                {
                    transformedData.Tables["tblConfig_Employee"].AsEnumerable().ToList().ForEach(employeeRow => employeeRow["CloudLinkChatEnabled"] = false);
                    return;
                }

                // Rows are read from the raw table but written by Pkey into the transformed table.
                // A raw employee with no matching transformed row is skipped in
                // SetCloudLinkChatEnabledColumn.
                aRawData.Tables["tblConfig_Employee"].AsEnumerable().ToList().ForEach(employeeRow =>
                    {
                        // An employee is enabled when they have a real-time agent on the chat
                        // node, or when they have a SupervisorLicenseType above 0 and a non-empty
                        // EmailAddress. For example, license type 1 with an email gives true, and
                        // license type 0 with no such agent gives false.
                        if (GetCloudLinkChatAgentRow(employeeRow, yCloudLinkChatServerPkey, aRawData) != null ||
                            ((int)employeeRow["SupervisorLicenseType"] > 0 && !string.IsNullOrEmpty((string)employeeRow["EmailAddress"])))
                        {
                            SetCloudLinkChatEnabledColumn(transformedData, (Guid)employeeRow["Pkey"], true);
                        }
                        else
                        {
                            SetCloudLinkChatEnabledColumn(transformedData, (Guid)employeeRow["Pkey"], false);
                        }
                    });
            }
        }

        private string GetCloudLinkChatServerPkey(DataSet aRawData)
        {
            // Picks the first node row whose FKNodeType equals a boxed Int32 14 and which has
            // CloudlinkEnabled true and IsHistorical false. It returns that row's Pkey as a
            // string, or an empty string when no row matches.
            var serverRow = aRawData.Tables["tblEnterpriseConfig_Node"].AsEnumerable().ToList()
                .Where(lCurrentNodeRow => 
                    lCurrentNodeRow["FKNodeType"].Equals(14) && 
                    (bool)lCurrentNodeRow["CloudlinkEnabled"] == true &&
                    (bool)lCurrentNodeRow["IsHistorical"] == false)
                .ToList().FirstOrDefault();

            if (serverRow != null)
            {
                return serverRow["Pkey"].ToString();
            }

            return string.Empty;
        }

        private DataRow GetCloudLinkChatAgentRow(DataRow employeeRow, string serverPkey, DataSet aRawData)
        {
            // Keys are compared as strings, because both sides go through ToString. The result is
            // the first real-time agent of this employee on the given node, or null.
            var agentRow = aRawData.Tables["tblConfig_Agent"].AsEnumerable().ToList()
                .Where(lCurrentAgentRow =>
                    lCurrentAgentRow["FKEmployee"].ToString().Equals(employeeRow["PKey"].ToString()) &&
                    (bool)lCurrentAgentRow["IsRealTime"] &&
                    lCurrentAgentRow["FKNode"].ToString().Equals(serverPkey));

            return agentRow.FirstOrDefault();
        }

        private void SetCloudLinkChatEnabledColumn(DataSet transformedData, Guid employeePkey, bool enabled)
        {
            // When no transformed row has this Pkey, nothing is set or logged.
            DataRow row = ApplicationDataUtil.FindByPkey(transformedData.Tables["tblConfig_Employee"], employeePkey);
            if (row != null)
            {
                row["CloudLinkChatEnabled"] = enabled;
                Logger.Log(this, Level.Info, string.Format("Set Employee [{0} {1}] CloudLinkChatEnabled column to {2}.", row["FirstName"], row["LastName"], enabled.ToString()));
            }
        }
        /// <summary>
        /// Returns early on a new install or when SIPCC is licensed. Otherwise it reuses or creates
        /// two HPiQ subroutines, then creates the HPiQ callback workflow only if its name is
        /// absent. Any exception is logged and ends the method, and a subroutine already added to
        /// the transformed data stays there.
        /// </summary>
        private void CreateHPiQWorkflowsAndSubroutines(DataSet aRawData, DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Starting CreateHPiQWorkflowsAndSubroutines");

            try
            {
                // Both ids are reassigned on every path that reaches the XAML edit, either to a
                // new Guid or to an existing row's Pkey.
                object defaultHPiqSaveCallbackSubroutineId = Guid.Empty.ToString();
                object defaultHPiqAgentAnsweringCallbackSubroutineId = Guid.Empty.ToString();

                if (TransformerChain.IsNewInstall || 
                    TransformUtil.GetLicenseInformation().IsLicensedForSIPCC)
                {
                    return;
                }

                // first make sure the table exists before attempting to select
                if (!aRawData.Tables.Contains("tblConfig_VWM_Callflow"))
                {
                    Logger.Log(Level.Error, "CreateHPiQWorkflowsAndSubroutines - The table tblConfig_VWM_Callflow does not exist");
                    return;
                }
                if (!aRawData.Tables.Contains("tblConfig_VWM_Subroutine"))
                {
                    Logger.Log(Level.Error, "CreateHPiQWorkflowsAndSubroutines - The table tblConfig_VWM_Subroutine does not exist");
                    return;
                }

                string defaultHPiqSaveCallbackSubroutineName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineHPiQCallbackSave);
                // Existence is judged by Name in the raw data, so a subroutine created earlier in
                // this run in the transformed data is not seen here.
                DataRow[] defaultHPiqSaveCallbackSubroutine = aRawData.Tables["tblConfig_VWM_Subroutine"].Select(string.Format("Name = '{0}'", defaultHPiqSaveCallbackSubroutineName));
                if(defaultHPiqSaveCallbackSubroutine.FirstOrDefault() == null)
                {
                    // create the new subroutine
                    Guid subroutinePkey = Guid.NewGuid();
                    Logger.Log(Level.Info, "CreateHPiQWorkflowsAndSubroutines - Creating Subroutine '{0}' ...", defaultHPiqSaveCallbackSubroutineName);
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, subroutinePkey, DefaultWorkflowProvider.DefaultWorkflow.SubroutineHPiQCallbackSave, WorkflowType.HPiQ, "tblConfig_VWM_Subroutine");
                    // The new Guid is kept so the workflow XAML below can refer to this
                    // subroutine.
                    defaultHPiqSaveCallbackSubroutineId = subroutinePkey; 
                }
                else
                {
                    Logger.Log(Level.Info, "CreateHPiQWorkflowsAndSubroutines - Subroutine '{0}' already exists, getting Pkey...", defaultHPiqSaveCallbackSubroutineName);
                    // The existing row's Pkey value is reused as is, so the workflow points at the
                    // subroutine already in the backup.
                    defaultHPiqSaveCallbackSubroutineId = defaultHPiqSaveCallbackSubroutine[0]["Pkey"];
                }

                string defaultHPiqAgentAnsweringCallbackSubroutineName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineHPiQCallbackAgentAnswer);
                DataRow[] defaultHPiqAgentAnsweringCallbackSubroutine = aRawData.Tables["tblConfig_VWM_Subroutine"].Select(string.Format("Name = '{0}'", defaultHPiqAgentAnsweringCallbackSubroutineName));
                if (defaultHPiqAgentAnsweringCallbackSubroutine.FirstOrDefault() == null)
                {
                    // create the new subroutine
                    Guid subroutinePkey = Guid.NewGuid();
                    Logger.Log(Level.Info, "CreateHPiQWorkflowsAndSubroutines - Creating Subroutine '{0}' ...", defaultHPiqAgentAnsweringCallbackSubroutineName);
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, subroutinePkey, DefaultWorkflowProvider.DefaultWorkflow.SubroutineHPiQCallbackAgentAnswer, WorkflowType.HPiQ, "tblConfig_VWM_Subroutine");
                    defaultHPiqAgentAnsweringCallbackSubroutineId = subroutinePkey; 
                }
                else
                {
                    Logger.Log(Level.Info, "CreateHPiQWorkflowsAndSubroutines - Subroutine '{0}' already exists, getting Pkey...", defaultHPiqAgentAnsweringCallbackSubroutineName);
                    defaultHPiqAgentAnsweringCallbackSubroutineId = defaultHPiqAgentAnsweringCallbackSubroutine[0]["Pkey"];
                }

                // create the new HPiQ workflow
                string defaultWorkflowName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.HPiQCallback);
                // The workflow is looked up by name in raw tblConfig_VWM_Callflow. If it is found,
                // neither the template file nor the callflow table is touched.
                DataRow[] defaultWorkflow = aRawData.Tables["tblConfig_VWM_Callflow"].Select(string.Format("Name = '{0}'", defaultWorkflowName));
                if (defaultWorkflow.FirstOrDefault() == null)
                {
                    Logger.Log(Level.Info, "CreateHPiQWorkflowsAndSubroutines - Creating Workflow '{0}' ...", defaultWorkflowName);

                    DefaultWorkflowProvider.DefaultWorkflow hpiqdefaultWorkflowType = DefaultWorkflowProvider.DefaultWorkflow.HPiQCallback;
                    string xamlPath = DefaultWorkflowProvider.GetXamlPath(hpiqdefaultWorkflowType);
                    string xaml = jaltaRen.Xml.Utilities.Workflow.WorkflowXmlServices.GetXML(jaltaRen.Xml.Utilities.Workflow.WorkflowXmlServices.LoadFromFile(xamlPath));

                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                    {
                        XElement e = XElement.Load(ms);  
                        // The element name is matched without case and without namespace. The
                        // search covers the descendants of the root's children, and only the first
                        // match is updated.
                        var subroutineReferneceElement = e.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == "connecttocalleractivity").FirstOrDefault();
                        if (subroutineReferneceElement != null)
                        {
                            // If the element lacks SubroutineRefID, Attribute returns null and
                            // SetValue throws. The outer catch then logs it, and no workflow is
                            // created.
                            subroutineReferneceElement.Attribute("SubroutineRefID").SetValue(defaultHPiqSaveCallbackSubroutineId);
                            Logger.Log(Level.Info, "CreateHPiQWorkflowsAndSubroutines - Updating Connect To Caller Activity to Default HPiQ Save Callback Subroutine: [{0}]", defaultHPiqSaveCallbackSubroutineId);
                        }
                        else
                        {
                            Logger.Log(Level.Error, "CreateHPiQWorkflowsAndSubroutines - Failed to find Connect To Caller Activity in xaml: [{0}]", xamlPath);
                        }

                        var subroutineElement = e.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == "subroutineactivity").FirstOrDefault();
                        if (subroutineElement != null)
                        {
                            // The agent-answer subroutine key goes into SubroutineId, while the
                            // save-callback key above goes into SubroutineRefID.
                            subroutineElement.Attribute("SubroutineId").SetValue(defaultHPiqAgentAnsweringCallbackSubroutineId);
                            Logger.Log(Level.Info, "CreateHPiQWorkflowsAndSubroutines - Updating Subroutine Activity to Default HPiQ Agent Answer Callback Subroutine: [{0}]", defaultHPiqAgentAnsweringCallbackSubroutineId);
                        }
                        else
                        {
                            Logger.Log(Level.Error, "CreateHPiQWorkflowsAndSubroutines - Failed to find Subroutine Activity in xaml: [{0}]", xamlPath);
                        }

                        // The edited tree is serialized back into the xaml string, which is then
                        // validated and written to disk.
                        xaml = e.ToString();
                        
                    }       
                    // validate the xaml to make sure it is valid          
                    Validate(xaml);

                    // save this xaml to disk
                    File.WriteAllText(xamlPath, xaml);

                    // This runs only after the edited XAML has passed Validate and been written
                    // back to xamlPath. A failed validation throws first, so neither the file nor
                    // the callflow table is changed.
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, Guid.NewGuid(), hpiqdefaultWorkflowType, WorkflowType.HPiQ, "tblConfig_VWM_Callflow"); 
                }
                else
                {
                    Logger.Log(Level.Info, string.Format("CreateHPiQWorkflowsAndSubroutines - Skipping Creating '{0}', it already exists !", defaultWorkflowName));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Parses the XAML as a workflow activity only to surface errors, and discards the loaded
        /// result. Invalid XAML makes ActivityXamlServices.Load throw to the caller.
        /// </summary>
        static void Validate(string xaml)
        {
            using (var stream= new System.IO.MemoryStream(Encoding.UTF8.GetBytes(xaml)))
            {
                // A new MemoryStream already starts at position 0, so this seek leaves the
                // position unchanged.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                ActivityXamlServices.Load(stream);
            }
        }
    }
}
