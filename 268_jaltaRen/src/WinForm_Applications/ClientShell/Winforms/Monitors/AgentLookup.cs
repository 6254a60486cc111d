/*
 * Converts an agent key into that agent's Reporting value for display in a grid column. GetValue
 * looks the key up by primary key in the agent table captured at construction, and falls back to a
 * placeholder when nothing matches.
 */
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid;
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors
{
    /// <summary>
    /// Formats the Agent Grid column to display Agent Reporting ids.
    /// </summary>
    public class AgentLookup : ILookupValue
    {
        private readonly ApplicationData.tblConfig_AgentDataTable mAgentDataTable;

        public AgentLookup(ApplicationData applicationData)
        {
            this.mAgentDataTable = applicationData.tblConfig_Agent;
        }

        public object GetValue(object realValue)
        {
            ApplicationData.tblConfig_AgentRow agentRow = null;
            // Anything other than a boxed Guid, including null or a Guid held as a string, skips
            // the lookup and leaves agentRow null.
            if (realValue is Guid)
            {
                agentRow = this.mAgentDataTable.FindByPkey((Guid)realValue);
            }
            if (agentRow != null)
            {
                return agentRow.Reporting;
            }
            // Reached both for non-Guid input and for a Guid with no matching row.
            return "???";
        }
    }
}
