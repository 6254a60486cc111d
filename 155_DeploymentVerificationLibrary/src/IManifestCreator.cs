/*
 * Declares how manifests are built: one overload takes root paths and exclusion arrays directly,
 * another reads the same inputs from control files, and DiscoverDirectoryTree builds the subtree
 * of a single folder.
 */
using DeploymentVerificationLibrary.ManifestInformation;
using System.Collections.Generic;

namespace DeploymentVerificationLibrary
{
    public interface IManifestCreator
    {
        Manifest CreateManifest(string[] paths, string[] fileTypeExclusionList = null, string[] fileExclusionList = null, string[] folderExclusionList = null, string[] fileNameExclusionList = null);
        /// <summary>
        /// ManifestCreator reads each control file line by line. When relative locations are used,
        /// it requires pathToRoot and joins it to the scan paths and to the file and folder
        /// exclusions, then passes everything to the array overload.
        /// </summary>
        Manifest CreateManifest(string pathsToScanControlFilePath, bool controlFilesAreUsingRelativeLocations, string fileTypeExclusionListControlFilePath = null, string fileExclusionListControlFilePath = null, string folderExclusionListControlFilePath = null, string fileNameExclusionListControlFilePath = null, string pathToRoot = null);
        ManifestDirectoryTree DiscoverDirectoryTree(string path, IEnumerable<string> fileTypesToExclude = null, IEnumerable<string> specificFilesToExclude = null, IEnumerable<string> fileNamesToExclude = null, IEnumerable<string> specificFoldersToExclude = null, bool recursive = true);
    }
}
