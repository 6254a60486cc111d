/*
 * Chooses context menu styles from a designer view: menu items get the view's MenuItemStyle and
 * separators its MenuSeparatorStyle, each only when that style is set; otherwise the default
 * selection applies.
 */
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base
{
  public class ContextMenuItemStyleSelector : StyleSelector
  {
    private DesignerView owner;

    public ContextMenuItemStyleSelector(DesignerView owner)
    {
      this.owner = owner;
    }
    public override Style SelectStyle(object item, DependencyObject container)
    {
            // A matched menu item also takes this selector for its own children, so its submenus
            // get the same styles.
            if ((item is MenuItem) && ((owner.MenuItemStyle) != null))
            {
                (item as MenuItem).ItemContainerStyleSelector = this;
                return owner.MenuItemStyle;
            }
            if ((item is Separator) && ((owner.MenuSeparatorStyle) != null))
            {
                return owner.MenuSeparatorStyle;
            }
            return base.SelectStyle(item, container);
        }
    }
}
