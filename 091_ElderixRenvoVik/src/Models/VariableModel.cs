using VariableType = Elderix.DralelioConfig.Models.VariableType;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A POCO class used for representing a variable.
    /// </summary>
    public class VariableModel : ModelBase
    {
        /// <summary>
        /// Description of the variable.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Flag that indicates if the variable can be sent to the agents desktop.
        /// </summary>
        public bool SendToDesktop { get; set; }
        /// <summary>
        /// Flag that indicates if the variable can be shown on the agents toaster.
        /// </summary>
        public bool ShowOnAgentToaster { get; set; }
        /// <summary>
        /// A friendly display name
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// Flag that indicates that that the variable is read-only.
        /// </summary>
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// The variable type enumeration.
        /// </summary>
        public VariableType Type { get; set; }
        /// <summary>
        /// Fully qualified to avoid clashing with types from the imported namespaces.
        /// </summary>
        public Elderix.Routing.Workflow.Common.Variable.CategoryType CategoryType { get; set; }
    }
}
