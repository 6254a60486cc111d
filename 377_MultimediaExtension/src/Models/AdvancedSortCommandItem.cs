using System;
using System.Windows.Controls;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;

namespace MultimediaExtension.Models
{
  /// <summary>
  /// Sidebar command that carries an action key and an optional callback; it starts enabled and
  /// visible with no update handler.
  /// </summary>
  internal class AdvancedSortCommandItem : ImplContentInformation, ISidebarAction
  {
    private ContentControl mTooltipHost;

    public AdvancedSortCommandItem(ActionName key, Action<IContentAction> action)
      : this(key)
    {
      Action = action;
    }

    public AdvancedSortCommandItem(ActionName key)
    {
      Key = key;
      Action = null;
      Update = null;
      Enabled = true;
      Visible = true;
    }

    /// <summary>
    /// Actions do not display in a popover on the sidebar.
    /// </summary>
    public ISidebarPopoverContent PopoverContent
    {
      get { return null; }
    }

    /// <summary>
    /// Keeps the tooltip host and clears its content.
    /// </summary>
    public override void RequestToolTipElement(object host)
    {
      // A host that is not a ContentControl leaves the field null, so no tooltip content is set
      // and nothing is cleared.
      mTooltipHost = host as ContentControl;

      if (mTooltipHost != null) {
        mTooltipHost.Content = null;
      }
    }
  }
}
