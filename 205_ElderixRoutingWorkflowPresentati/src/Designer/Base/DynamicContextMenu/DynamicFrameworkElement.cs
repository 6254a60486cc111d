/*
 * Template for a WPF element: it records dependency property values and bindings, and on each
 * Generate it creates a new element through the supplied factory and applies them. Values are
 * applied first and bindings second, and then PostGenerateOperations lets subclasses add more.
 * Parent and Children link templates into a tree that subclasses can walk when generating.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
  public class DynamicFrameworkElement<T> : IDynamicObject where T : FrameworkElement
  {
    Func<T> fGetNewInstance;

    IDynamicObject mParent;
    List<IDynamicObject> mChildren;
    Dictionary<DependencyProperty, object> mValueSettings;
    Dictionary<DependencyProperty, DynamicMenuBinding> mBindingSettings;

    /// <summary>
    /// Get returns null both for an unset property and for one stored as null; set adds or replaces
    /// the entry.
    /// </summary>
    public object this[DependencyProperty ObjectProperty]
    {
      get
      {
        if (mValueSettings.ContainsKey(ObjectProperty))
        {
          return mValueSettings[ObjectProperty];
        }

        return null;
      }
      set
      {
        if (mValueSettings.ContainsKey(ObjectProperty))
        {
          mValueSettings[ObjectProperty] = value;
        }
        else
        {
          mValueSettings.Add(ObjectProperty, value);
        }
      }
    }
    public Dictionary<DependencyProperty, object> ValueSettings
    {
      get { return mValueSettings; }
    }
    public Dictionary<DependencyProperty, DynamicMenuBinding> BindingSettings
    {
      get { return mBindingSettings; }
    }
    public DynamicFrameworkElement(Func<T> getNewInstance)
    {
      this.mChildren = new List<IDynamicObject>();
      this.fGetNewInstance = getNewInstance;

      this.mValueSettings = new Dictionary<DependencyProperty, object>();
      this.mBindingSettings = new Dictionary<DependencyProperty, DynamicMenuBinding>();
    }

    #region IDynamicObject Members

    public object Generate(DynamicContextMenu root)
    {
      T newObject = fGetNewInstance();

      // Stored values go on first, so a binding on the same property, set in the next loop, takes
      // their place.
      foreach (var valuePair in mValueSettings.Keys)
      {
        newObject.SetValue(valuePair, mValueSettings[valuePair]);
      }

      foreach (var valuePair in mBindingSettings.Keys)
      {
        newObject.SetBinding(valuePair, mBindingSettings[valuePair].Generate(root));
      }

      PostGenerateOperations(root, newObject);

      return newObject;
    }

    /// <summary>
    /// Hook that runs after values and bindings are applied; the base version does nothing.
    /// </summary>
    protected virtual void PostGenerateOperations(DynamicContextMenu root, T toConfigure)
    {
    }

    #endregion

    #region IDynamicObject Members

    public IDynamicObject Parent
    {
      get
      {
        return this.mParent;
      }
      set
      {
        this.mParent = value;
      }
    }

    public List<IDynamicObject> Children
    {
      get
      {
        return this.mChildren;
      }
      // Only this setter assigns Parent; children added to the list returned by the getter keep
      // their old Parent.
      set
      {
        this.mChildren = value;
        this.mChildren.ForEach(child => { child.Parent = this; });
      }
    }

    #endregion
  }
}
