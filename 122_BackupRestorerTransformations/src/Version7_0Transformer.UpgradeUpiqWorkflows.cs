/*
 * Turns each distinct UPIQ settings row from the raw backup data into two saved workflows: an
 * inqueue callflow and a UPIQ subroutine. Each is built from a default XAML template whose named
 * activities are edited in place. For every settings row, the method reads the timing, position
 * range, rounding, language, option and prompt values. It then finds a queue in the transformed
 * data and rewrites the delay, compare, language, set-variable and connect activities in the two
 * templates. Next it rebuilds the positional prompt branches, saves both workflows and their
 * default records, and points every linked queue at the new inqueue workflow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Activities;
using System.Activities.XamlIntegration;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using jaltaRen.Framework.Common;
using Csla;

namespace BackupRestorer.Transformations
{
	internal partial class Version7_0Transformer : TransformerBase
	{
        /// <summary>
        /// Works through the pairs returned by CheckUpiqSettings, where each key is a settings
        /// DataRow and each value is the list of queue keys that share it, so one pair yields one
        /// inqueue workflow and one subroutine however many queues use it. Reads settings and
        /// prompts from aRawData but looks up queues and prompt names in aTransformedData and
        /// writes its results there, so the queue and prompt tables must already be transformed
        /// before this runs.
        /// </summary>
        private static void UpgradeUpiqWorkflows(DataSet aRawData, DataSet aTransformedData)
        {
            var uniquePkeys = CheckUpiqSettings(aRawData);

            // No distinct settings means nothing to migrate, and nothing is logged.
            if (uniquePkeys.Count == 0)
            {
                return;
            }

            Logger.Log(Level.INFO, "Found {0} unique UPIQ settings to migrate", uniquePkeys.Count);

            foreach (var row in uniquePkeys)
            {
                // InitialDelay and Frequency are stored as tick counts, so 300000000 ticks becomes
                // a 30 second TimeSpan here.
                var initialDelay = TimeSpan.FromTicks(long.Parse(row.Key["InitialDelay"].ToString()));
                var frequency = TimeSpan.FromTicks(long.Parse(row.Key["Frequency"].ToString()));
                var isUpdateCallerInQueuePosition = Convert.ToBoolean(row.Key["IsUpdateCallerInQueuePosition"]);
                var minPosition = int.Parse(row.Key["MinPositionToReport"].ToString());
                var maxPosition = int.Parse(row.Key["MaxPositionToReport"].ToString());
                var isRoundedToMinute = Convert.ToBoolean(row.Key["IsRoundedToMinute"]);
                // The default prompt key is parsed up front so it can be used for the default
                // branch built later; a value that is not a valid Guid throws here and stops the
                // whole run.
                var defaultPromptId = new Guid(row.Key["FKDefaultPrompt"].ToString());
                // English (United States) is the fallback when the settings table has no
                // LanguageType column.
                var language = jaltaRen.Lookup.Languages.English_UnitedStates;
                // Note: The LanguageType setting may not exist if this file was upgraded from another version
                // most will have it, but it is a chance they don't
                if (row.Key.Table.Columns.Contains("LanguageType"))
                {
                    language = (jaltaRen.Lookup.Languages)int.Parse(row.Key["LanguageType"].ToString());
                }
                // Options selects which compare conditions survive in the inqueue template: 0, 1,
                // 2 and 3 are handled below, and any other value leaves the template conditions
                // untouched.
                var options = int.Parse(row.Key["Options"].ToString());
                // Both templates are loaded from XAML again on every iteration, so the edits made
                // for one settings row never carry into the next row's workflows.
                var inqueue = ActivityXamlServices.Load(DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.InQueue)) as DynamicActivity;
                var inqueueBuilder = Elderix.Routing.Workflow.Common.Helper.ConvertDynamicActivitytoActivityBuilder(inqueue);
                var inqueueBase = inqueueBuilder.Implementation as WorkflowCanvasBase;
                var subscribe = ActivityXamlServices.Load(DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.UpiqSubscribe)) as DynamicActivity;
                var subscribeBuilder = Elderix.Routing.Workflow.Common.Helper.ConvertDynamicActivitytoActivityBuilder(subscribe);
                var subscribeBase = subscribeBuilder.Implementation as WorkflowCanvasBase;

                // The inqueue callflow reuses the settings row's primary key as its ID.
                var inqueueWorkflow = Callflow.New(new Guid(row.Key[cPKey].ToString()));

                DataRow queueBase = null;
                // Every queue key is checked, and each one found in the transformed queue table
                // overwrites queueBase, so the last queue found supplies the name for both
                // workflows.
                row.Value.ForEach((Guid n) =>{
                    var q = aTransformedData.Tables[cQueueTable].FindByPkey(n);
                    if (q != null)
                    {
                        queueBase = q;
                    }
                });

                // Without any transformed queue the settings row is skipped with a warning and no
                // workflow is built for it.
                if (queueBase != null)
                {
                    var desiredQueueName = queueBase["Name"];
                    // A queue named Sales gives an inqueue workflow named "Sales Inqueue" and,
                    // further down, a subroutine named "Sales UPIQ".
                    inqueueWorkflow.Name = string.Format("{0} Inqueue", desiredQueueName);
                    inqueueWorkflow.Type = WorkflowType.Inqueue;
                    inqueueWorkflow.ContinuouslyExecute = true;

                    // Get the subroutine from the DataRow, and use the values to set up our v10 subroutine
                    var subroutineRow = aRawData.Tables[cSubroutineTable].SelectByColumn(new DataColumn("Name"), desiredQueueName)
                        .FirstOrDefault();

                    Subroutine workflow = null;
                    if (subroutineRow != null)
                    {
                        var pkey = new Guid(subroutineRow["Pkey"].ToString());
                        // The key read from the matched row is confirmed with a primary key lookup
                        // before it is reused as the subroutine ID.
                        if (aRawData.Tables[cSubroutineTable].FindByPkey(pkey) != null)
                        {
                            // Use the subroutines PKey since there can be multiple queues with the same UPIQ
                            workflow = Subroutine.New(pkey);
                        }
                    }

                    // When no matching subroutine row exists, a fresh random ID is used so the
                    // subroutine can still be built and linked.
                    if (workflow == null)
                    {
                        // We might be in an error state, but setting up a new id for the subroutine to deal with this
                        workflow = Subroutine.New(Guid.NewGuid());
                        Logger.Log(Level.INFO, "Creating new subroutine - {0} UPIQ does not exist", desiredQueueName);
                    }

                    workflow.Name = string.Format("{0} UPIQ", desiredQueueName);
                    workflow.Type = WorkflowType.UPIQSubroutine;

                    // Handle our canvas
                    var inqueueModel = new ActivityTreeNode(inqueueBase);
                    var subscribeModel = new ActivityTreeNode(subscribeBase);
                    var setVariables = subscribeModel.Children.FirstOrDefault(c => (c.Activity as Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable)?.SystemName == "SetVariablesActivity1");

                    if (setVariables != null)
                    {
                        var setVarActivity = setVariables.Activity as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.SetVariablesActivity;
                        // The rounding flag is written as the text "True" or "False" into the
                        // template's <<UpiqRoundToNearestMinute>> variable, if present.
                        var variable = ToVariableCollection(setVarActivity).FirstOrDefault(n => n.Name == "<<UpiqRoundToNearestMinute>>");
                        if (variable != null)
                        {
                            variable.Action = isRoundedToMinute.ToString();
                        }

                        // The display name is set whenever the set-variables activity exists, even
                        // if the variable itself was not found, and shows the flag in upper case,
                        // for example "<<UpiqRoundToNearestMinute>> = TRUE".
                        setVarActivity.DisplayName = string.Format("<<UpiqRoundToNearestMinute>> = {0}", isRoundedToMinute.ToString().ToUpper());
                        Logger.Log(Level.INFO, "{0} UPIQ Conversion: Setting Round to nearest minute to {1}", desiredQueueName, isRoundedToMinute);
                    }

                    // The language activity in the subscribe template takes the language read
                    // above and shows its enum name as its display name.
                    var languageActivity = subscribeModel.Children.FirstOrDefault(c => (c.Activity as Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable)?.SystemName == "LanguageActivity1");
                    if (languageActivity != null)
                    {
                        (languageActivity.Activity as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.LanguageActivity).Language = language;
                        (languageActivity.Activity as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.LanguageActivity).DisplayName = language.ToString();
                        Logger.Log(Level.INFO, "{0} UPIQ Conversion: Setting Language to {1}", desiredQueueName, language.ToString());
                    }

                    // DelayActivity1 in the inqueue template holds the initial delay before the
                    // first update.
                    var initialDelayActivity = inqueueModel.Children.FirstOrDefault(c => (c.Activity as Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable)?.SystemName == "DelayActivity1");
                    if (initialDelayActivity != null)
                    {
                        (initialDelayActivity.Activity as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.DelayActivity).Duration = TimeSpan.FromSeconds(Convert.ToInt32(initialDelay.TotalSeconds));
                        Logger.Log(Level.INFO, "{0} Inqueue Conversion: Setting Initial Delay to {1}", desiredQueueName, initialDelay.TotalSeconds);
                    }

                    var conditionalLogic = inqueueModel.Children.FirstOrDefault(c => (c.Activity as Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable)?.SystemName == "VariableCompareActivity1");
                    if (conditionalLogic != null)
                    {
                        // The default branch is looked up by a path of the compare activity's name
                        // followed by the branch name, and its condition members carry the
                        // position and wait time tests.
                        var defaultLogic = ActivityTreeNode.Find(conditionalLogic, "VariableCompareActivity1 BranchVariableCompare2");

                        if (defaultLogic != null)
                        {
                            var condition = (defaultLogic as BranchVariableCompare).Condition as ConditionVariableCompare;
                            // The minimum bound is the GreaterThanOrEqual test on the position
                            // variable that does not compare against the last reported position;
                            // the extra check keeps it apart from the position-changed test on the
                            // same variable.
                            var minCondition = condition.Members.FirstOrDefault(n => n.Variable == cUpiqPositionVariable && n.Operator == jaltaRen.Common.eOperator.GreaterThanOrEqual && n.ValueToEvaluate != cUpiqLastPositionReportedVariable);
                            if (minCondition != null)
                            {
                                Logger.Log(Level.INFO, "{0} Inqueue Conversion: Setting minimum position to {1}", desiredQueueName, minPosition);
                                minCondition.ValueToEvaluate = minPosition.ToString();
                            }

                            // The maximum bound is found the same way with LessThanOrEqual, and
                            // both bounds receive the stored positions as text.
                            var maxCondition = condition.Members.FirstOrDefault(n => n.Variable == cUpiqPositionVariable && n.Operator == jaltaRen.Common.eOperator.LessThanOrEqual && n.ValueToEvaluate != cUpiqLastPositionReportedVariable);
                            if (maxCondition != null)
                            {
                                Logger.Log(Level.INFO, "{0} Inqueue Conversion: Setting maximum position to {1}", desiredQueueName, maxPosition);
                                maxCondition.ValueToEvaluate = maxPosition.ToString();
                            }

                            // These two members fire when the position or the expected wait time
                            // differs from the last value reported; the options switch below
                            // removes or adjusts them.
                            var positionUpdatedCondition = condition.Members.FirstOrDefault(n => n.Variable == cUpiqPositionVariable && n.ValueToEvaluate == cUpiqLastPositionReportedVariable);
                            var ewtUpdatedCondition = condition.Members.FirstOrDefault(n => n.Variable == cUpiqExpectedWaitTimeVariable && n.ValueToEvaluate == cUpiqLastExpectedWaitTimeVariable);

                            // Upgrade everything to position condition changed and modify the position logic
                            if (options == 0)
                            {
                                Logger.Log(Level.INFO, "{0} Inqueue Conversion: Detected that UPIQ is only set to update on interval", desiredQueueName);
                                if (positionUpdatedCondition != null)
                                {
                                    condition.Members.Remove(positionUpdatedCondition);
                                }
                                if (ewtUpdatedCondition != null)
                                {
                                    condition.Members.Remove(ewtUpdatedCondition);
                                }
                            }
                            else if (options == 1)
                            {
                                Logger.Log(Level.INFO, "{0} Inqueue Conversion: Detected that UPIQ is only set to update on position", desiredQueueName);
                                if (ewtUpdatedCondition != null)
                                {
                                    condition.Members.Remove(ewtUpdatedCondition);
                                }
                                if (isUpdateCallerInQueuePosition)
                                {
                                    if (positionUpdatedCondition != null)
                                    {
                                        positionUpdatedCondition.Operator = jaltaRen.Common.eOperator.LessThan;
                                    }
                                }
                            }
                            else if (options == 2)
                            {
                                Logger.Log(Level.INFO, "{0} Inqueue Conversion: Detected that UPIQ is only set to update on EWT", desiredQueueName);
                                if (positionUpdatedCondition != null)
                                {
                                    condition.Members.Remove(positionUpdatedCondition);
                                }
                            }
                            else if (options == 3)
                            {
                                if (isUpdateCallerInQueuePosition)
                                {
                                    if (positionUpdatedCondition != null)
                                    {
                                        positionUpdatedCondition.Operator = jaltaRen.Common.eOperator.LessThan;
                                    }
                                }
                            }
                        }
                    }

                    // The connect activity is looked up inside the compare activity's tree and is
                    // pointed at this row's subroutine by ID and name, which ties the inqueue
                    // workflow to the subroutine saved further down.
                    var subscribeNode = ActivityTreeNode.Find(conditionalLogic, "ConnectToCallerActivity1");
                    if (subscribeNode != null)
                    {
                        (subscribeNode as Elderix.Routing.Workflow.Activities.Inqueue.ConnectToCallerActivity).SubroutineRefID = workflow.ID;
                        (subscribeNode as Elderix.Routing.Workflow.Activities.Inqueue.ConnectToCallerActivity).SubroutineName = workflow.Name;
                        (subscribeNode as Elderix.Routing.Workflow.Activities.Inqueue.ConnectToCallerActivity).DisplayName = workflow.Name;
                        Logger.Log(Level.INFO, "{0} Inqueue Conversion: Updating UPIQ Subroutine to {1}", desiredQueueName, workflow.Name);
                    }

                    // DelayActivity2 is the repeat interval between updates and gets the same
                    // whole-second rounding as the initial delay.
                    var frequencyDelay = inqueueModel.Children.FirstOrDefault(c => (c.Activity as Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable)?.SystemName == "DelayActivity2");
                    if (frequencyDelay != null)
                    {
                        (frequencyDelay.Activity as Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.DelayActivity).Duration = TimeSpan.FromSeconds(Convert.ToInt32(frequency.TotalSeconds));
                        Logger.Log(Level.INFO, "{0} Inqueue Conversion: Updating frequency interval to {1}", desiredQueueName, frequency.TotalSeconds);
                    }

                    // Each tuple from GetUpiqPositionalPrompts is a first position, a last
                    // position and the prompt to play for that range.
                    var gap = GetUpiqPositionalPrompts(aRawData, new Guid(row.Key["Pkey"].ToString()));

                    // With no positional prompts and the stock default prompt, gap stays empty and
                    // the subscribe template keeps its own branches.
                    if (gap.Count == 0)
                    {
                        // We need to account for the possibility that there is no position prompts (just default), but a new default
                        if (!new Guid(row.Key["FKDefaultPrompt"].ToString()).Equals(cUpiqDefaultPrompt))
                        {
                            Logger.Log(Level.INFO, "{0} Inqueue Conversion - Detected that there is a new default prompt selected - updating for positions {1}-{2}",
                                    desiredQueueName, minPosition, maxPosition);
                            gap.Add(new Tuple<int, int, Guid>(minPosition, maxPosition, new Guid(row.Key["FKDefaultPrompt"].ToString())));
                        }
                    }

                    if (gap.Count > 0)
                    {
                        // The positional branches are built in the subscribe template's compare
                        // activity, a different activity from the inqueue one edited above even
                        // though both share the system name VariableCompareActivity1.
                        var conditionalLogic2 = subscribeModel.Children.FirstOrDefault(c => (c.Activity as Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable)?.SystemName == "VariableCompareActivity1");

                        if (conditionalLogic2 != null)
                        {
                            Logger.Log(Level.INFO, "{0} Inqueue Conversion: There is positional prompt programming - {1} branches", desiredQueueName, gap.Count);

                            (conditionalLogic2.Activity as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.VariableCompareActivity).ChildBranches.Clear();
                            // count numbers the branches VariableCompareBranch1,
                            // VariableCompareBranch2 and onwards, and list gathers every position
                            // covered by some range so the default branch can cover the rest.
                            var count = 1;
                            var list = new List<int>();

                            foreach (var p in gap)
                            {
                                var branch = new BranchVariableCompare();
                                // Create Conditions
                                var condition = new Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare()
                                {
                                    VariableCompareConditions = new List<VariableCompareCondition>()
                                };
                                // Each branch tests Position >= first and Position <= last, joined
                                // by And and in order 0 then 1.
                                var minPositionalCondition = new VariableCompareCondition()
                                {
                                    Variable = cUpiqPositionVariable,
                                    Operator = jaltaRen.Common.eOperator.GreaterThanOrEqual,
                                    ValueToEvaluate = p.Item1.ToString(),
                                    DecisionType = jaltaRen.Common.CombinationOperator.And,
                                    GroupingData = jaltaRen.Common.CombinationOperator.And,
                                    SequenceNumber = 0
                                };
                                var maxPositionalCondition = new VariableCompareCondition()
                                {
                                    Variable = cUpiqPositionVariable,
                                    Operator = jaltaRen.Common.eOperator.LessThanOrEqual,
                                    ValueToEvaluate = p.Item2.ToString(),
                                    DecisionType = jaltaRen.Common.CombinationOperator.And,
                                    GroupingData = jaltaRen.Common.CombinationOperator.And,
                                    SequenceNumber = 1
                                };

                                // Every position in the range is recorded; a range whose first
                                // position is larger than its last adds nothing here, though its
                                // branch is still built.
                                for (var i = p.Item1; i <= p.Item2; i++)
                                {
                                    list.Add(i);
                                }

                                list.Sort();

                                condition.VariableCompareConditions = new List<VariableCompareCondition>() { minPositionalCondition, maxPositionalCondition };
                                condition.ConditionName = string.Format("Position {0} to {1}", p.Item1, p.Item2);
                                // The branch expression is produced from the condition's own text
                                // form after the two tests and the name are set, so those
                                // assignments must come first.
                                condition.Expression = new VariableCompareExpression(condition.ToString());

                                branch.DisplayName = string.Format("Position {0} to {1}", p.Item1, p.Item2);
                                branch.SystemName = string.Format("VariableCompareBranch{0}", count++);
                                branch.Condition = condition;

                                (conditionalLogic2.Activity as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.VariableCompareActivity).ChildBranches.Add(branch);

                                // Add the Play Prompt to the Activities
                                var posPromptPlay = new Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.PlayMessageActivity()
                                {
                                    MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
                                    GreetingPromptRefID = p.Item3
                                };

                                // The prompt name shown on the play activity comes from the
                                // transformed prompts table.
                                posPromptPlay.DisplayName = GetPromptName(posPromptPlay.GreetingPromptRefID, aTransformedData.Tables["tblConfig_VWM_Prompts"]);
                                branch.Activities.Add(posPromptPlay);
                            }

                            var listOfConditions = new List<VariableCompareCondition>();
                            // Positions from 1 up to maxPosition that no range covers each get a
                            // NotEqual test. For ranges 1 to 3 and 5 to 6 with maxPosition 8, the
                            // tests are position != 4, != 7 and != 8. The count starts at 1
                            // whatever minPosition is.
                            for (int i = 1; i <= maxPosition; i++)
                            {
                                if (!list.Contains(i))
                                {
                                    var positionalCondition = new VariableCompareCondition()
                                    {
                                        Variable = cUpiqPositionVariable,
                                        Operator = jaltaRen.Common.eOperator.NotEqual,
                                        ValueToEvaluate = i.ToString(),
                                        DecisionType = jaltaRen.Common.CombinationOperator.And,
                                        GroupingData = jaltaRen.Common.CombinationOperator.And,
                                        SequenceNumber = 0
                                    };
                                    listOfConditions.Add(positionalCondition);
                                }
                            }

                            // When the ranges cover every position up to maxPosition, no default
                            // branch is added.
                            if (listOfConditions.Any())
                            {
                                var branch = new BranchVariableCompare();

                                var condition = new ConditionVariableCompare();
                                // The grouping spans the first to the last NotEqual test, so all
                                // of them are combined with And.
                                condition.Groupings.AddGrouping(new GuidGrouping(listOfConditions.FirstOrDefault().ID, listOfConditions.LastOrDefault().ID));
                                condition.VariableCompareConditions = listOfConditions;
                                condition.ConditionName = "promptDefaultBranchCondition";
                                var fakeCallVariableCollection = CreateCallVariableCollectionFromDataSet(aTransformedData);
                                // Unlike the range branches, this expression comes from
                                // GetRuntimeExpressionString, using call variables built from the
                                // transformed data.
                                condition.Expression = new VariableCompareExpression(ConditionVariableCompare.GetRuntimeExpressionString(condition, null, fakeCallVariableCollection));

                                branch.DisplayName = BackupRestorer.Properties.Resources.DefaultUpiqPromptBranch;
                                // A random Guid suffix keeps this branch's system name apart from
                                // the numbered range branches.
                                branch.SystemName = string.Format("VariableCompareBranch{0}", Guid.NewGuid().ToString());
                                branch.Condition = condition;

                                (conditionalLogic2.Activity as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.VariableCompareActivity).ChildBranches.Add(branch);

                                // Add the Play Prompt to the Activities
                                var defaultPromptPlay = new Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.PlayMessageActivity()
                                {
                                    MediaRecord = new Microsoft.VisualBasic.Activities.VisualBasicValue<Elderix.Routing.Workflow.Common.Media.IMediaRecord>("MediaRecord"),
                                    GreetingPromptRefID = defaultPromptId
                                };
                                // The default branch plays the settings row's default prompt,
                                // whether or not it is the stock one.
                                defaultPromptPlay.DisplayName = GetPromptName(defaultPromptId, aTransformedData.Tables["tblConfig_VWM_Prompts"]);
                                var defaultPlay = defaultPromptPlay;
                                branch.Activities.Add(defaultPlay);
                            }
                        }
                    }


                    // Save the Workflows
                    SaveWorkflow(inqueueWorkflow, inqueueBuilder);
                    // The inqueue workflow is saved from its edited builder and given its default
                    // record in the workflow table.
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, inqueueWorkflow.ID, inqueueWorkflow.Name, inqueueWorkflow.Type, cWorkflowTable, true);
                    Logger.Log(Level.INFO, "Successfully converted {0} into a workflow", inqueueWorkflow.Name);

                    // Every queue sharing these settings that exists in the transformed table has
                    // its FKInQueueRoutingWorkflow set to the new inqueue workflow's ID.
                    row.Value.ForEach((Guid n) =>
                    {
                    var r = aTransformedData.Tables[cQueueTable].FindByPkey(n);
                        if (r != null)
                        {
                            var q = aTransformedData.Tables[cQueueTable].SelectByColumn(new DataColumn("Pkey"), n).FirstOrDefault();
                            if (q != null)
                            {
                                q["FKInQueueRoutingWorkflow"] = inqueueWorkflow.ID;
                            }
                        }
                    });

                    // The subroutine is saved from the edited subscribe builder, and its default
                    // record goes to the subroutine table.
                    SaveWorkflow(workflow, subscribeBuilder);
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, workflow.ID, workflow.Name, workflow.Type, cSubroutineTable);
                    Logger.Log(Level.INFO, "Successfully converted {0} into a workflow", workflow.Name);
                }
                else
                {
                    // The warning names only the first queue key of the group.
                    Logger.Log(Level.WARNING, "Could not find Queue - {0}", row.Value[0]);
                }
            }
        }
	}
}
