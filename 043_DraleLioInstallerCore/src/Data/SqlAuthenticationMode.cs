namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// How SQL connections authenticate.
    /// </summary>
    public enum SqlAuthenticationMode
    {
        WindowsAuthentication,
        SqlAuthentication
    }
}
