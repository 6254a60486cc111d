namespace Elderix.Routing.Workflow.Activities.Automation
{
    using System;

    /// <summary>
    /// One output copy: the value of the subroutine variable Output is written to the parent
    /// variable Mapping.
    /// </summary>
    public class AutoSubOutputMapping
    {
        /// <summary>
        /// Gets or sets the Call Variable on the Subroutine that we need to send back to the parent.
        /// </summary>
        public Guid Output { get; set; }

        /// <summary>
        /// Gets or sets the Call Variable on the Parent that we need to update with the value from the Subroutine.
        /// </summary>
        public Guid Mapping { get; set; }

        /// <summary>
        /// Both ids start empty; an entry whose Mapping stays empty is ignored by the subroutine
        /// block.
        /// </summary>
        public AutoSubOutputMapping()
        {
            Output = Guid.Empty;
            Mapping = Guid.Empty;
        }
    }
}
