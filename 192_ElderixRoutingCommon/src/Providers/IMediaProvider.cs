namespace Elderix.Routing.Common.Providers
{
    using global::System.Threading.Tasks;

    /// <summary>
    /// Common interface used for setting up the router for media services.
    /// </summary>
    public interface IMediaProvider
    {
        /// <summary>
        /// Gets a value indicating whether this instance can shutdown.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can shutdown; otherwise, <c>false</c>.
        /// </value>
        bool CanShutdown { get; }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        Task Start();

        /// <summary>
        /// Stops this instance.
        /// </summary>
        void Stop();

        /// <summary>
        /// Determines whether this instance is licensed.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is licensed; otherwise, <c>false</c>.
        /// </returns>
        bool IsLicensed();
    }
}
