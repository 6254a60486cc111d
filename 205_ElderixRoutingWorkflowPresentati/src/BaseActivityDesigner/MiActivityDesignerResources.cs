using System.Windows.Media;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner
{
    /// <summary>
    /// Brushes the designers' markup takes by x:Static (BranchDesigner's header separator).
    /// </summary>
    public static class MiActivityDesignerResources
    {
        public static readonly Brush DefaultActivityDesignerHeaderSeparatorBrush = Brushes.Gray;
    }
}
