using jaltaRen.Common;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the EnterpriseDb business object.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface IEnterpriseDbWrapper
    {
        /// <summary>
        /// Reports whether an enterprise record exists in the database.
        /// </summary>
        bool HasEnterprise { get; }

        AuthenticationType AuthenticationType { get; }

        bool UseSiteBasedSecurity { get; }
    }
}
