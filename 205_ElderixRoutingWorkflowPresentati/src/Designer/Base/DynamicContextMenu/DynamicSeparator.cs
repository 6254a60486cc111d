/*
 * Separator template; each Generate produces a new Separator with the stored values and bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
  public class DynamicSeparator : DynamicFrameworkElement<Separator>
  {
    public DynamicSeparator()
      : base(() => new Separator())
    {
    }
  }
}
