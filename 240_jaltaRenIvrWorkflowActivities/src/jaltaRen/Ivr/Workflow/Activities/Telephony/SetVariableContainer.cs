using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony
{
    /// <summary>
    /// The set-variable step's settings as the call flow stores them (012's SetVariableContainer
    /// schema: a Name and its Variables): each Variable names a call variable (FKCallVariable)
    /// and the Action that gives its new value.
    /// </summary>
    [Serializable]
    public class SetVariableContainer
    {
        private List<Variable> m_variables = new List<Variable>();

        public string Name { get; set; } = string.Empty;

        public List<Variable> Variables
        {
            get { return m_variables; }
            set { m_variables = value ?? new List<Variable>(); }
        }

        public List<Variable> GetVariables()
        {
            return m_variables;
        }
    }
}
