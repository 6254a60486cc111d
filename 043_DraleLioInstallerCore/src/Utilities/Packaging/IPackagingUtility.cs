using System.Collections.Generic;

using DeploymentVerificationLibrary;

using DraleLio.Installer.Core.Data;

using jaltaRen.Configuration.TaskManagement;

namespace DraleLio.Installer.Core.Utilities.Packaging
{
    using jaltaRen.Framework.Common.DraleLioSetup;

    /// <summary>
    /// Interface for operating on installation packages.
    /// </summary>
    public interface IPackagingUtility
    {
        /// <summary>
        /// Builds the manifest for the given deployment type and writes it out in serialized form.
        /// </summary>
        void CreateAndSerializeManifest(DeploymentType type);

        /// <summary>
        /// Builds the manifest for the client component pack.
        /// </summary>
        Manifest CreateCCPManifest();

        /// <summary>
        /// Builds the manifest for the remote server pack.
        /// </summary>
        Manifest CreateRemoteServerManifest();


        /// <summary>
        /// Appends the pathToFile and deployRelativePath to the given dictionary.
        /// </summary>
        /// <param name="fileDictionary"></param>
        void AppendPFInstallerSetupFilesToFileDictionary(Dictionary<string, string> fileDictionary);

        /// <summary>
        /// Appends the pathToFile and destRelativePath to the given dictionary for the File Reading Utility.
        /// </summary>
        /// <param name="fileDictionary"></param>
        /// <param name="component"></param>
        void AppendPFInstallerFileDictionary(Dictionary<string, string> fileDictionary, DeploymentType component);

        /// <summary>
        /// Appends the pathToFile and destRelativePath to the given dictionary for the File Reading Utility.
        /// </summary>
        /// <param name="fileDictionary"></param>
        void AppendRemote7zPackageToFileDictionary(Dictionary<string, string> fileDictionary);

        /// <summary>
        /// Appends the pathToFile and destRelativePath to the given dictionary for the File Reading Utility.
        /// </summary>
        /// <param name="fileDictionary"></param>
        void AppendCcp7zPackageToFileDictionary(Dictionary<string, string> fileDictionary);

        /// <summary>
        /// Updates the persisted Manifest information for the <see cref="AppVersion"/> of core engine.
        /// Uses this information to reset the Major, Minor, Build, and Revision from core engine.
        /// </summary>
        void UpdateManifest();

        /// <summary>
        /// Gets a bool indicating whether or not the specified core engine version <paramref name="mProductVersionForDeployment" /> product version matches the product version currently installed on the server.
        /// If this is true, there is no need to redeploy files for hot fixes.
        /// </summary>
        /// <param name="mProductVersionForDeployment">The product version of core engine, typically from the <see cref="CoreEngineConfiguration"/> object.</param>
        /// <returns>bool</returns>
        bool HasDeployPackageAlreadyBeenApplied(string mProductVersionForDeployment = null);
    }
}
