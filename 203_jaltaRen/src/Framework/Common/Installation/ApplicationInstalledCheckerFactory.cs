namespace jaltaRen.Framework.Common.Installation
{
    /// <summary>
    /// Factory to create the ApplicationInstalledChecker.
    /// </summary>
    public class ApplicationInstalledCheckerFactory : IApplicationInstalledCheckerFactory 
    {
        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="IApplicationInstalledChecker"/> instance.
        /// </returns>
        public IApplicationInstalledChecker Create()
        {
            // Each call returns a new checker, which holds no state.
            return new ApplicationInstalledChecker();
        }
    }
}
