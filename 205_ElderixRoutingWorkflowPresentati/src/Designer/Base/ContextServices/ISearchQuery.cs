using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.ComponentModel;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    /// <summary>
    /// Describes a collection of Quick Search strings
    /// </summary>
    public interface ISearchQuery : INotifyPropertyChanged
    {
        /// <summary>
        /// Mandatory - defines the root expression of a Quick Search query.
        /// </summary>
        /// <remarks>The expression must at the very least implement ISearchExpression</remarks>
        ISearchExpression Expression { get; }

        /// <summary>
        /// Main description of the Quick Search query (ie "Find all activities"). Shown to the user in the Context Menu for Quick Search.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// The inner details of the search query. Shown to the user as a ToolTip for the Quick Search result in the Context Menu.
        /// </summary>
        string LongDescription { get; }

        /// <summary>
        /// Determines the type of Quick Search query (Synchronized or OnDemand)
        /// </summary>
        /// <remarks>This cannot be set at runtime, as it is only evaluated once by the IDynamicSearchProvider</remarks>
        QueryType Type { get; }

        /// <summary>
        /// Determines whether this search result is invalidated when the model tree dirties
        /// </summary>
        /// <param name="changes">Changes made to the model tree</param>
        /// <returns>True if this query is affected by the given ModelTreeManager Changes</returns>
        bool IsAffectedBy(ModelChangedEventArgs changes);
    }

    /// <summary>
    /// Determines the behavior of a Quick Search query
    /// </summary>
    public enum QueryType
    {
        /// <summary>Search results may be stale at the time of the search</summary>
        OnDemand,
        /// <summary>Search results will always be accurate at the time of the search</summary>
        Synchronized
    }
}
