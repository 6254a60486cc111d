/*
 * Code-behind for a search popup user control whose content is defined in its XAML; the
 * constructor only loads that markup.
 */
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.Search.Designers
{
  /// <summary>
  /// Interaction logic for QuickSearchPopup.xaml
  /// </summary>
  public partial class QuickSearchPopup : UserControl
  {
    public QuickSearchPopup()
    {
      InitializeComponent();
    }
  }
}
