namespace Elderix.Routing.Common.Providers
{
    using global::System.Threading.Tasks;

    /// <summary>
    /// Media provider interface that is used when setting up the router
    /// for router only services.
    /// </summary>
    public interface IGlobalMediaProvider
    {
        /// <summary>
        /// Gets the initialization task of the global media providers setup runtime components.
        /// </summary>
        Task Initialization { get; }

        /// <summary>
        /// Initializes the Http Self Host for emails.
        /// </summary>
        void InitializeHttpSelfHost();
    }
}
