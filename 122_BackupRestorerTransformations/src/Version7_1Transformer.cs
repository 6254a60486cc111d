/*
 * Upgrades a backup's transformed data through seven steps run in a fixed order. It sets each
 * queue's QueueType from the type of its node, creates two system call variables, adds a missing
 * holiday row and converts queue control plan delay values from ticks to seconds. It then moves
 * the <<AgentId>> variable to the System category and converts workflows and routing rule XML
 * through the workflow conversion services. The raw data is passed on only to the workflow and
 * routing rule conversions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Xml.Utilities.Workflow;
using System.Activities;
using System.Activities.XamlIntegration;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Lookup;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.Common.Data;

namespace BackupRestorer.Transformations
{
    class Version7_1Transformer : TransformerBase
    {
        #region Private Constants

        /// <summary>
        /// Fixed key of the Victoria Day holiday row; a constant key lets a repeated run find the
        /// row already present and skip adding it.
        /// </summary>
        private readonly Guid CanadaVictoriaDay = new Guid("E81A4A62-EC73-47B6-BC07-17354FE8A2CA");
        private const string HOLIDAY_TABLE = "tblCCS_Holiday";
        private const string mQueueControlPlanTable = "tblConfig_QueueControlPlan";
        private const string mDelayOpenColumn = "XXSecToDelayOpen";

        #endregion

        #region TransformerBase Members
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            AlignQueueTypeColumnOnExistingQueues(aTransformedData);
            CreateSystemCallVariables(aRawData, aTransformedData);
            InsertHolidays(aTransformedData);
            UpdateQueueControlPlanDelayOpenFromTicksToSeconds(aTransformedData);
            ChangeAgentIdVariableCategory(aTransformedData);

            Convert7010Workflows(aRawData, aTransformedData);
            Convert7010RoutingRules(aRawData, aTransformedData);
        }
        #endregion

        #region Private Methods

        private static void CreateSystemCallVariables(DataSet aRawData, DataSet aTransformedData)
        {
            unchecked
            {
                TransformUtil.CreateVariable(aTransformedData, "<<AgentDN>>", VariableType.String, CategoryType.Custom,
                    "AgentDNDescription", "Voice", true, (DateFormatType)(-1), (TimeFormatType)(-1), true, false);
            }

            TransformUtil.CreateVariable(aTransformedData, "<<EndpointSipAddress>>", VariableType.Constant, CategoryType.Custom,
            "EndpointSipAddressDescription", "Voice", false, DateFormatType.DDMMYY, TimeFormatType.Military, true, false);
        }

        private static void AlignQueueTypeColumnOnExistingQueues(DataSet aTransformedData)
        {
            Dictionary<Guid, QueueType> mediaServerToQueueType = new Dictionary<Guid, QueueType>();
            // Maps every node's Pkey to a queue type by FKNodeType, with any type not listed below
            // mapped to Invalid. Dictionary.Add throws if two node rows share a Pkey.
            DataSetUtil.ForEachRowInTable(aTransformedData, "tblEnterpriseConfig_Node", nodeRow =>
                {
                    switch (Convert.ToInt32(nodeRow["FKNodeType"]))
                    {
                        case 7://NodeType.CCMM:
                            mediaServerToQueueType.Add((Guid)nodeRow["Pkey"], QueueType.Server);
                            break;
                        case 17://NodeType.NativeCompliant:
                            mediaServerToQueueType.Add((Guid)nodeRow["Pkey"], QueueType.NativeCompliant);
                            break;
                        case 22://NodeType.IpService:
                            mediaServerToQueueType.Add((Guid)nodeRow["Pkey"], QueueType.IpService);
                            break;
                        case 14://NodeType.SipSoftswitch:
                            mediaServerToQueueType.Add((Guid)nodeRow["Pkey"], QueueType.LimitedPresence);
                            break;
                        case 19://NodeType.ShoreTel:
                            mediaServerToQueueType.Add((Guid)nodeRow["Pkey"], QueueType.CCXShoreTel);
                            break;
                        default:
                            mediaServerToQueueType.Add((Guid)nodeRow["Pkey"], QueueType.Invalid);
                            break;
                    }
                });
            //update existing queues
            DataSetUtil.ForEachRowInTable(aTransformedData, "tblConfig_Queue", queueRow =>
            {
                // Queues typed SourceCallerId keep their type. Every other queue takes its node's
                // type, and a queue whose FKNode has no node row makes the dictionary lookup throw
                // KeyNotFoundException.
                if ((QueueType)queueRow["QueueType"] != QueueType.SourceCallerId)
                    queueRow["QueueType"] = mediaServerToQueueType[(Guid)queueRow["FKNode"]];
            });
        }

        private void InsertHolidays(DataSet transformedData)
        {
            if (transformedData.Tables.Contains(HOLIDAY_TABLE))
            {
                DataTable holidayTable = transformedData.Tables[HOLIDAY_TABLE];

                AddMissingCanadaHolidays(holidayTable);
            }
        }

        private void AddMissingCanadaHolidays(DataTable holidayTable)
        {
            // Rows.Contains searches by primary key, so the holiday table needs a primary key for
            // this check; otherwise it throws MissingPrimaryKeyException.
            if (!holidayTable.Rows.Contains(CanadaVictoriaDay))
            {
                // Values are given in the table's column order, starting with the key; the null
                // entries leave those columns empty.
                holidayTable.Rows.Add(CanadaVictoriaDay, 
                "Victoria Day", "Canada", 
                (int)DayOfWeek.Sunday, (int)HolidayType.Range, 
                null, null, 0, 
                null, null, 
                null, 1, 3);
            }
        }

        private void UpdateQueueControlPlanDelayOpenFromTicksToSeconds(DataSet transformedData)
        {
            DataSetUtil.ForEachRowInTable(transformedData, mQueueControlPlanTable, row =>
            {
                int delayOpen = (int)row[mDelayOpenColumn];

                // A tick is 100 ns, so 10,000,000 ticks make one second. Values at least that
                // large are treated as ticks, so 50,000,000 becomes 5. Smaller values are taken as
                // already in seconds and left alone, which keeps a second run from shrinking them
                // again.
                if (delayOpen >= 10000000)
                    row[mDelayOpenColumn] = delayOpen * 1e-7;
            });
        }

        private static void ChangeAgentIdVariableCategory(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Changing AgentID variable category from Voice to System", new object[0]);

            if (aTransformedData.Tables.Contains("tblConfig_VWM_Variables"))
            {
                // Finds the variable whose Pkey equals the id mapped to <<AgentId>> in
                // SystemVariableConstants.CallVariableMapping; when no row matches, nothing
                // changes.
                DataRow lrAgentIdRecord = aTransformedData.Tables["tblConfig_VWM_Variables"].AsEnumerable().FirstOrDefault(c => c.Field<Guid>("Pkey") == SystemVariableConstants.CallVariableMapping["<<AgentId>>"]);
                if (lrAgentIdRecord != null)
                    lrAgentIdRecord["CategoryType"] = (Int16)CategoryType.System;
            }
        }

        private void Convert7010Workflows(DataSet aRawData, DataSet aTransformedData)
        {
            Logger.Log(this, Level.Info, "Converting Workflows from 7.0.1.0 to 7.1.0.0 ...");

            // The conversion itself is done by TransformerChain.ConvertWorkflows with both
            // DataSets.
            TransformerChain.ConvertWorkflows(aRawData, aTransformedData);
        }

        private static void Convert7010RoutingRules(DataSet aRawData, DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Convert7010RoutingRules - tblConfig_VWM_Rules_RoutingRules");

            if (aTransformedData.Tables.Contains("tblConfig_VWM_Rules_RoutingRules"))
            {
                foreach (DataRow lRow in aTransformedData.Tables["tblConfig_VWM_Rules_RoutingRules"].Rows)
                {
                    String lTable = lRow["Value"].ToString();
                    Guid lGuid = new Guid(lRow["PKey"].ToString());

                    // Stays null when the Value text does not load as XML, which is how non-XML
                    // rule values are told apart and left untouched.
                    XmlDocument lDocument = null;

                    try
                    {
                        lDocument = WorkflowXmlServices.LoadFromXML(lTable);
                        Logger.Log(Level.Info, "RoutingRule ID[{0}] contains XML - perfoming conversion...", lGuid.ToString());
                    }
                    catch
                    {
                        Logger.Log(Level.Info, "RoutingRule ID[{0}] does not contain XML - skipping conversion", lGuid.ToString());
                    }

                    if (lDocument != null)
                    {
                        XmlDocument lConverted = WorkflowXmlServices.GetLatest(
                             lDocument,
                             new BackupRestoreDataService(aRawData,aTransformedData));

                        // Writes the converted document back into the same row as XML text.
                        lRow["Value"] = WorkflowXmlServices.GetXML(lConverted);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the text as an activity only so that XAML that cannot load raises an exception;
        /// the result is discarded.
        /// </summary>
        private static void Validate(string xaml)
        {
            using (MemoryStream vStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml.ToString())))
            {
                vStream.Seek(0, SeekOrigin.Begin);

                Activity lValidate = System.Activities.XamlIntegration.ActivityXamlServices.Load(vStream);
            }
        }

        #endregion
    }
}
