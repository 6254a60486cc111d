/*
 * Builds an outbound workflow from legacy queue callback condition data in the raw backup data
 * set, then saves it and registers it in the transformed data.
 * GenerateMigratedQueueCallbackWorkflow creates the subroutine and its canvas, then adds one
 * variable-compare step with a branch for every queue row whose callback condition data is a
 * non-empty string. GeneratedMigratedQueueIdentity builds each branch: it matches the callback
 * destination against the queue's Dialable value and holds a queue activity. That activity's child
 * branch comes from GenerateMigratedQueueCallbackCondition, which upgrades and deserializes the
 * stored condition. NoMatchBranch wraps activities as the no-match path used by both the compare
 * and the queue activities.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Activities;
using System.Xml;
using System.Xaml;
using Microsoft.VisualBasic.Activities;

using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Xml.Utilities.Workflow;

using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Activities.EntityReferences;
using Elderix.Routing.Workflow.Common.Media;
using ContextItems = Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Presentation.Designer.Base;

using BackupRestorer.Properties;

namespace BackupRestorer.Transformations
{
	internal partial class Version7_0Transformer : TransformerBase
	{
		/// <summary>
		/// Additional conversions
		/// Migrate Queue "Callback Queue Condition Data" to the a new "Migrated Queue Callback" Workflow
		/// </summary>
		private static void GenerateMigratedQueueCallbackWorkflow(DataSet aRawData, DataSet aTransformedData)
		{
			// The workflow is only generated, saved and registered when legacy data exists;
			// otherwise only a log line is written.
			if (HasLegacyQueueCallbackConditionData(aRawData))
			{
				Logger.Log(Level.Info, "Found legacy Queue Callback condition data - Generating Migrated Queue Callback Workflow...");

				var workflow = Subroutine.New(cMigratedQueueCallbackWorkflowId);
				workflow.Type = WorkflowType.OutboundWorkflow;
				workflow.Name = Properties.Resources.MigratedQueueCallbackWorkflow;

				ActivityBuilder builder = ContextItems.WorkflowEntityDataSource.GenerateNewBuilder(workflow);
				OutboundWorkflowCanvas outboundWorkflow = (OutboundWorkflowCanvas)builder.Implementation;
				// Every activity built here gets the same expression, bound to a variable named
				// MediaRecord.
				outboundWorkflow.MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord");

				// Reference Table
				IEnumerable<DataRow> queues = aRawData.Tables[cQueueTable].Rows.OfType<DataRow>();

				// The direct cast above would already have thrown for a non-canvas type, so this
				// only guards against a null Implementation.
				if (outboundWorkflow != null)
				{
					// Variable Compare
					{
						var variableCompare = new VariableCompareActivity();

						variableCompare.DisplayName = Elderix.Routing.Workflow.Presentation.Properties.Resources.VariableCompare_DisplayName;
						variableCompare.MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord");
						variableCompare.NoMatchBranch = NoMatchBranch(new List<Activity>());

						// The type test drops DBNull and non-string values, and IsNullOrEmpty
						// drops "", so only rows with real XML reach the branch builder.
						foreach (DataRow queue in queues.Where(q => q["CallbackQueueConditionData"] is string && !String.IsNullOrEmpty((String)q["CallbackQueueConditionData"])))
						{
							variableCompare.ChildBranches.Add(GeneratedMigratedQueueIdentity(queue));
						}

						// With no qualifying queues the compare step is left out, but the empty
						// workflow is still saved and registered below.
						if (variableCompare.ChildBranches.Any())
						{
							outboundWorkflow.Activities.Add(variableCompare);
						}
					}
				}

				// Save Subroutine
				Logger.Log(Level.Info, "Saving Migrated Queue Callback Workflow...");
				// The workflow is saved before its row is created in the subroutine table of the
				// transformed data.
				SaveWorkflow(workflow, builder);
				TransformerChain.CreateDefaultWorkflow(aTransformedData, workflow.ID, workflow.Name, workflow.Type, cSubroutineTable);
				Logger.Log(Level.Info, "Saving Migrated Queue Callback Workflow - SUCCESSFUL");
			}
			else
			{
				Logger.Log(Level.Info, "No legacy Queue Callback condition data found - Skipping Migrated Queue Callback Workflow generation");
			}
		}

		private static BranchVariableCompare GeneratedMigratedQueueIdentity(DataRow queue)
		{
			Logger.Log(Level.Info, "\tGenerating Queue Callback Workflow - Branch for Queue[{0}|{1}]", queue["Name"].ToString(), queue["Pkey"].ToString());

			//
			// Build SequenceStepsBranchWrapper(IF == True)

			VariableCompareConditionCollection vcConditions = new VariableCompareConditionCollection();
			// A single condition: the branch is taken when the callback destination variable
			// equals this queue's Dialable string.
			vcConditions.Add(new VariableCompareCondition()
			{
				Variable = VoiceVariableConstants.CallVariableMapping["<<CallbackDestination>>"],
				Operator = eOperator.Equal,
				ValueToEvaluate = (String)queue["Dialable"]
			});

			BranchVariableCompare queueBranch = new BranchVariableCompare();
			// For a Dialable of 1000 the label reads as the Dialable resource text followed by "==
			// 1000".
			queueBranch.DisplayName = String.Format("{0} == {1}", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Dialable, queue["Dialable"]);
			queueBranch.MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord");
			queueBranch.Condition = new ConditionVariableCompare(vcConditions);

			//
			// Build SequenceStepsBranchWrapper -> QueueActivity

			List<Activity> noMatchBranchChildren = new List<Activity>();

			// No Match = Hang Up
			noMatchBranchChildren.Add(new HangUpActivity()
			{
				MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord"),
				DisplayName = Elderix.Routing.Workflow.Presentation.Properties.Resources.HangUp_DisplayName
			});

			QueueActivity queueActivity = new QueueActivity();
			queueActivity.DisplayName = String.Format("{0}[{1}]", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Queue, queue["Name"]);
			queueActivity.MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord");
			// If the queue condition does not match, the call is hung up.
			queueActivity.NoMatchBranch = NoMatchBranch(noMatchBranchChildren);

			//
			// Build SequenceStepsBranchWrapper -> QueueActivity -> BranchesWrapper -> SequenceSteps(CallbackQueueCondition)
			queueActivity.ChildBranches.Add(GenerateMigratedQueueCallbackCondition(queue));
			queueBranch.Activities.Add(queueActivity);

			return queueBranch;
		}

		/// <summary>
		/// Generates the queue condition from the queue's legacy callback condition data
		/// Returns it wrapped in a BranchQueue
		/// </summary>
		/// <param name="queue">The queue raw data</param>
		private static BranchQueue GenerateMigratedQueueCallbackCondition(DataRow queue)
		{
			String xml = (String)queue["CallbackQueueConditionData"];

			// The stored XML is loaded and passed through GetLatest before XAML loading, so the
			// deserializer receives the output of that step rather than the stored text as is.
			XmlDocument xDoc = WorkflowXmlServices.LoadFromXML(xml);
			XmlDocument latestXDoc = WorkflowXmlServices.GetLatest(xDoc);

			ConditionQueue condition;

			using (StringReader reader = new StringReader(latestXDoc.OuterXml))
			{
				// Any load failure, including a root element that is not a ConditionQueue, is
				// logged and replaced by an empty condition, so one bad row does not stop the
				// migration.
				try
				{
					condition = (ConditionQueue)XamlServices.Load(reader);
				}
				catch (Exception e)
				{
					condition = new ConditionQueue();
					Logger.Log(Level.Error, "Error Converting CallbackQueueConditionData:");
					Logger.Log(e);
				}
			}

			// Queue Entity and EntityReferenceID was not saved in 4.3/5.x
			condition.QueueEntity = new QueueReference(new Guid(queue["Pkey"].ToString()));
			// The expression string is produced by the condition after QueueEntity is set from
			// Pkey, so these two steps must stay in this order.
			condition.Expression = new QueueExpression(condition.CreateQueueExpressionString());

			BranchQueue branch = new BranchQueue();
			branch.MediaRecord = new VisualBasicValue<IMediaRecord>("MediaRecord");
			branch.Condition = condition;
			branch.DisplayName = Properties.Resources.Success;

			return branch;
		}

		/// <summary>
		/// Wraps a handler in an ActivityAction that takes over the handler's display name.
		/// </summary>
		public static ActivityAction ToAction(Activity handler, string branchName)
		{
			ActivityAction action = new ActivityAction();
			action.Handler = handler;
			action.DisplayName = handler.DisplayName;

			return action;
		}

		/// <summary>
		/// Collection&lt;T&gt; built from an IList wraps the given list rather than copying it, so
		/// later changes to children show up in the branch.
		/// </summary>
		public static ActivityAction NoMatchBranch(IList<Activity> children)
		{
			// Wrap children
			Branch branch = new Elderix.Routing.Workflow.Activities.Base.Branch();
			branch.DisplayName = Elderix.Routing.Workflow.Presentation.Properties.Resources.BranchNoMatch_DisplayName;
			branch.Activities = new System.Collections.ObjectModel.Collection<Activity>(children);

			ActivityAction action = new ActivityAction();
			action.Handler = branch;
			action.DisplayName = branch.DisplayName;

			return action;
		}
	}
}
