namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// The base of the data that a wizard page hands back (BasePage.GetPageData) and that
    /// IConfigurationData.Data keeps; each kind writes itself for the log through ToString.
    /// </summary>
    public abstract class BaseData
    {
    }
}
