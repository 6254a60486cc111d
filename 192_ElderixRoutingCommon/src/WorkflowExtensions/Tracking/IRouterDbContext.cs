namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    using global::System;
    using System.Data.Entity;
    using global::System.Data.Entity.Infrastructure;

    /// <summary>
    /// Interface for RouterDbContext.
    /// </summary>
    public interface IRouterDbContext : IDisposable
    {
        /// <summary>
        /// Gets or sets the tracking records.
        /// </summary>
        /// <value>
        /// The tracking records.
        /// </value>
        IDbSet<EventTrackingRecord> TrackingRecords { get; set; }

        /// <summary>
        /// Gets or sets the router state record.
        /// </summary>
        /// <value>
        /// The router state record.
        /// </value>
        IDbSet<RouterStateRecord> RouterStateRecord { get; set; }

        /// <summary>
        /// Saves the changes.
        /// </summary>
        /// <returns></returns>
        int SaveChanges();

        /// <summary>
        /// Gets the database.
        /// </summary>
        /// <returns></returns>
        Database GetDatabase();

        /// <summary>
        /// Databases the exists.
        /// </summary>
        /// <returns></returns>
        bool DatabaseExists();

        /// <summary>
        /// Databases the connected.
        /// </summary>
        /// <returns></returns>
        bool DatabaseConnected();

        /// <summary>
        /// Sets this instance.
        /// </summary>
        /// <typeparam name="TEntity">The type of the T entity.</typeparam>
        /// <returns></returns>
        DbSet<TEntity> Set<TEntity>() where TEntity : class;

        /// <summary>
        /// Deletes the call state record.
        /// </summary>
        /// <param name="routerStateRecord">The routerStateRecord to delete.</param>
        void DeleteRouterStateRecord(RouterStateRecord routerStateRecord);
    }
}
