/*
 * Adds a default dial-out-of-queue callback request subroutine to restored data and rescales SMTP
 * server connection timeouts. The subroutine step reads the raw data for two things: whether the
 * subroutine already exists, and the keys of the inbound and outbound voice callback subroutines.
 * It writes those keys into the default XAML file on disk, checks that the XAML still loads, and
 * then adds the workflow to the transformed data. The timeout step edits only the transformed
 * data, and the two steps share no state.
 */
using BackupRestorer.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Xml.Utilities.Workflow;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.XamlIntegration;
using System.Data;
using System.IO;
using System.Linq;
using System.Xaml;
using System.Xml.Linq;

namespace BackupRestorer.Transformations
{
    class Version9_3SP5Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(Level.Info, "Running Transformer 9.3.5.0");
            CreateDefaultDialOutOfQueueCallbackRequestSubroutine(rawData, transformedData);
            RestoreSMTPTimeout(transformedData);
        }

        private void CreateDefaultDialOutOfQueueCallbackRequestSubroutine(DataSet aRawData, DataSet aTransformedData)
        {
            // Any exception below lands in the catch, which only logs it. Because the file write
            // and workflow creation come last, an earlier failure leaves both undone.
            try
            {
                // A new install gets no subroutine from this step.
                if (TransformerChain.IsNewInstall)
                {
                    return;
                }
                if (!aRawData.Tables.Contains("tblConfig_VWM_Subroutine"))
                {
                    Logger.Log(Level.Error,
                        @"CreateDefaultDialOutOfQueueCallbackRequestSubroutine - The table tblConfig_VWM_Subroutine does not exist");
                    return;
                }

                string workflowName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow
                    .SubroutineDOQCallBackRequest);
                // The check uses the raw data, so a subroutine with this name in the backup
                // prevents both the XAML edit and the new row.
                if (aRawData.Tables["tblConfig_VWM_Subroutine"].Select($"Name = '{workflowName}'").FirstOrDefault() == null)
                {
                    Logger.Log(Level.Info, $@"CreateDefaultDialOutOfQueueCallbackRequestSubroutine - Creating '{workflowName}' ...");

                    const DefaultWorkflowProvider.DefaultWorkflow defaultWorkflow =
                        DefaultWorkflowProvider.DefaultWorkflow.SubroutineDOQCallBackRequest;
                    string xamlPath = DefaultWorkflowProvider.GetXamlPath(defaultWorkflow);
                    // The workflow file is loaded and turned into a XAML string, which is then
                    // parsed again as plain XML so that its attributes can be edited.
                    string inputXaml = WorkflowXmlServices.GetXML(WorkflowXmlServices.LoadFromFile(xamlPath));

                    using (MemoryStream inStream =
                        new MemoryStream(System.Text.Encoding.UTF8.GetBytes(inputXaml)))
                    {
                        XElement inputXml = XElement.Load(inStream);
                        // Elements().Descendants() searches below the root's children and excludes
                        // the root itself. The name match ignores case and the namespace prefix,
                        // and only the first match is edited.
                        XElement inboundActivity = inputXml.Elements()
                            .Descendants()
                            .Where(n => n.Name.LocalName.ToLower() == "callbackrequestactivity")
                            .FirstOrDefault();

                        if (inboundActivity != null)
                        {
                            DataRow inboundDataRow = aRawData.Tables["tblConfig_VWM_Subroutine"]
                                .Select($"Name = '{DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineVoiceCallbackInbound)}'")
                                    .FirstOrDefault();
                            if (inboundDataRow != null)
                            {
                                var subroutineId = inboundDataRow["Pkey"];
                                inboundActivity.Attribute("SubroutineId").SetValue(subroutineId);
                                Logger.Log(Level.Info, $@"CallBackRequest Activity - Successfully set Inbound SubroutineId: [{subroutineId}]");
                            }
                            else
                            {
                                Logger.Log(Level.Error, "CreateDefaultDialOutOfQueueCallbackRequestSubroutine - Failed to find SubroutineVoiceCallbackInbound");
                            }

                            // The variable is reused for the outbound lookup. Each key is set on
                            // its own, so one can be written while the other is missing and only
                            // logged.
                            inboundDataRow = aRawData.Tables["tblConfig_VWM_Subroutine"]
                                            .Select($"Name = '{DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineVoiceCallbackOutbound)}'")
                                                .FirstOrDefault();
                            if (inboundDataRow != null)
                            {
                                var outboundSubroutineId = inboundDataRow["Pkey"];
                                inboundActivity.Attribute("OutboundSubroutineId").SetValue(outboundSubroutineId);
                                Logger.Log(Level.Info, $@"CallBackRequest Activity - Successfully set Outbound SubroutineId: [{outboundSubroutineId}]");
                            }
                            else
                            {
                                Logger.Log(Level.Error, "CreateDefaultDialOutOfQueueCallbackRequestSubroutine - Failed to find SubroutineVoiceCallbackOutbound");
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Error, $@"CreateDefaultDialOutOfQueueCallbackRequestSubroutine - Failed to find CallBackRequest Activity Node in xaml: [{xamlPath}]");
                        }

                        // The XML is serialized even when no activity node was found; the file is
                        // then rewritten without attribute changes.
                        inputXaml = inputXml.ToString();
                    }

                    // Validation comes before the write, so XAML that ActivityXamlServices cannot
                    // load throws here and leaves the file on disk untouched.
                    Validate(inputXaml);
                    // The edited XAML overwrites the file it was loaded from, and the workflow row
                    // is then created in the transformed data under a new key.
                    File.WriteAllText(xamlPath, inputXaml);
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, Guid.NewGuid(), defaultWorkflow,
                        WorkflowType.Subroutine, "tblConfig_VWM_Subroutine");
                }
                else
                {
                    Logger.Log(Level.Info, $@"CreateDefaultDialOutOfQueueCallbackRequestSubroutine - Skipping Creating '{workflowName}', it already exists !");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Throws if the string does not load as an activity; the loaded result is discarded, so
        /// the only effect is the check.
        /// </summary>
        private static void Validate(string xaml)
        {
            using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xaml)))
            {
                stream.Seek(0, SeekOrigin.Begin);
                ActivityXamlServices.Load(stream);
            }
        }

        /// <summary>
        /// Processes each SMTP server row. A value above 1000 is divided by 1000 using integer
        /// division, so 30000 becomes 30 and 1500 becomes 1. Values of 1000 or less, and text that
        /// does not parse, stay as they are. DBNull or an empty value becomes 30.
        /// </summary>
        private static void RestoreSMTPTimeout(DataSet aTransformedData)
        {
            // Shared across rows, but every TryParse call resets it, so no value carries from one
            // row to the next.
            int timeoutval = 0;
            DataSetUtil.ForEachRowInTable(aTransformedData, "tblSmtpServers", aRow =>
            {
                if (aRow["OutgoingConnectionTimeout"] != DBNull.Value && !string.IsNullOrEmpty(aRow["OutgoingConnectionTimeout"].ToString()))
                {
                    if(Int32.TryParse(aRow["OutgoingConnectionTimeout"].ToString(), out timeoutval) && timeoutval > 1000)
                    {
                        timeoutval /= 1000;
                        aRow["OutgoingConnectionTimeout"] = timeoutval;
                    }
                }
                else
                {
                    aRow["OutgoingConnectionTimeout"] = 30;
                }
            });
        }
    }
}
