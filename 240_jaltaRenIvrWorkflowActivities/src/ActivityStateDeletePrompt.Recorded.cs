using System;
using System.Workflow.ComponentModel;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;
using IPromptMemberVariable = global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberVariable;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public partial class ActivityStateDeletePrompt
    {
        /// <summary>
        /// The member of the stored prompt that speaks the last recording (a variable member on
        /// &lt;&lt;LastRecordingFilename&gt;&gt;), the last one when there are several; null when the
        /// prompt can't be read or has none.
        /// </summary>
        private static IPromptMemberVariable FindLastRecordedPromptMemberVariable(Guid promptId, ActivityExecutionContext context)
        {
            Prompt prompt = WFPromptHelper.Load(promptId, context);
            IPromptMemberVariable found = null;
            if (prompt != null && prompt.Members != null)
            {
                Guid lastRecording = SystemVariableConstants.CallVariableMapping[SystemVariableConstants.NameLastRecordedFilename];
                foreach (PromptMember member in prompt.Members)
                {
                    PromptVariable variable = member.Value as PromptVariable;
                    if (variable != null && variable.VariableId == lastRecording)
                    {
                        found = variable;
                    }
                }
            }
            return found;
        }
    }
}
