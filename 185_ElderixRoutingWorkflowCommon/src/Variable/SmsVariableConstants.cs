/*
 * SMS token constants and a case-insensitive table giving each of the three bracketed tokens a
 * fixed Guid.
 */
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.Variable
{
    public static class SmsVariableConstants
    {
        public const string Category = "SMS";
        /// <summary>
        /// The member names To and From differ from their tokens "&lt;&lt;TextTo&gt;&gt;" and
        /// "&lt;&lt;TextFrom&gt;&gt;"; the table is keyed by token.
        /// </summary>
        public const string To = "<<TextTo>>";
        public const string From = "<<TextFrom>>";
        public const string Message = "<<Message>>";

        public static Dictionary<string, Guid> CallVariableMapping = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase) 
        {
            {To       , new Guid("E19F33D0-7CC4-4A54-A857-840AF9DEE577")},
            {From     , new Guid("D00E1693-5C57-422B-9950-E7F26F0F2874")},
            {Message  , new Guid("D882BEAE-2663-4AFD-89AC-0B2E4F129A24")}
        };
    }
}
