namespace Elderix.Routing.Workflow.Presentation.Designer.Toolbox
{
    /// <summary>
    /// this enum defines the choices of the toolbox item view style
    /// </summary>
    public enum ToolboxItemViewStyle
    {
        /// <summary>
        /// Display Icons With Names
        /// </summary>
        IconsAndNames = 0,
        /// <summary>
        /// Display Icons Only
        /// </summary>
        IconsOnly,
        /// <summary>
        /// Display Names Only
        /// </summary>
        NamesOnly,
        /// <summary>
        /// Display Icons With Details
        /// </summary>
        IconAndDetails
    }
}
