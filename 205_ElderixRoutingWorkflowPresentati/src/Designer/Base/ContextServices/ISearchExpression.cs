using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Activities.Presentation.Model;
using System.Windows;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    /// <summary>
    /// The Composite expression to be used in the Workflow Quick Search.
    /// </summary>
    public interface ISearchExpression : ISearchAtom, System.ComponentModel.INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Contains the Quick Search "Language"
        /// </summary>
        ObservableCollection<ISearchAtom> SearchAtoms { get; }

        /// <summary>
        /// Points to a Lambda expression filtering only those Model Types that can be found with this search expression
        /// </summary>
        Predicate<System.Type> IsMatchableType { get; }

        /// <summary>
        /// Determines if the given ModelItem is a full match to the search expression
        /// </summary>
        /// <param name="item">A ModelItem that is bound to an Activity Type that answers True in IsMatchableType</param>
        bool IsMatch(ModelItem item);

        /// <summary>
        /// Ties the whole expression to the rendered UI for Quick Search
        /// </summary>
        DataTemplate ExpressionTemplate { get; }
    }
}
