/*
 * Composite search expression that matches a model item only when the item satisfies every one of
 * its atoms. Atoms may be property conditions or nested expressions, which are checked
 * recursively, and the type parameter limits which item types are offered for matching. It also
 * supplies templates so that ExpressionDesigner can show the expression and edit its atoms.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using SS = System.Windows;
using W = System.Windows.Controls;
using Elderix.Routing.Workflow.Presentation.Designer.Base.SearchQueries.Atoms;
using Elderix.Routing.Workflow.Presentation.Designer.Base.SearchQueries.Designers;
using System.Activities.Statements;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.SearchQueries.Expressions
{
  public class MatchWhere<T> : ISearchExpression, ICloneable, INotifyPropertyChanged
  {
    DataTemplate mEditorTemplate;
    DataTemplate mExpressionTemplate;
    ObservableCollection<ISearchAtom> mAtoms;
    /// <summary>
    /// Static per closed type: for MatchWhere&lt;Activity&gt;, Sequence and other Activity subtypes
    /// pass, and unrelated types fail.
    /// </summary>
    static Predicate<Type> MatchableTypes = type => typeof(T).IsAssignableFrom(type);

    public MatchWhere(ObservableCollection<ISearchAtom> atoms)
    {
      mAtoms = atoms;
    }

    public MatchWhere()
      : this(new ObservableCollection<ISearchAtom>())
    {

    }
    #region ISearchExpression Members

    /// <summary>
    /// A nested expression recurses through its own IsMatch; a condition atom calls its Comparison
    /// with the item's property of that name; any other kind of atom never matches.
    /// </summary>
    private static bool IsMatch(ModelItem item, ISearchAtom child)
    {
      if (child is ISearchExpression)
      {
        var expr = (child as ISearchExpression);

        return expr.IsMatch(item);
      }
      else if (child is ModelPropertyConditionAtom)
      {
        var cond = child as ModelPropertyConditionAtom;

        return cond.Comparison(item.Properties[cond.PropertyName], cond.Value);
      }

      return false;
    }

    public ObservableCollection<ISearchAtom> SearchAtoms
    {
      get { return this.mAtoms; }
    }

    public Predicate<Type> IsMatchableType
    {
      get { return MatchableTypes; }
    }

    public bool IsMatch(ModelItem item)
    {
      // An empty expression matches nothing, whereas All alone would match everything.
      if (mAtoms.Count == 0)
        return false;

      // All stops at the first failing atom; with a Name condition set to "Approve", only items
      // whose Name is exactly "Approve" pass.
      return mAtoms.All
      (
        atom => IsMatch(item, atom)
      );
    }

    #endregion


    #region ISearchAtom Members

    public DataTemplate ExpressionTemplate
    {
      get
      {
        // Built once and cached; the template hosts an ExpressionDesigner whose DataSource is this
        // instance, so each use shows the same expression.
        if (mExpressionTemplate == null)
        {
          FrameworkElementFactory expressionContent = new FrameworkElementFactory(typeof(ExpressionDesigner));
          expressionContent.SetValue(ExpressionDesigner.DataSourceProperty, this);
          expressionContent.SetValue(ExpressionDesigner.ChildPanelTemplateProperty, null);

          mExpressionTemplate = new DataTemplate()
          {
            DataType = typeof(ISearchExpression), 
            VisualTree = expressionContent
          };
        }

        return mExpressionTemplate;
      }
    }

    public object Value
    {
      get
      {
        return this.mAtoms;
      }
      set
      {

      }
    }

    public DataTemplate EditorTemplate
    {
      get
      {
        if (mEditorTemplate == null)
        {
          var textFactory = new FrameworkElementFactory(typeof(TextBlock));

          // The header text is fixed and does not name the actual type argument.
          textFactory.SetValue(TextBlock.TextProperty, "T Where");

          mEditorTemplate = new DataTemplate()
          {
            DataType = typeof(ISearchExpression),
            VisualTree = textFactory
          };
        }

        return mEditorTemplate;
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
      // The clone gets the same atom collection, not a copy, so changes to atoms show in both
      // expressions.
      return new MatchWhere<T>(this.Value as ObservableCollection<ISearchAtom>);
    }

    #endregion
  }
}
