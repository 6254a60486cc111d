/*
 * Builds one token-to-Guid lookup by merging the per-media tables when the type first initializes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Routing.Workflow.Common.Variable
{
    public static class VariableConstants
    {
        /// <summary>
        /// The workflow type a media record that names none is taken to run (a voice workflow).
        /// </summary>
        public const jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType DefaultWorkflowType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Voice;

        /// <summary>
        /// The static constructor replaces this empty dictionary. It runs after the field
        /// initializers and before any caller can read the field.
        /// </summary>
        public static Dictionary<string, Guid> CallVariableMapping = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

        static VariableConstants()
        {
            // Union drops only pairs that match in both key and Guid. A token present in two
            // tables with a different Guid, or differing only in case, passes Union and then makes
            // ToDictionary throw, which fails type initialization.
            CallVariableMapping = SystemVariableConstants.CallVariableMapping
                .Union(VoiceVariableConstants.CallVariableMapping)
                .Union(EmailVariableConstants.CallVariableMapping)
                .Union(ChatVariableConstants.CallVariableMapping)
                .Union(SmsVariableConstants.CallVariableMapping)
                .Union(InqueueVariableConstants.CallVariableMapping)
                .Union(OpenMediaVariableConstants.CallVariableMapping)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value, StringComparer.OrdinalIgnoreCase);
        }
    }
}
