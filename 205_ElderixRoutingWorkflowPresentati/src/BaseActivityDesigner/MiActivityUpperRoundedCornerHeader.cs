using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner
{
    /// <summary>
    /// The header band of a branch designer (BranchDesigner.xaml): its Header above, its content
    /// below, drawn with the headered content control's own template.
    /// </summary>
    public class MiActivityUpperRoundedCornerHeader : HeaderedContentControl
    {
    }
}
