using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.Search
{
    /// <summary>
    /// Interface for objects containing Quick Search functionality
    /// </summary>
    public interface IQuickSearchHost
    {
        /// <summary>
        /// Performs logic for focusing/selecting discovered search results
        /// </summary>
        /// <typeparam name="T">Type of result (i.e. WorkflowItem, or ModelItem, etc.)</typeparam>
        /// <param name="result">Result to present to the user</param>
        void FocusSearchResult<T>(T result);

        /// <summary>
        /// Performs a search for the specified type T based on the given ISearchQuery
        /// </summary>
        /// <typeparam name="T">Type of result (i.e. WorkflowItem, or ModelItem, etc.)</typeparam>
        /// <param name="query">Object implementing the Composite pattern to group search criteria</param>
        IQuickSearchResult<T> SearchFor<T>(ISearchQuery query);
    }
}
