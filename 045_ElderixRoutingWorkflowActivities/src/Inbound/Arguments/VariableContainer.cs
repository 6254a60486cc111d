/*
 * Represents one assignment of a value to a call variable and keeps the variable's id, the action
 * text and the variable's name, shown together as "Name = Action". The three-argument constructor
 * resolves both the name and the action through the supplied loader; the parameterless one leaves
 * all values to be set later.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Activities.Inbound.Arguments
{
    [Serializable()]
    public class VariableContainer
    {
        private Guid mCallVariableID;

        public VariableContainer(Guid variableId, String action, Func<Guid, CallVariable> callVariableLoader)
        {
            this.CallVariableID = variableId;
            // CallVariableID is set first because GetCallVariableName reads it.
            this.Action = GetAction(action, callVariableLoader);
            this.CallVariableName = GetCallVariableName(callVariableLoader);
        }

        public VariableContainer()
        {
        }

        public Guid CallVariableID
        {
            set { this.mCallVariableID = value; }
            get { return this.mCallVariableID; }
        }

        public String Action { set; get; }

        public String CallVariableName { set; get; }

        public override string ToString()
        {
            return String.Format("{0} = {1}", this.CallVariableName, this.Action);
        }

        /// <summary>
        /// Returns null when no loader is given or the loader finds no variable; ToString then
        /// prints an empty name.
        /// </summary>
        private string GetCallVariableName(Func<Guid, CallVariable> callVariableLoader)
        {
            CallVariable cv = callVariableLoader != null ? callVariableLoader(CallVariableID) : null;
            return cv != null ? cv.Name : null;
        }

        /// <summary>
        /// Action text that parses as the Guid of a known call variable becomes that variable's
        /// token, e.g. "&lt;&lt;Balance&gt;&gt;" for display name Balance; any other text, such as
        /// "42", is kept as it is.
        /// </summary>
        private static string GetAction(String action, Func<Guid, CallVariable> callVariableLoader)
        {
            Guid cvId;
            if (Guid.TryParse(action, out cvId) && callVariableLoader != null)
            {
                CallVariable cv = callVariableLoader(cvId);
                if(cv != null)
                {
                    return string.Format("<<{0}>>", cv.DisplayName);
                }
            }

            return action;
        }
    }
}
