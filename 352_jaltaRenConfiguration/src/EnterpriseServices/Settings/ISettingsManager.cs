/*
 * Contract for reading ESSettings and resolving paths; implementations supply the config path and
 * install location.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Settings
{
    public interface ISettingsManager
    {
        string ESSettingsConfigPath { get; }
        string GetFullLocationFromPath(string path);
        ESSettings GetSettings();
        string InstallLocation { get; }
    }
}
