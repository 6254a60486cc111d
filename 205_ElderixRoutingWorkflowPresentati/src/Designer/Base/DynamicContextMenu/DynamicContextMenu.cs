/*
 * Context menu that builds its entries from IDynamicObject templates and exposes the model item it
 * acts on, so generated entries can bind to that item and read or change its properties by name.
 */
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
  public class DynamicContextMenu : ContextMenu
  {
    public static DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(ModelItem), typeof(DynamicContextMenu));
    public ModelItem Target
    {
      get
      {
        return this.GetValue(TargetProperty) as ModelItem;
      }
      set
      {
        this.SetValue(TargetProperty, value);
      }
    }

    /// <summary>
    /// Reads or writes a named property of Target; if Target is null or has no such property, get
    /// returns null and set does nothing.
    /// </summary>
    public object this[string PropertyName]
    {
      get
      {
        if (Target != null && Target.Properties.Find(PropertyName) != null)
        {
          return Target.Properties[PropertyName].ComputedValue;
        }

        return null;
      }
      set
      {
        if (Target != null && Target.Properties.Find(PropertyName) != null)
        {
          // The write runs inside an editing scope that is committed only after SetValue returns.
          using (ModelEditingScope OperationScope = Target.BeginEdit(PropertyName))
          {
            Target.Properties[PropertyName].SetValue(value);
            OperationScope.Complete();
          }
        }
      }
    }

    public List<IDynamicObject> DynamicItems { get; private set; }

    public DynamicContextMenu()
    {
      this.DynamicItems = new List<IDynamicObject>();
    }

    public void Load(List<IDynamicObject> source)
    {
      this.DynamicItems.Clear();
      this.DynamicItems.AddRange(source);

      // Each Load rebuilds every entry by calling Generate with this menu, so bindings made by
      // DynamicMenuBinding use it as their source.
      this.Items.Clear();
      DynamicItems.ForEach(item => this.Items.Add(item.Generate(this)));
    }
  }
}
