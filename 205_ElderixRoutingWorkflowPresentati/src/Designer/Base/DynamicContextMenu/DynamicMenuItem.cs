/*
 * Menu item template that, on each Generate, fills a new MenuItem with an optional themed icon, a
 * header, checkability and command settings, then generates its child templates as subitems.
 * DynamicMenuBinding is a small template for a binding whose source is the generating
 * DynamicContextMenu and whose default path is that menu's Target.
 */
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using System;
using System.Activities.Presentation.Model;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
  public class DynamicMenuItem : DynamicFrameworkElement<MenuItem>
  {
    public Type ThemeSourceType
    {
      get;
      set;
    }

    public Enum Icon
    {
      get;
      set;
    }

    public ThemeContext ThemeIconContext
    {
      get;
      set;
    }

    public object Header
    {
      get;
      set;
    }

    public ICommand Command
    {
      get;
      set;
    }

    public object CommandParameter
    {
      get;
      set;
    }

    public object CommandTarget
    {
      get;
      set;
    }

    public bool IsCheckable
    {
      get;
      set;
    }

    public DynamicMenuItem()
      : base(() => new MenuItem())
    {
      ThemeIconContext = ThemeContext.None;
    }

    protected override void PostGenerateOperations(DynamicContextMenu root, MenuItem toConfigure)
    {
      // The theme comes from the editing context of the menu's Target; if there is no
      // WorkflowTheme there, no icon is set.
      var owner = root.Target.GetEditingContext().Items.GetValue<WorkflowTheme>();

      if (owner != null)
      {
        ImageSource rawImageData = null;

        // ThemeSourceType takes precedence over Icon; if neither is given, or Icon is another enum
        // type, the 16 by 16 image has a null source.
        if (this.ThemeSourceType != null)
          rawImageData = owner[ThemeSourceType];
        else if (Icon is ThemeBitmap)
          rawImageData = owner[(ThemeBitmap)Icon];
        else if (Icon is ThemeDrawing)
          rawImageData = owner[(ThemeDrawing)Icon];

        this[MenuItem.IconProperty] = new System.Windows.Controls.Image() { Source = rawImageData, Width = 16, Height = 16 };
        toConfigure.SetValue(MenuItem.IconProperty, this[MenuItem.IconProperty]);
      }

      // These values are also written to ValueSettings, so a later Generate applies them in the
      // base loop before this method sets them again.
      this[MenuItem.HeaderProperty] = this.Header;
      this[MenuItem.IsCheckableProperty] = this.IsCheckable;
      this[MenuItem.CommandProperty] = this.Command;
      this[MenuItem.CommandParameterProperty] = this.CommandParameter;
      this[MenuItem.CommandTargetProperty] = this.CommandTarget;

      toConfigure.SetValue(MenuItem.HeaderProperty, this[MenuItem.HeaderProperty]);
      toConfigure.SetValue(MenuItem.IsCheckableProperty, this[MenuItem.IsCheckableProperty]);
      toConfigure.SetValue(MenuItem.CommandProperty, this[MenuItem.CommandProperty]);
      toConfigure.SetValue(MenuItem.CommandParameterProperty, this[MenuItem.CommandParameterProperty]);
      toConfigure.SetValue(MenuItem.CommandTargetProperty, this[MenuItem.CommandTargetProperty]);

      // Children are generated with the same root, so nested items bind to and read the same
      // Target.
      this.Children.ForEach(child => { toConfigure.Items.Add(child.Generate(root)); });
    }
  }
  public class DynamicMenuBinding
  {
    public System.Windows.PropertyPath Path
    {
      get;
      set;
    }

    public System.Windows.Data.BindingMode Mode
    {
      get;
      set;
    }

    public System.Windows.Data.IValueConverter Converter
    {
      get;
      set;
    }

    public DynamicMenuBinding()
    {
      // Defaults to the menu's Target in one-way mode, so a binding with no Path set tracks the
      // target model item.
      this.Path = new System.Windows.PropertyPath(DynamicContextMenu.TargetProperty);
      this.Mode = System.Windows.Data.BindingMode.OneWay;
    }

    public System.Windows.Data.Binding Generate(DynamicContextMenu root)
    {
      return new System.Windows.Data.Binding()
      {
        Source = root,
        Path = this.Path,
        Mode = this.Mode,
        Converter = this.Converter
      };
    }
  }
}
