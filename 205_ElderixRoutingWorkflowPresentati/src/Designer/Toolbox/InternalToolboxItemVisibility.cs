using System.Linq;

namespace Elderix.Routing.Workflow.Presentation.Designer.Toolbox
{
    /// <summary>
    /// Defines the internal visibility of a toolbox item
    /// </summary>
    public enum InternalToolboxItemVisibility
    {
        /// <summary>
        /// Make the toolbox item hidden from the user
        /// </summary>
        Hidden,
        /// <summary>
        /// Make the toolbox item visible to the user
        /// </summary>
        Visible,
        Internal = 2,
    }
}
