/*
 * Converts a callback plan row from restored configuration data into a voice inbound callback
 * workflow, then saves and registers it. The main method loads the default voice inbound callback
 * XAML template and finds its activities by system name. It fills those activities with the plan's
 * prompts, digit rules, exclusion numbers and durations, and removes the steps whose prompt the
 * plan leaves unset. Exclusion numbers become an OR condition whose runtime expression is built
 * against call variables read from the transformed data set. The edited builder is written to a
 * XAML file, and the workflow is registered in the transformed data under the plan's own key,
 * which the method returns.
 */
using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BackupRestorer.Properties;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    internal partial class Version7_0Transformer : TransformerBase
    {
        /// <summary>
        /// Returns Guid.Empty and touches nothing when callbackPlan is null. Otherwise it returns
        /// the plan's Pkey. A malformed GUID or number in the columns read below throws before the
        /// template is edited or saved.
        /// </summary>
        private static Guid UpgradeCallbackPlanToVoiceInboundCallbackWorkflow(DataRow callbackPlan, DataSet aTransformedData)
        {
            var subroutineGUID = Guid.Empty;

            if (callbackPlan != null)
            {
                var callbackPlanGuid = new Guid(callbackPlan["Pkey"].ToString());
                var subroutine = Subroutine.New(callbackPlanGuid);

                subroutineGUID = callbackPlanGuid;

                Logger.Log(Level.Info, "Found Callback Plan {0} to convert to workflow", callbackPlan["Name"].ToString());
                var filepath = DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.VoiceInboundCallback);
                Logger.Log(Level.Info, "UpgradeCallbackPlanToVoiceInboundCallbackWorkflow-> Filepath is {0}", filepath);
                // Each call loads its own copy of the template from disk. Every later lookup by
                // system name depends on the activities this template defines.
                var builder = ActivityXamlServices.Load(filepath) as DynamicActivity;
                var workflowBuilder = Helper.ConvertDynamicActivitytoActivityBuilder(builder);
                var workflow = workflowBuilder.Implementation as WorkflowCanvasBase;

                // This value becomes the MinDigitCollect of the phone-number collection step
                // further down.
                var greetingTimeout = Convert.ToInt32(callbackPlan["MinNumberDigitInternalCallbacksCaller"].ToString());
                var dateFormatType = Convert.ToInt32(callbackPlan["DateFormatTypeCaller"].ToString());
                var timeFormatType = Convert.ToInt32(callbackPlan["TimeFormatTypeCaller"].ToString());
                var phoneNumberPromptId = callbackPlan["FKRequestPhoneNumberPromptCaller"] == DBNull.Value ? Guid.Empty : new Guid(callbackPlan["FKRequestPhoneNumberPromptCaller"].ToString());
                var submitPhoneNumberPromptId = callbackPlan["FKSubmitNumberPromptCaller"] == DBNull.Value ? Guid.Empty : new Guid(callbackPlan["FKSubmitNumberPromptCaller"].ToString());
                var invalidPhoneNumberPromptId = callbackPlan["FKInvalidNumberPromptCaller"] == DBNull.Value ? Guid.Empty : new Guid(callbackPlan["FKInvalidNumberPromptCaller"].ToString());
                var confirmRecordPromptId = callbackPlan["FKConfirmRecordPromptCaller"] == DBNull.Value ? Guid.Empty : new Guid(callbackPlan["FKConfirmRecordPromptCaller"].ToString());
                var recordPromptId = callbackPlan["FKRecordMessagePromptCaller"] == DBNull.Value ? Guid.Empty : new Guid(callbackPlan["FKRecordMessagePromptCaller"].ToString());
                var recordingTimeout = callbackPlan["RecordingTimeoutCaller"] == null || callbackPlan["RecordingTimeoutCaller"] == DBNull.Value ? 0 : TimeSpan.FromTicks(Convert.ToInt64(callbackPlan["RecordingTimeoutCaller"].ToString())).TotalSeconds;
                var preferredTimePromptId = callbackPlan["FKPreferredTimePromptCaller"] == DBNull.Value ? Guid.Empty : new Guid(callbackPlan["FKPreferredTimePromptCaller"].ToString());
                var confirmationPromptId = callbackPlan["FKSubmittedConfirmationPromptCaller"] == DBNull.Value ? Guid.Empty : new Guid(callbackPlan["FKSubmittedConfirmationPromptCaller"].ToString());
                var cancelConfirmationPromptId = callbackPlan["FKCancelConfirmationPromptCaller"] == DBNull.Value ? Guid.Empty : new Guid(callbackPlan["FKCancelConfirmationPromptCaller"].ToString());
                // Split never returns an empty list, so terminatingDigits.Count is always at least
                // 1. For a DBNull or empty column the single entry is "", which is treated below
                // as no configured digit.
                var terminatingDigits = callbackPlan["TerminatingDigitCaller"].ToString().Split(',').ToList();
                // Split behaves the same here: a plan with no numbers yields one empty entry.
                // Entries are not trimmed, so "555, 777" keeps the leading space on the second
                // number.
                var exclusionList = callbackPlan["ExclusionPhoneNumberListCaller"].ToString().Split(',').ToList();
                // The column is ticks formatted as hours and minutes, for example 54,000,000,000
                // ticks is 1h30m and gives "01:30". The hh specifier is the hour component only,
                // so 25 hours gives "01:00". A null or DBNull column gives "00:00".
                var preferredTimeExpiryDuration = callbackPlan["CallbackTimeExpiryDuration"] == null || callbackPlan["CallbackTimeExpiryDuration"] == DBNull.Value ? "00:00" : TimeSpan.FromTicks(Convert.ToInt64(callbackPlan["CallbackTimeExpiryDuration"].ToString())).ToString(@"hh\:mm");

                // The subroutine name is the plan name plus a suffix, for example "Sales" becomes
                // "Sales_Inbound". SaveWorkflow can use this name to build the file name.
                subroutine.Name = callbackPlan["Name"]?.ToString() + "_Inbound";
                subroutine.Type = WorkflowType.CallbackVoiceInbound;

                // The tree exposes the template's top-level activities through Children. Deeper
                // activities are reached with ActivityTreeNode.Find on a node.
                var workflowTree = new ActivityTreeNode(workflow);

                // Only the first configured digit is used, and any later digits in the list are
                // ignored. The Wildcard fallback applies when the first entry is empty.
                var terminatingDigit = terminatingDigits.Count > 0 && !string.IsNullOrEmpty(terminatingDigits[0]) ? ((eDigit)Enum.Parse(typeof(eDigit), terminatingDigits[0])).GetStringValue() : eDigit.Wildcard.GetStringValue();

                // If the template has no CollectDigitsActivity1, the whole phone-number block is
                // skipped, including the exclusion list.
                var collectDigitsNode1 = workflowTree.Children.FirstOrDefault(c => ((RoutingActivity)c.Activity).SystemName == "CollectDigitsActivity1");
                if (null !=collectDigitsNode1)
                {
                    // Only the first collected-data setting is configured. The upper limit of 99
                    // digits is fixed, while the minimum comes from the plan.
                    var settingsCall = ((CollectDigitsActivity)collectDigitsNode1.Activity).CollectedDataSettings[0];

                    settingsCall.TerminatingDigit = terminatingDigit;
                    settingsCall.MinDigitCollect = greetingTimeout;
                    settingsCall.MaxDigitCollect = 99;
                    settingsCall.GreetingPromptRefID = phoneNumberPromptId;
                    ((CollectDigitsActivity)collectDigitsNode1.Activity).ConfirmInputPrompt = submitPhoneNumberPromptId;

                    // Both nested messages, PlayMessageActivity2 and PlayMessageActivity1, get the
                    // invalid-number prompt. Either one is skipped if the template lacks it.
                    var playNumberActivity = ActivityTreeNode.Find(collectDigitsNode1, "PlayMessageActivity2");

                    if (playNumberActivity != null)
                    {
                        ((PlayMessageActivity) playNumberActivity).GreetingPromptRefID = invalidPhoneNumberPromptId;
                    }

                    var recordPromptActivity = ActivityTreeNode.Find(collectDigitsNode1, "PlayMessageActivity1");

                    if (recordPromptActivity != null)
                    {
                        ((PlayMessageActivity) recordPromptActivity).GreetingPromptRefID = invalidPhoneNumberPromptId;
                    }

                    //handle exclusion list
                    var exclusionListNode = ActivityTreeNode.Find(collectDigitsNode1, "ExclusionListInvalidBranch");
                    if (exclusionListNode != null)
                    {
                        //if empty we just remove it
                        if (exclusionList.Count == 0 || (exclusionList.Count == 1 && string.IsNullOrEmpty(exclusionList[0])))
                        {
                            // Split never yields an empty list, so in practice the
                            // single-empty-entry test is the one that matches. Removing
                            // VariableCompareActivity3 from the step's success sequence means no
                            // exclusion comparison runs for this plan.
                            var exclusionSetVariableNode = ActivityTreeNode.Find(collectDigitsNode1, "VariableCompareActivity3");
                            if (exclusionSetVariableNode != null)
                            {
                                ((SequenceActivity)((RoutingActivity) collectDigitsNode1.Activity).SuccessBranch.Handler).Activities.Remove(exclusionSetVariableNode);
                            }
                        }
                        //some valid values lets take action on them
                        else
                        {
                            //lets create a condition for this
                            var branchActivity = (BranchVariableCompare) exclusionListNode;

                            // This replaces whatever condition the template branch had with a
                            // fresh one. Its expression and condition list start empty and are
                            // filled below.
                            branchActivity.Condition = new ConditionVariableCompare()
                            {
                                Expression = new VariableCompareExpression(),
                                VariableCompareConditions = new List<VariableCompareCondition>()
                            };

                            var loadOrder = 0;
                            // Each entry becomes one Equal condition on a fixed call variable, and
                            // the conditions are joined with Or. SequenceNumber follows list
                            // order, so "5551234,5559876" gives conditions numbered 0 and 1. An
                            // empty entry, as in "5551234,,5559876", becomes a condition comparing
                            // with "". ToList runs the counter exactly once per entry.
                            var newConditions = exclusionList.Select(number => new VariableCompareCondition
                            {
                                Operator = eOperator.Equal,
                                ValueToEvaluate = number,
                                Variable = new Guid("7A2CA821-B647-4806-B8CE-735E8BC36353"),
                                DecisionType = CombinationOperator.Or,
                                SequenceNumber = loadOrder++
                            }).ToList();

                            branchActivity.Condition.ConditionName = Properties.Resources.ExlusionListOfNumber;

                            ((ConditionVariableCompare)branchActivity.Condition).Groupings.AddGrouping(new GuidGrouping(newConditions.First().ID, newConditions.Last().ID));
                            ((ConditionVariableCompare)branchActivity.Condition).VariableCompareConditions = newConditions;

                            // The grouping spans the first to the last condition ID, putting all
                            // of them in one group. The list here holds at least one entry, so
                            // First and Last have a value. The runtime expression is generated
                            // from the finished condition, so it is built after the conditions and
                            // grouping are assigned. It receives call variables rebuilt from the
                            // transformed data set.
                            var callVariables = CreateCallVariableCollectionFromDataSet(aTransformedData);

                            ((ConditionVariableCompare)branchActivity.Condition).Expression =
                                new VariableCompareExpression(ConditionVariableCompare.GetRuntimeExpressionString((ConditionVariableCompare)branchActivity.Condition, null, callVariables));


                            // Only the branch's first activity is repointed to the invalid-number
                            // prompt, and only if it is a PlayMessageActivity.
                            if (branchActivity.Activities.Count > 0)
                            {
                                //change the greeting prompt ref
                                if (branchActivity.Activities[0] is PlayMessageActivity)
                                {
                                    ((PlayMessageActivity) branchActivity.Activities[0]).GreetingPromptRefID = invalidPhoneNumberPromptId;
                                }
                            }
                        }
                    }
                }

                var collectDigitsNode2 = workflowTree.Children.FirstOrDefault(c => ((IUniquelyIdentifiable)c.Activity).SystemName == "CollectDigitsActivity2");

                //if you do not specify a preferred time we will instead remove the activity from the voice file and make it save straight away
                if (preferredTimePromptId == Guid.Empty)
                {
                    // preferredTimePromptId only decides whether this step stays. The kept
                    // activity is not given that prompt below.
                    workflow.Activities.Remove(collectDigitsNode2.Activity);
                }
                else
                {
                    if (null != collectDigitsNode2)
                    {
                        var collectDateTimeActivity = collectDigitsNode2.Activity as CollectDigitsActivity;
                        // The preferred-time step shares the terminating digit chosen for the
                        // phone-number step.
                        collectDateTimeActivity.CollectedDataSettings[0].TerminatingDigit = terminatingDigit;

                        // A date format of 0 maps to DDMMYY, and every other value maps to YYMMDD.
                        var formatDate = dateFormatType == 0 ? DateFormatType.DDMMYY : DateFormatType.YYMMDD;
                        var formatTime = TimeFormatType.AMPM;

                        // A time format of 1 means Military with 4 to 8 digits. Any other value
                        // keeps AMPM and allows 4 to 10 digits.
                        if (timeFormatType == 1)
                        {
                            collectDateTimeActivity.CollectedDataSettings[0].MinDigitCollect = 4;
                            collectDateTimeActivity.CollectedDataSettings[0].MaxDigitCollect = 8;
                            formatTime = TimeFormatType.Military;
                        }
                        else
                        {
                            collectDateTimeActivity.CollectedDataSettings[0].MinDigitCollect = 4;
                            collectDateTimeActivity.CollectedDataSettings[0].MaxDigitCollect = 10;
                        }

                        // The variable is added to the transformed data with the date and time
                        // formats chosen above.
                        TransformUtil.CreateVariable(aTransformedData, "<<CallbackPreferredDateTime>>", VariableType.DateTime, CategoryType.DateAndTime, "Needs Description", "Voice", false, formatDate, formatTime);

                        var setVariableNode = ActivityTreeNode.Find(collectDigitsNode2, "SetVariablesActivity_PreferredDateTime");
                        if (setVariableNode != null)
                        {
                            // First throws if the activity holds no Variable. The expiry duration
                            // in "hh:mm" form becomes that variable's Action.
                            var variable = ToVariableCollection((SetVariablesActivity)setVariableNode).OfType<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Variable>().First();

                            // The change is written back through SetVariables as a single pair of
                            // FKCallVariable and Action, with CallVariable.GetByID passed for
                            // lookup.
                            variable.Action = preferredTimeExpiryDuration;

                            ((SetVariablesActivity)setVariableNode).Variables
                                .SetVariables(new List<Tuple<Guid, string>>
                                {
                                    new Tuple<Guid, string>(variable.FKCallVariable, variable.Action)
                                }, CallVariable.GetByID);
                        }
                    }
                }

                // With no record prompt the recording step is removed.
                var recordNode = workflowTree.Children.FirstOrDefault(c => ((IUniquelyIdentifiable)c.Activity).SystemName == "RecordActivity1");
                if (recordPromptId == Guid.Empty)
                {
                    workflow.Activities.Remove(recordNode.Activity);
                }
                else
                {
                    var recordActivity = (RecordActivity)recordNode.Activity;
                    // The seconds go back into a TimeSpan, for example 30 gives 00:00:30. The
                    // confirmation prompt may be Guid.Empty if its column was DBNull.
                    recordActivity.RecordingTimeout = TimeSpan.FromSeconds(recordingTimeout);
                    recordActivity.RecordingInstructionPromptRefId = recordPromptId;
                    recordActivity.RecordingConfirmationPromptRefId = confirmRecordPromptId;
                }

                var resultNode = workflowTree.Children.FirstOrDefault(c => ((IUniquelyIdentifiable)c.Activity).SystemName == "MenuActivity2");
                if (confirmationPromptId == Guid.Empty)
                {
                    // With no confirmation prompt, the menu is dropped.
                    // SaveCallbackRequestActivity2 is found inside the menu before removal and is
                    // then added to the top-level activities, so the callback request is still
                    // saved.
                    var callbackNode = ActivityTreeNode.Find(resultNode, "SaveCallbackRequestActivity2");

                    workflow.Activities.Remove(resultNode.Activity);

                    if (callbackNode != null)
                    {
                        workflow.Activities.Add(callbackNode);
                    }
                }
                else
                {
                    var confirmNode = ActivityTreeNode.Find(resultNode, "PlayMessageActivity13");
                    if (confirmNode != null)
                    {
                        ((PlayMessageActivity)confirmNode).GreetingPromptRefID = confirmationPromptId;
                    }

                    // The cancel prompt can be Guid.Empty even when a confirmation prompt exists.
                    var userDeclineNode = ActivityTreeNode.Find(resultNode, "PlayMessageActivity16");
                    if (userDeclineNode != null)
                    {
                        ((PlayMessageActivity)userDeclineNode).GreetingPromptRefID = cancelConfirmationPromptId;
                    }
                }



                // The XAML file is written first. The workflow is then registered in the
                // subroutine table of the transformed data with the subroutine's ID, name and
                // type.
                SaveWorkflow(subroutine, workflowBuilder);
                TransformerChain.CreateDefaultWorkflow(aTransformedData, subroutine.ID, subroutine.Name, subroutine.Type, cSubroutineTable);

                Logger.Log(Level.Info, "Successfully converted into a workflow");

            }

            return subroutineGUID;
        }

        /// <summary>
        /// Returns an empty collection when the variables table is missing, so the caller still
        /// gets a usable object.
        /// </summary>
        private static CallVariableCollection CreateCallVariableCollectionFromDataSet(DataSet aTransformedData)
        {
            CallVariableCollection callVariables = new CallVariableCollection();
            if (aTransformedData.Tables["tblConfig_VWM_Variables"] != null)
            {
                foreach (DataRow r in aTransformedData.Tables["tblConfig_VWM_Variables"].Rows)
                {
                    var callVariable = CallVariable.New(new Guid(r["Pkey"].ToString()));

                    // The enum values are cast straight from the stored column values. A DBNull in
                    // FormatDateType, FormatCurrencyType or MaskType throws InvalidCastException.
                    callVariable.DateFormatType = (DateFormatType)r["FormatDateType"];
                    // A DataRow returns DBNull rather than null for missing values, so a DBNull
                    // description becomes an empty string here.
                    if (r["Description"] != null)
                        callVariable.Description = r["Description"].ToString();

                    callVariable.DisplayName = r["Name"].ToString();
                    callVariable.FormatCurrencyType = (CurrencyFormatType)r["FormatCurrencyType"];
                    callVariable.MaskType = (VariableMaskType)r["MaskType"];
                    callVariable.Name = r["Name"].ToString();
                    VariableType type;

                    // If the text is not a VariableType name or number, TryParse fails and the
                    // type stays at its default value.
                    Enum.TryParse(r["VariableType"].ToString(), out type);

                    callVariable.VariableType = type;

                    callVariables.Add(callVariable);
                }
            }

            return callVariables;
        }

        private static void SaveWorkflow(IWorkflowEntity wfEntity, ActivityBuilder actBuilder)
        {
            // An entity that already has a XAML path is overwritten in place. Otherwise the
            // compiled directory is created if needed, and the file is named after the safe form
            // of the entity name, for example "Sales_Inbound.xaml".
            string filepath = wfEntity.GetXamlFile();

            if (String.IsNullOrEmpty(filepath))
            {
                var compiledDirectory = wfEntity.GetCompiledDirectory();
                var safeWFName = wfEntity.Name.ToSafeFileName();

                Logger.Log(Level.Info, "SavingWorkflow: Creating Directory {0}, Wf Safe Name is {1}", compiledDirectory, safeWFName);
                Directory.CreateDirectory(compiledDirectory);

                filepath = Path.Combine(compiledDirectory, String.Format("{0}.xaml", safeWFName));
            }

            Logger.Log(Level.Info, "Saving workflow {0} with the filename of {1}", wfEntity.Name, filepath);
            // A null builder makes the save rebuild the builder from the entity's WorkflowData.
            WorkflowDesignerBase.SaveBuilder(filepath, actBuilder ?? WorkflowDesignerBase.GetBuilder(wfEntity.WorkflowData));
        }

        /// <summary>
        /// This overload always saves from WorkflowData, because it passes no builder.
        /// </summary>
        private static void SaveWorkflow(IWorkflowEntity workflow)
        {
            SaveWorkflow(workflow, null);
        }

    }
}
