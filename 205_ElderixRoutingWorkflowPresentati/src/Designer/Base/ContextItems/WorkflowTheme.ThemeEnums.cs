using System.Windows;
using System.Windows.Media;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    /// <summary>
    /// this enum defines the target of the 'theme bitmap'
    /// </summary>
    public enum ThemeBitmap
    {
        /// <summary>
        /// search button
        /// </summary>
        BitmapImage_Search,
        /// <summary>
        /// property'grid button
        /// </summary>
        BitmapImage_PropertyGrid,
        /// <summary>
        /// configure button
        /// </summary>
        BitmapImage_PropertyGrid_ConfigureProperty,
        /// <summary>
        /// toolbox button
        /// </summary>
        BitmapImage_Toolbox,
        /// <summary>
        /// outline button
        /// </summary>
        BitmapImage_Outline,
        /// <summary>
        /// save as image button
        /// </summary>
        BitmapImage_SaveAsImage,
        /// <summary>
        /// save button
        /// </summary>
        BitmapImage_Save
    }

    /// <summary>
    /// this enum defines different types of Drawing Image in Theme
    /// </summary>
    public enum ThemeDrawing
    {
        /// <summary>
        /// Activity Spacer
        /// </summary>
        DrawingImage_Activity_Spacer,

        /// <summary>
        /// Activity Spacer Allowed
        /// </summary>
        DrawingImage_Activity_Spacer_Allowed,

        /// <summary>
        /// Activity Spacer Not Allowed
        /// </summary>
        DrawingImage_Activity_Spacer_NotAllowed,

        /// <summary>
        /// Validation state icons for pass, warning and error, which map to the Warnings and Errors
        /// theme contexts.
        /// </summary>
        DrawingImage_Validation_Pass,

        DrawingImage_Validation_Warning,

        DrawingImage_Validation_Error,

        /// <summary>
        /// Copy drawing visual
        /// </summary>
        DrawingImage_Copy,

        /// <summary>
        /// Cut drawing visual
        /// </summary>
        DrawingImage_Cut,

        /// <summary>
        /// Paste drawing visual
        /// </summary>
        DrawingImage_Paste,

        /// <summary>
        /// Delete drawing visual
        /// </summary>
        DrawingImage_Delete,

        /// <summary>
        /// Import drawing visual
        /// </summary>
        DrawingImage_Import,

        /// <summary>
        /// Export drawing visual
        /// </summary>
        DrawingImage_Export,

        /// <summary>
        /// ZoomIn drawing visual
        /// </summary>
        DrawingImage_ZoomIn,

        /// <summary>
        /// ZoomIn presseddrawing visual
        /// </summary>
        DrawingImage_ZoomIn_Pressed,

        /// <summary>
        /// ZoomOut drawing visual
        /// </summary>
        DrawingImage_ZoomOut,

        /// <summary>
        /// ZoomOut presseddrawing visual
        /// </summary>
        DrawingImage_ZoomOut_Pressed,

        /// <summary>
        /// Activity Expand
        /// </summary>
        DrawingImage_Activity_Expand,

        /// <summary>
        /// Activity Expand - selected
        /// </summary>
        DrawingImage_Activity_Expand_Selected,

        /// <summary>
        /// Activity Collapse
        /// </summary>
        DrawingImage_Activity_Collapse,

        /// <summary>
        /// Activity Collapse - selected
        /// </summary>
        DrawingImage_Activity_Collapse_Selected,

        /// <summary>
        /// Show Annotations
        /// </summary>
        DrawingImage_Annotations_Show,

        /// <summary>
        /// Hide Annotations
        /// </summary>
        DrawingImage_Annotations_Hide,

        /// <summary>
        /// Show All Annotations
        /// </summary>
        DrawingImage_Annotations_ShowAll,

        /// <summary>
        /// Hide All Annotations
        /// </summary>
        DrawingImage_Annotations_HideAll,

        /// <summary>
        /// Clear All Annotations
        /// </summary>
        DrawingImage_Annotations_Clear,
        Cancel = 25,
    }

    /// <summary>
    /// this enum defines different types of controls in Theme that can contains style
    /// </summary>
    public enum ThemeStyle
    {
        /// <summary>
        /// WorkflowView control
        /// </summary>
        Style_Workflow,

        /// <summary>
        /// Context menu for workflow
        /// </summary>
        Style_WorkflowContextMenu,

        /// <summary>
        /// shellbar
        /// </summary>
        Style_Shell,

        /// <summary>
        /// toolbox
        /// </summary>
        Style_Toolbox,

        /// <summary>
        /// outline
        /// </summary>
        Style_Outline,

        /// <summary>
        /// property grid
        /// </summary>
        Style_PropertyGrid
    }

    /// <summary>
    /// this enum defines different types of sizing in Theme
    /// </summary>
    public enum ThemeSizing
    {
        /// <summary>
        /// Activity default width
        /// </summary>
        Double_Activity_Width,

        /// <summary>
        /// Activity default height
        /// </summary>
        Double_Activity_Height,

        /// <summary>
        /// Activity corner radius
        /// </summary>
        Double_Activity_CornerRadius,

        /// <summary>
        /// Activity border thickness
        /// </summary>
        Double_ActivityBorder_Thickness,

        /// <summary>
        /// Branch Drop Target width
        /// </summary>
        Double_Activity_BranchWidth,

        /// <summary>
        /// Branch Drop Target height
        /// </summary>
        Double_Activity_BranchHeight
    }
}
