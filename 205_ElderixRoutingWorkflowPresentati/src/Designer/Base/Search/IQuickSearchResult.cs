using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.Search
{
    /// <summary>
    /// Interface for search result data
    /// </summary>
    /// <typeparam name="T">Type of matching item (ie ModelItem, WorkflowItem, etc)</typeparam>
    public interface IQuickSearchResult<T>
    {
        /// <summary>
        /// Returns a list of all items matching the specified query
        /// </summary>
        IList<T> Matches { get; }
    }
}
