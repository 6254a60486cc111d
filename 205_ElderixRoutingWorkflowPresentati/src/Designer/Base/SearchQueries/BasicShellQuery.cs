/*
 * Built-in on-demand query that finds activities whose Name equals the text the user types. It
 * builds a single condition atom, edited through a TextBox, and wraps it in a MatchWhere
 * expression restricted to Activity types.
 */
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.SearchQueries.Atoms;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.SearchQueries
{
  public class BasicShellQuery : ISearchQuery, INotifyPropertyChanged
  {

    ISearchExpression mExpression;

    public BasicShellQuery()
    {
      // The TextBox binds two-way to the atom's Value, so typing updates the condition directly.
      var ValueTemplate = new FrameworkElementFactory(typeof(TextBox));
      ValueTemplate.SetBinding(TextBox.TextProperty, new Binding("Value") { Mode = BindingMode.TwoWay });

      var ValuePath = new DataTemplate() { VisualTree = ValueTemplate };

      // Equals on ComputedValue is exact and case-sensitive for strings: typing "Assign" matches a
      // Name of "Assign" but not "assign". Value starts empty rather than null.
      var atomCollection = new ObservableCollection<ISearchAtom>() 
      {
        new ModelPropertyConditionAtom("Name", (mp, obj) => Equals(mp.ComputedValue, obj), ValuePath) { Value = string.Empty}
      };

      // Using Activity as the type argument limits matchable types to Activity and its subclasses.
      mExpression = new Expressions.MatchWhere<Activity>(atomCollection);
    }

    #region ISearchQuery Members

    public ISearchExpression Expression
    {
      get { return mExpression; }
    }

    #endregion

    #region ISearchItem Members

    public string DisplayName
    {
      get { return "Basic"; }
    }

    public string LongDescription
    {
      get { return "Find activities by Name"; }
    }

    public QueryType Type
    {
      get { return QueryType.OnDemand; }
    }

    #endregion

    #region IModelChangeAware Members

    /// <summary>
    /// Any model change counts as affecting this query.
    /// </summary>
    public bool IsAffectedBy(ModelChangedEventArgs changes)
    {
      return true;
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
  }
}
