/*
 * Reads license facts for the signed-in user from the application identity: the deployment license
 * object plus the employee's own license flags. Interactive device control needs the interactive
 * contact centre license, together with either a voice or MCC employee license, or a supervisor
 * license plus the starter pack.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.WinForm_Applications.ClientShell;

namespace jaltaRen.WinForm_Applications.ClientShell.Configuration
{
    /// <summary>
    /// Helper methods for working with licenses.
    /// </summary>
    internal static class LicenseUtil
    {
        public static LicenseInformation GetLicense()
        {
            // Casts the identity to Identity, so this throws if it is of another type.
            var identity = (Identity) App.GetIdentity();
            return identity.LicenseInfo;
        }

        public static bool CanUseInteractiveDeviceControl()
        {
            var result = false;
            var license = GetLicense();
            if (license != null && license.IsLicensedForInteractiveContactCentre)
            {
                var identity = App.GetIdentity();
                // && binds tighter than ||, so this reads: employee license, or (supervisor
                // license above 0 and starter pack).
                result = identity != null && (HasEmployeeLicense() || identity.EmployeeSupervisorLicense > 0 && HasStarterPack());
            }
            return result;
        }

        public static bool HasStarterPack()
        {
            var license = GetLicense();
            return license != null && license.HasCCStarterPack;
        }

        public static bool HasEmployeeLicense()
        {
            UserIdentity id = App.GetIdentity();
            return id.HasLicenseForVoice || id.HasLicenseForMCC;
        }
    }
}
