using Desaware.MachineLicense35;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace DraleLio.Installer.Core.Utilities
{
    /// <summary>
    /// Interface for dealing with the software's license file.
    /// </summary>
    public interface ILicenseUtility
    {
        /// <summary>
        /// Maps the service-side install error result onto the Desaware licensing enum of the same
        /// name, so that either form can be turned into a message.
        /// </summary>
        Desaware.MachineLicense35.InstallErrorResults ToDesawareInstallErrorResult(
            jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults errorResults);

        /// <summary>
        /// Converts a Desaware install error result into text that can be shown to the user.
        /// </summary>
        string GetMessageFromInstallErrorResult(Desaware.MachineLicense35.InstallErrorResults errorResults);
        /// <summary>
        /// Converts a license validation status into text that can be shown to the user.
        /// </summary>
        string GetMessageFromValidationStatus(ValidationStatus validationStatus);
        /// <summary>
        /// Applies the license file found at the given path to this machine.
        /// </summary>
        void ApplyLicenseFile(string pathToLicenseFile);

        /// <summary>
        /// Copies the current ZENVAFEN license file to the given path and returns a string; overwrite
        /// decides whether an existing file at the target is replaced.
        /// </summary>
        string CopyZenvafenLicenseFileTo(string path, bool overwrite);

        /// <summary>
        /// Returns the most recent backed-up ZENVAFEN license file; the original ZENVAFEN file is considered
        /// only when includeOriginalZenvafenFile is true.
        /// </summary>
        string GetLatestBackedUpZenvafenLicenseFile(bool includeOriginalZenvafenFile = false);

        /// <summary>
        /// Backs up the ZENVAFEN license file and returns whether the backup succeeded.
        /// </summary>
        bool BackupZenvafenLicenseFile();

        /// <summary>
        /// Builds an offline license package at the given location. By default the license file is
        /// backed up, the resulting license file is deleted and the latest backup is restored, and
        /// Explorer is not opened afterward.
        /// </summary>
        void CreateLicensePackageOffline(string eventualLocationOfPackage, bool launchExplorerAfterward = false, bool andBackupLicenseFile = true, bool andDeleteResultLicenseFile = true, bool restoreLatestBackedupLicenseFile = true);

        /// <summary>
        /// Evaluates the license and returns a boolean 
        /// as to whether or not evaluating that license passes.  
        /// </summary>
        /// <param name="licenseCondition">The conditional expression as a string</param>
        /// <param name="givenLicense">The license you wish to evaluate (leave as null or enter an empty license to) </param>
        /// <returns>Whether evaluating will return true</returns>
        /// <example>
        /// This is an example of a valid expression: 
        /// licenseString: Developer || MaxBlendedCalls &gt; 10
        /// </example>
        bool ValidateLicenseConditionString(string licenseCondition, LicenseInformation givenLicense = null);

        /// <summary>
        /// For all modern versions, this simply returns true.
        /// For SU7 and older (before core engine version 1035??), 
        /// it returns whether or not the given prod license allows this type.
        /// </summary>
        /// <param name="type">The type of license you are seeing works for.</param>
        /// <returns>Returns True if this is a valid prod entry for a license.</returns>
        bool ShouldProcessByLicense(Utility.LicenseType type);

        /// <summary>
        /// Reports whether the license is a developer license; the parameter defaults to null when
        /// no license is passed.
        /// </summary>
        bool IsDeveloperLicense(LicenseInformation givenLicense = null);

        /// <summary>
        /// Registers this version of the core engine framework with the trial license.  This will only be 
        /// useful/attempted if the current license is a trial license with a version that starts with the 
        /// given version string.  This will allow trial licenses to work on many versions with a single 
        /// trial license while the new trial license generation process gets built into places like 
        /// SetupLaunch.
        /// 
        /// An extension of RegisterSoftware that accepts a product version from the app version,
        /// and a server version from the global core engine version.
        /// </summary>
        /// <param name="productVersion">The product version to compare the current license against.</param>
        /// <param name="serverVersion">OPTIONAL: the version to register activation with - defaults to the productVersion</param>
        /// <returns>Whether the license was changed.</returns>
        bool RegisterSoftware(string productVersion, string serverVersion = null);

        /// <summary>
        /// Reports whether a license file is present, without judging whether it is valid.
        /// </summary>
        bool HasLicenseFile();

        /// <summary>
        /// Reports whether the license currently present is valid.
        /// </summary>
        bool HasValidLicense();
    }
}
