/*
 * Menu item template whose command is a ModelItemCommand built for the generating menu, either
 * from a configuration key or from an action with an allow check.
 */
using System;
using System.Activities.Presentation.Model;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
  public class ModelItemMenuItem : DynamicMenuItem
  {
    public bool IsAttachedProperty
    {
      get;
      set;
    }

    string mConfigKey;

    Action<ModelItem> mAction;
    Func<ModelItem, bool> mAllowAction;

    public ModelItemMenuItem(Action<ModelItem> action, Func<ModelItem, bool> allowAction)
    {
      this.IsAttachedProperty = false;
      this.mAction = action;
      this.mAllowAction = allowAction;
    }

    /// <summary>
    /// Without a check, the action is always allowed.
    /// </summary>
    public ModelItemMenuItem(Action<ModelItem> action)
      : this(action, mi => true)
    {
    }

    public ModelItemMenuItem(string configurationKey)
    {
      this.IsAttachedProperty = false;
      this.mConfigKey = configurationKey;
    }

    protected override void PostGenerateOperations(DynamicContextMenu root, MenuItem toConfigure)
    {
      // The base call runs first and sets Command from the Command property; the lines below
      // replace it with the ModelItemCommand.
      base.PostGenerateOperations(root, toConfigure);

      // Only the string constructor sets the key, so its presence decides which ModelItemCommand
      // constructor is used.
      if (this.mConfigKey != null)
        this[MenuItem.CommandProperty] = new ModelItemCommand(root, this.mConfigKey) { IsAttachedProperty = this.IsAttachedProperty };
      else
        this[MenuItem.CommandProperty] = new ModelItemCommand(root, this.mAction, this.mAllowAction) { IsAttachedProperty = this.IsAttachedProperty };

      toConfigure.SetValue(MenuItem.CommandProperty, this[MenuItem.CommandProperty]);
    }
  }
}
