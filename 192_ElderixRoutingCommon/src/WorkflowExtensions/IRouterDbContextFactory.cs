namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::Elderix.Routing.Common.WorkflowExtensions.Tracking;

    /// <summary>
    /// RouterDbContextFactory interface. 
    /// </summary>
    public interface IRouterDbContextFactory
    {
        /// <summary>
        /// Create RouterDbContext.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="createDb"></param>
        /// <returns></returns>
        IRouterDbContext CreateRouterDbContext(string connectionString, bool createDb = false);
    }
}
