using System;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Framework.ContactCenterManagement.MCC;

namespace Elderix.Routing.Common.Case
{
    public partial class CaseHelper
    {
        /// <summary>
        /// A case may move to any other state, except out of the states that end its life in the
        /// index (expunged, archived, locked, merged); a move to the state it holds is no change.
        /// An unreadable current state counts as none.
        /// </summary>
        public static bool IsValidTransition(string currentState, string desiredState)
        {
            CaseState current;
            if (!Enum.TryParse(currentState, true, out current))
                current = CaseState.None;
            CaseState desired;
            if (!Enum.TryParse(desiredState, true, out desired) || desired == current)
                return false;
            return current != CaseState.Expunged && current != CaseState.Archived && current != CaseState.Locked && current != CaseState.Merged;
        }

        /// <summary>
        /// A child conversation works on a media record that was made for another conversation
        /// (its ticket id names the parent), as an escalation does.
        /// </summary>
        private static bool IsChildConversation(string conversationId, IMediaRecord mediaRecord)
        {
            var ownId = mediaRecord.GetVariableData<string>(SystemVariableConstants.TicketId);
            return !string.IsNullOrEmpty(ownId) && !string.Equals(ownId, conversationId, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// The routing service's flag settings, read from the host's appSettings by the flag's name;
    /// a flag is on when it reads YesResponse.
    /// </summary>
    public static class ConfigurationManager
    {
        public const string YesResponse = "Yes";

        public enum FlagSettings
        {
            /// <summary>Cases live in Elasticsearch alone, so their state is read from there.</summary>
            EsOnly
        }

        public static object GetFlagSetting(FlagSettings flag)
        {
            return System.Configuration.ConfigurationManager.AppSettings[flag.ToString()];
        }
    }
}
