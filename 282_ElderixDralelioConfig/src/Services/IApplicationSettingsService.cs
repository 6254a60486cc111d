/*
 * Contract for reading and saving one ApplicationSettings object.
 */
using Elderix.DralelioConfig.Models;

namespace Elderix.DralelioConfig.Services
{
    public interface IApplicationSettingsService
    {
        ApplicationSettings GetSettings();
        void SaveSettings(ApplicationSettings settings);
    }
}
