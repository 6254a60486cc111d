using System;
using Elderix.Routing.Workflow.Presentation.Attributes;

namespace Elderix.Routing.Workflow.Presentation.Designer.Interfaces
{
    /// <summary>
    /// Toolbox group and icon of an activity definition that carries no Definition attribute:
    /// the toolbox item groups the definition under Category, and its icon is the image of that
    /// name in the resources.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ToolboxHintAttribute : BaseAttribute
    {
        /// <summary>
        /// Gets the toolbox group.
        /// </summary>
        public string Category { get; private set; }

        public ToolboxHintAttribute(string category, string iconResource = null)
        {
            Category = category;
            this.ImageResource = iconResource;
        }
    }
}
