/*
 * Rewrites backup configuration data in place on the transformed DataSet, running five steps in a
 * fixed order from Transform. Extension flags and a default outbound database provider come first.
 * Routing rules then get sequence numbers, queue callback conditions are rebuilt from a table read
 * from the live server, and rules plus their routing rules are re-serialized with normalized
 * groupings. Most steps catch and log their own exceptions, so a failure leaves that data as it
 * was and the later steps still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;
using System.Workflow.ComponentModel.Serialization;
using System.Xml;
using System.IO;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.Settings;

namespace BackupRestorer.Transformations
{
	/// <summary>
	/// Transforms the Backup Data from Version 6.0 SP1 to the latest version.
	/// </summary>
	class Version6_0SP1Transformer : TransformerBase
	{
		protected override void Transform(DataSet aRawData, DataSet aTransformedData)
		{
			DisableMiTAIFlagOnVWMExtensions(aRawData, aTransformedData);
			Generate_RoutingRules_SequenceNumbers_OnRules(aRawData, aTransformedData);
			Transform_QueueCallbackConditions(aTransformedData);
            // Runs after Generate_RoutingRules_SequenceNumbers_OnRules because it reads
            // SequenceNumber with Field<int>, which throws on DBNull. The numbering step fills
            // that value for the routing rules of rules found in the raw data.
            Transform_Rules_RoutingRules(aTransformedData);
			FixBusinessEditionMccOverlicensing(aRawData, aTransformedData);
		}

        /// <summary>
        /// Fixed primary key of the default outbound provider row;
        /// CreateDefaultOutboundDatabaseProvider checks for it so that a second run does not add a
        /// duplicate row.
        /// </summary>
        static private readonly Guid cDatabaseProviderID = new Guid("0FAD6F0A-2D98-46C6-B223-81A061FBC4C0");

		const string c_ExtensionTable = "tblConfig_Extension";
		private const string cEmployeeTable = "tblConfig_Employee";
		private const string cPKey = "PKey";

		/// <summary>
		/// Clears HasBusinessEditionLicenseForMCC on an employee only when license information is
		/// present and none of the agents linked to that employee in the raw data has multimedia
		/// components; otherwise the flag is left as restored. Unlike the other steps it has no
		/// try/catch, so an exception here propagates out of Transform.
		/// </summary>
		private void FixBusinessEditionMccOverlicensing(DataSet aRawData, DataSet aTransformedData)
		{
			DataSetUtil.ForEachRowInTable(aTransformedData, cEmployeeTable, (aEmployeeRow) =>
			{
				// License information is fetched again for every employee row; a null result
				// leaves that row untouched.
				LicenseInformation businessEditionLicense = TransformUtil.GetLicenseInformation();

				Guid employeeId = (Guid)aEmployeeRow[cPKey];
				IEnumerable<DataRow> associatedAgents = TransformUtil.GetAssociatedAgents(aRawData, employeeId);

				if (businessEditionLicense != null && !TransformUtil.HasMultiMediaComponents(aTransformedData, associatedAgents))
				{
					aEmployeeRow["HasBusinessEditionLicenseForMCC"] = false;
				}
			});
		}

		/// <summary>
		/// Turns off IsMitaiEnabled on every extension whose ExtType is a VWM extension type, and
		/// other extensions keep their value. An exception stops the loop part way and is logged.
		/// It does not prevent the provider step below, which sits outside the try block.
		/// </summary>
		private void DisableMiTAIFlagOnVWMExtensions(DataSet aRawData, DataSet aTransformedData)
		{
			try
			{
				Logger.Log(Level.Info, "[{0}] - Disable IsMitai for VWM Extensions", this);

				foreach (var vwmExtensionRow in aTransformedData.Tables[c_ExtensionTable].AsEnumerable().Where(aRow => Extension.IsVWMExtensionType((ExtensionType)aRow[Extension.Properties.ExtType.FieldName])))
				{
					vwmExtensionRow[Extension.Properties.IsMitaiEnabled.FieldName] = false;
				}

				Logger.Log(Level.Info, "[{0}] - Completed disabling IsMitai for VWM Extensions", this);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "[{0}] - Error disabling IsMiTAI: {1}", this, ex.ToString());
			}

            // Add default outbound database provider
            CreateDefaultOutboundDatabaseProvider(aTransformedData);
		}

		private const string cDatabaseProvider = "tblConfig_Vwm_DBConnection";
		private const string cDatabaseProviderName = "Default Outbound Provider";
		private const string cDatabaseProviderColumnName = "Name";
		private const string cDatabaseProviderColumnServerName = "ServerName";
		private const string cDatabaseProviderColumnDriverType = "DriverType";
		/// <summary>
		/// Relative path appended to a UNC share on the enterprise address to form the provider's
		/// ServerName.
		/// </summary>
		private const string cDatabaseServerName = @"IvrDirectory\Sample Callflows\OutboundSample.xlsx";
		private const int cDatabaseProviderDriverType =       3;

        /// <summary>
        /// Adds the default provider row only when the provider table exists and holds no row with
        /// cDatabaseProviderID, so restoring the same data twice adds it once. ServerName becomes
        /// two backslashes, Common.EnterpriseIPAddress, a backslash and cDatabaseServerName. The
        /// audit columns get the current UTC time and a fixed creator name. A failure while filling
        /// or adding the row is logged, and the table is left without it.
        /// </summary>
        private void CreateDefaultOutboundDatabaseProvider(DataSet aTransformedData)
        {
			if (aTransformedData.Tables.Contains(cDatabaseProvider) && !aTransformedData.Tables[cDatabaseProvider].Select($"{cPKey} = '{cDatabaseProviderID}'").Any()) {
				try {
					DataRow defaultOutboundDatabaseProviderDataRow = aTransformedData.Tables[cDatabaseProvider].NewRow();
					defaultOutboundDatabaseProviderDataRow[cPKey] = cDatabaseProviderID;
					defaultOutboundDatabaseProviderDataRow[cDatabaseProviderColumnName] = cDatabaseProviderName;
					defaultOutboundDatabaseProviderDataRow[cDatabaseProviderColumnDriverType] = cDatabaseProviderDriverType;
					defaultOutboundDatabaseProviderDataRow[cDatabaseProviderColumnServerName] = $@"\\{Common.EnterpriseIPAddress}\{cDatabaseServerName}";
					defaultOutboundDatabaseProviderDataRow["CreatedOn"] = DateTime.UtcNow;
					defaultOutboundDatabaseProviderDataRow["CreatedBy"] = "Configuration Wizard";
					defaultOutboundDatabaseProviderDataRow["ModifiedOn"] = DateTime.UtcNow;
					defaultOutboundDatabaseProviderDataRow["ModifiedBy"] = "Configuration Wizard";

					aTransformedData.Tables[cDatabaseProvider].Rows.Add(defaultOutboundDatabaseProviderDataRow);

				} catch (Exception ex) {
					Logger.Log(Level.Error, "[{0}] - Error creating default Outbound Database Provider: {1}", this, ex.ToString());
				}
			}
		}

		const string c_Table_Rules = "tblConfig_VWM_Rules";
		const string c_Table_RoutingRules = "tblConfig_VWM_Rules_RoutingRules";

		/// <summary>
		/// Numbers the routing rules of each rule from 0 upward in ModifiedOn order. Rules are
		/// taken from the raw data and routing rules from the transformed data. Nothing happens
		/// unless the transformed routing rule table has a SequenceNumber column and the raw rule
		/// table exists.
		/// </summary>
		private void Generate_RoutingRules_SequenceNumbers_OnRules(DataSet aRawData, DataSet aTransformedData)
		{
			if (aTransformedData.Tables[c_Table_RoutingRules].Columns.Contains("SequenceNumber") && aRawData.Tables[c_Table_Rules] != null)
			{
				// One try covers all rules, so an exception such as a null ModifiedOn stops
				// numbering for every rule not yet processed.
				try
				{
					foreach (DataRow rules in aRawData.Tables[c_Table_Rules].Rows)
					{
						//All RoutingRules for the associated Rule
						List<DataRow> rules_RoutingRules = aTransformedData.Tables[c_Table_RoutingRules].Select("FKRule = '" + rules[cPKey]?.ToString() + "'").ToList();
						// Example: routing rules modified at 09:00, 08:00 and 10:00 are sorted to
						// 08:00, 09:00, 10:00 and get SequenceNumber 0, 1 and 2.
						rules_RoutingRules = rules_RoutingRules.OrderBy(row => row.Field<DateTime>("ModifiedOn")).ToList();
						rules_RoutingRules.ForEach(
							row =>
							{
								// IndexOf returns the row's position in the sorted list, which
								// becomes its sequence number; DataRow compares by reference, so
								// each row finds itself.
								row["SequenceNumber"] = rules_RoutingRules.IndexOf(row);
							});
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "[{0}] - Error Transforming RoutingRules: {1}", this, ex.ToString());
				}
			}
		}

		const string c_Table_Queues = "tblConfig_Queue";
		const string sql_Get_Table_QueueConditions = "Select * FROM tblConfig_QueueCondition_DecisionTree";

		/// <summary>
		/// Builds CallbackQueueConditionData for every queue that has FKCallbackQueueCondition,
		/// using the decision tree rows of that condition. Those rows are not taken from the backup
		/// but read from the live server through Server.ConnectionString, so this step needs the
		/// database to be reachable.
		/// </summary>
		private void Transform_QueueCallbackConditions(DataSet aTransformedData)
		{
			try
			{
				// Generate the new DataTable fromm sql table on the server -- Queue > We use this table to GET the Callback Queue Condition Data
				DataSet queueConditionsDecisionTree = new DataSet();
				using (System.Data.Common.DataAdapter da = new System.Data.SqlClient.SqlDataAdapter(sql_Get_Table_QueueConditions, Server.ConnectionString))
				{
					da.Fill(queueConditionsDecisionTree);
				}

				// An empty server table means there is nothing to convert: every queue keeps its
				// current CallbackQueueConditionData and only an info line is logged.
				if (queueConditionsDecisionTree.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow queue in aTransformedData.Tables[c_Table_Queues].Rows)
					{
						if (queue["FKCallbackQueueCondition"] == DBNull.Value)
							continue;
						// Each queue has its own try, so a bad row or a serialization failure on
						// one queue is logged and the next queue is still processed.
						try
						{
						//// Callback Queue Conditions relevant for the queue
						List<DataRow> queue_CallbackConditions = queueConditionsDecisionTree.Tables[0].Select("FKQueueCondition = '" + queue["FKCallbackQueueCondition"]?.ToString() + "'").ToList();
						// As with routing rules, ModifiedOn order sets SequenceNumber: the oldest
						// condition gets 0, the next one 1, and so on.
						queue_CallbackConditions = queue_CallbackConditions.OrderBy(row => row.Field<DateTime>("ModifiedOn")).ToList();

						QueueConditionCollection CallbackQueueConditions = new QueueConditionCollection();
						queue_CallbackConditions.ForEach(
							row =>
							{
								CallbackQueueConditions.Add(new QueueCondition()
								{
									QueueConditionId = row.Field<Guid>("FKQueueCondition"),
									Operator = (eOperator)row.Field<int>("FKOperator"),
									SequenceNumber = queue_CallbackConditions.IndexOf(row),
									StatType = (eQueueStatType)row.Field<int>("FKVariableToEvaluate"),
									DecisionType = (CombinationOperator)row.Field<int>("DecisionTreeLogical"),
									ValueToEvaluate = row.Field<string>("ValueToEvaluate")
								});
							});

						// The conditions are wrapped with an empty expression and an empty
						// grouping container. Their groupings are then resolved and made uniform
						// before serialization.
						ConditionQueue callbackConditions = new ConditionQueue(CallbackQueueConditions, new QueueExpression(), new GuidGroupingContainer());

						GuidGroupingHelper.Resolve_Groupings_Where_Invalid(callbackConditions);
						GuidGroupingHelper.Transform_IGroupByGuid_To_UniformGroupings(callbackConditions);

						var workflowMarkupSer = new WorkflowMarkupSerializer();
						var serializedXml = new System.Text.StringBuilder();
						// WorkflowMarkupSerializer writes the ConditionQueue as XAML into the
						// builder, and that string is stored as the queue's
						// CallbackQueueConditionData.
						workflowMarkupSer.Serialize(XmlWriter.Create(serializedXml), callbackConditions);

						(queue).SetField("CallbackQueueConditionData", serializedXml.ToString());
						}
						catch (Exception ex)
						{
							Logger.Log(Level.Error, "[{0}] - Error Transforming Callback Queue Conditions on Queue: {1}", this, ex.ToString());
						}
					}
				}
				else
				{
					Logger.Log(Level.Info, "[{0}] - Transforming Callback Queue Conditions skipped: No existing data to Transform", this);
				}
			}
			catch (Exception ex)
			{
				// An exception outside the per-queue processing aborts the transformation of all
				// queues.
				Logger.Log(Level.Error, "[{0}] - Error Transforming Callback Queue Conditions on Queue: {1}", this, ex.ToString());
			}
		}

        /// <summary>
        /// For each rule in the transformed data, rebuilds its routing rules as a
        /// RoutingRuleCollection and loads and normalizes the rule's Groupings. It re-serializes
        /// the Value of each Queue or Schedule routing rule with normalized groupings, then writes
        /// the normalized Groupings back to the rule. Routing rules of other types keep their Value
        /// unchanged.
        /// </summary>
        private void Transform_Rules_RoutingRules(DataSet aTransformedData)
        {
            // One try surrounds all rules, so an exception outside the inner handlers, for example
            // a null SequenceNumber or ModifiedOn, ends the step for every rule not yet done.
            try
            {
                // Rules Table
                foreach (DataRow rules in aTransformedData.Tables[c_Table_Rules].Rows)
                {
                    //// All RoutingRules for the associated Rule
                    DataRow[] rules_RoutingRules = aTransformedData.Tables[c_Table_RoutingRules].Select("FKRule = '" + (rules).Field<Guid>("Pkey").ToString() + "'");

                    // The collection carries the routing rules while the rule's Groupings are
                    // resolved against them; only its Groupings are stored back.
                    RoutingRuleCollection temp = new RoutingRuleCollection();
                    rules_RoutingRules.ToList().ForEach(
                        rr =>
                        {
                            temp.Add(new RoutingRule((rr).Field<Guid>("Pkey"))
                            {
                                Value = (rr).Field<string>("Value"),
                                Operator = (Elderix.Routing.Workflow.Common.Telephony.RuleOperators)(rr).Field<int>("Operator"),
                                Type = (Elderix.Routing.Workflow.Common.Telephony.RuleTypes)(rr).Field<int>("Type"),
                                SequenceNumber = (rr).Field<int>("SequenceNumber"),
                                LastModified = (rr).Field<DateTime>("ModifiedOn"),
                            });
                        });

                    //////////////////////////// Acquire Groupings
                    var workflowMarkupSer = new WorkflowMarkupSerializer();
                    // An empty Groupings string yields a fresh container. A value that cannot be
                    // deserialized is logged and also replaced by a fresh container, so the
                    // grouping calls below always receive a container.
                    if ((rules).Field<string>("Groupings") != string.Empty)
                    {
                        try
                        {
                            temp.Groupings = (GuidGroupingContainer)workflowMarkupSer.Deserialize(XmlReader.Create(new StringReader((rules).Field<string>("Groupings"))));
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, "[{0}] - Unable to retrieve Grouping Data for Rules Object: {1}", this, ex.ToString());
                            temp.Groupings = new GuidGroupingContainer();
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Info, "[{0}] - No Grouping Data for Rules Object: {1}", this, ((rules).Field<Guid>("Pkey").ToString()));

                        temp.Groupings = new GuidGroupingContainer();
                    }

                    GuidGroupingHelper.Resolve_Groupings_Where_Invalid(temp);
                    GuidGroupingHelper.Transform_IGroupByGuid_To_UniformGroupings(temp);


                    rules_RoutingRules.ToList().ForEach(
                        routingRule =>
                        {
                            try
                            {
                                // Value holds serialized condition XML. Only Queue and Schedule
                                // types are deserialized, given resolved ordered indices and
                                // normalized groupings, and stored back.
                                if ((routingRule).Field<int>("Type") == (int)RuleTypes.Queue)
                                {
                                    var cond = (ConditionQueue)workflowMarkupSer.Deserialize(XmlReader.Create(new StringReader((routingRule).Field<string>("Value"))));

                                    if (cond != null)
                                    {
                                        // Ordered indices come from each member's position in
                                        // cond.Members, so the member list order defines the
                                        // index.
                                        GuidGroupingHelper.Resolve_OrderedIndicies<QueueCondition, CombinationOperator, int>(csm => cond.Members.ToList().IndexOf(csm), cond);
                                        GuidGroupingHelper.Resolve_Groupings_Where_Invalid(cond);
                                        GuidGroupingHelper.Transform_IGroupByGuid_To_UniformGroupings(cond);

                                        // A new ConditionQueue is built from the resolved parts,
                                        // and it is serialized in place of the deserialized
                                        // instance.
                                        var conditionClone = new ConditionQueue(cond.GetQueueCollection(), cond.Expression, cond.Groupings, cond.ConditionName);
                                        var serializedXml = new System.Text.StringBuilder();
                                        workflowMarkupSer.Serialize(XmlWriter.Create(serializedXml), conditionClone);
                                        (routingRule).SetField("Value", serializedXml.ToString());
                                    }
                                }
                                else if ((routingRule).Field<int>("Type") == (int)RuleTypes.Schedule)
                                {
                                    var cond = (ConditionSchedule)workflowMarkupSer.Deserialize(XmlReader.Create(new StringReader((routingRule).Field<string>("Value"))));

                                    if (cond != null)
                                    {
                                        GuidGroupingHelper.Resolve_OrderedIndicies<ConditionScheduleMember, CombinationOperator, int>(csm => cond.Members.ToList().IndexOf(csm), cond);
                                        GuidGroupingHelper.Resolve_Groupings_Where_Invalid(cond);
                                        GuidGroupingHelper.Transform_IGroupByGuid_To_UniformGroupings(cond);
                                        ConditionSchedule condition = new ConditionSchedule(cond.ConditionName, cond.Members.ToList())
                                        {
                                            Groupings = cond.Groupings
                                        };
                                        var clazzXml = new StringBuilder();
                                        workflowMarkupSer.Serialize(XmlWriter.Create(clazzXml), condition);

                                        routingRule.SetField("Value", clazzXml.ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure here is logged as a warning and leaves this routing
                                // rule's Value as it was; the remaining routing rules and the
                                // rule's Groupings are still processed.
                                Logger.Log(Level.Warning, "[{0}] - Unable to process Condition value for RoutingRule on Rules[{1}]: {2}", this, ((rules).Field<Guid>("Pkey").ToString()), ex.ToString());
                            }
                        });


                    var serializedXml2 = new System.Text.StringBuilder();

                    // Groupings are written back for every rule, including those that started
                    // empty, which receive the serialized empty container.
                    workflowMarkupSer.Serialize(XmlWriter.Create(serializedXml2), temp.Groupings);

                    (rules).SetField("Groupings", serializedXml2.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "[{0}] - Error Transforming Groupings on Rules Object: {1}", this, ex.ToString());
            }
        }
    }
}
