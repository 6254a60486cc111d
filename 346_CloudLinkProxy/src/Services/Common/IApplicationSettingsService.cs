/*
 * Reads and saves the ApplicationSettings object and reports whether Cloudlink credentials are
 * present.
 */
using CloudLinkProxy.Models;

namespace CloudLinkProxy.Services.Common
{
    public interface IApplicationSettingsService
    {
        ApplicationSettings GetSettings();
        void SaveSettings(ApplicationSettings settings);
        bool HasCloudlinkCredentials();
    }
}
