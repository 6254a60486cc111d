using System;

namespace Elderix.Routing.Workflow.Presentation.Attributes
{
    /// <summary>
    /// Defines when an activity is shown in the toolbox
    /// </summary>
    [Flags]
    public enum WorkflowToolboxVisibility : ulong
    {
        /// <summary>
        /// Flags values must stay distinct powers of two so that Licensed | Contextual (3) can be
        /// combined and tested bitwise.
        /// </summary>
        None = 0,
        Licensed = 1,
        Contextual = 2,
        Always = 4,
        ModernDesignerOnly = 8,
    }
}
