/*
 * Search condition on one named model property: it holds a comparison function and a user-entered
 * Value, and supplies the template used to edit that Value. MatchWhere applies Comparison to the
 * item's property of that name and the current Value.
 */
using System;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Windows;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using System.Activities.Presentation;
using System.Activities;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.SearchQueries.Atoms
{
  public class ModelPropertyConditionAtom : ISearchAtom, ICloneable, INotifyPropertyChanged
  {
    object mValue;
    DataTemplate mValueEditor;
    public string PropertyName { get; private set; }
    /// <summary>
    /// Receives the item's property and the current Value; returning true counts as a match.
    /// </summary>
    public Func<ModelProperty, object, bool> Comparison { get; private set; }

    public ModelPropertyConditionAtom(string propertyName, Func<ModelProperty, object, bool> comparison, DataTemplate valueEditor)
    {
      PropertyName = propertyName;
      Comparison = comparison;
      mValueEditor = valueEditor;
    }

    #region ISearchAtom Members

    public object Value
    {
      get
      {
        return mValue;
      }
      set
      {
        mValue = value;
        // Raising the change lets a two-way bound editor and other listeners see the new value.
        NotifyPropertyChanged("Value");
      }
    }

    public DataTemplate EditorTemplate
    {
      get
      {
        return mValueEditor;
      }
    }

    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    protected void NotifyPropertyChanged(string PropertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
    }

    #endregion

    #region ICloneable Members

    public object Clone()
    {
      // The clone keeps the name, comparison and editor, but it starts with a null Value.
      return new ModelPropertyConditionAtom(PropertyName, Comparison, mValueEditor);
    }

    #endregion
  }
}
