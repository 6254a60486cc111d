namespace jaltaRen.Framework.Common.ServiceProcess
{
    public interface IServiceInstaller
    {        
        /// <summary>
        /// startupType is a string defaulting to "auto", unlike SetServiceStartupType, which takes
        /// an enum. description may be left null.
        /// </summary>
        void InstallScService(string serviceName, string servicePath, string serviceDisplayName, string startupType = "auto", string description = null);
        void UninstallScService(string serviceName);

        /// <summary>
        /// Configures a service to logon as the specified user. Custom Action.
        /// </summary>
        /// <param name="serviceName">Service Name</param>
        /// <param name="userName">User to logon as</param>
        /// <param name="password">User password</param>
        /// <returns>0 if successful, or an error code otherwise.</returns>
        /// <remarks>
        /// To use this Function, the session needs to have RunAs privilages.
        /// </remarks>
        int LogOnAsUser(string serviceName, string userName, string password);

        void SetServiceStartupType(string serviceName, jaltaRen.Common.ServiceStartupType startupType);

        void DisableService(string serviceName);

        bool IsServiceInstalled(string serviceName);

        /// <summary>
        /// Recovery options are passed as one string rather than as RecoverAction values.
        /// </summary>
        void SetRecoveryOptions(string serviceName, string recoveryOptions);
    }
}
