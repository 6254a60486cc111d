namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    /// <summary>
    /// this enum defines different types of items in Theme
    /// </summary>
    public enum ThemeBrush
    {
        /// <summary>
        /// activity border
        /// </summary>
        Brush_Activity_Border,
        /// <summary>
        /// activity border selected
        /// </summary>
        Brush_Activity_Border_Selected,
        /// <summary>
        /// activity header
        /// </summary>
        Brush_Activity_Header,
        /// <summary>
        /// activity header selected
        /// </summary>
        Brush_Activity_Header_Selected,
        /// <summary>
        /// activity body
        /// </summary>
        Brush_Activity_Body,
        /// <summary>
        /// activity body rselected
        /// </summary>
        Brush_Activity_Body_Selected,
        /// <summary>
        /// Annotations border
        /// </summary>
        Brush_Annotations_Border,
        /// <summary>
        /// Annotations body
        /// </summary>
        Brush_Annotations_Body,
        /// <summary>
        /// Annotations text
        /// </summary>
        Brush_Annotations_Text,
        WindowBrush = 9,
    }
}
