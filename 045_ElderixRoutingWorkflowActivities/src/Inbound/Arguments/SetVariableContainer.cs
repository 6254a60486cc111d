/*
 * Names a group of call-variable assignments and holds them as VariableContainer entries; the
 * constructor starts with a resource placeholder name and an empty array, so Variables is not null
 * unless set to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Activities.Inbound.Arguments
{
    [Serializable]
    public class SetVariableContainer
    {
        public SetVariableContainer()
        {
            this.Name = Resources.NotAssigned;
            this.Variables = new VariableContainer[] { };
        }

        public string Name { set; get; }

        public VariableContainer[] Variables { set; get; }

        /// <summary>
        /// Replaces the whole array with one entry per (variable id, action) pair, in input order,
        /// and passes the loader to each entry to resolve its display text.
        /// </summary>
        public void SetVariables(IEnumerable<Tuple<Guid, String>> variables, Func<Guid, CallVariable> callVariableLoader)
        {
            this.Variables = variables.Select(pair => new VariableContainer(pair.Item1, pair.Item2, callVariableLoader)).ToArray();
        }
    }
}
