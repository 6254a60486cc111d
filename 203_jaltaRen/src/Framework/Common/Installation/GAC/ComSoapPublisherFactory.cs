namespace jaltaRen.Framework.Common.Installation.GAC
{
    using System.EnterpriseServices.Internal;
    
    /// <summary>
    /// Factory to Create Assemblies.
    /// </summary>
    public class ComSoapPublisherFactory : IComSoapPublisherFactory
    {
        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="Publish"/> instance.
        /// </returns>
        public IComSoapPublisher Create()
        {
            // Each call builds a new Publish from System.EnterpriseServices.Internal; callers see
            // only the interface.
            return new Publish();
        }
    }
}
