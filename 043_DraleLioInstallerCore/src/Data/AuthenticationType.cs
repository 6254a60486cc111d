/*
 * Names two authentication modes.
 */
namespace DraleLio.Installer.Core.Data
{
    public enum AuthenticationType
    {
        /// <summary>
        /// Value zero, so this is the default.
        /// </summary>
        WindowsAuthentication,
        BasicAuthentication
    }
}
