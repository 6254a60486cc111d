/*
 * Code-behind for an editor template control; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.EditorTemplates
{
    /// <summary>
    /// Interaction logic for ObjectComboEditor.xaml
    /// </summary>
    public partial class ObjectComboEditor : UserControl
    {
        public ObjectComboEditor()
        {
            InitializeComponent();
         
        }
    }
}
