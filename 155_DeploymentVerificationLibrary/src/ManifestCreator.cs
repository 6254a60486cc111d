using jaltaRen.Framework.Common.Utils;
using DeploymentVerificationLibrary.ManifestInformation;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DeploymentVerificationLibrary
{
    /// <summary>
    /// Builds manifests whose locations are absolute paths on the scanning machine.
    /// </summary>
    public class ManifestCreator : IManifestCreator
    {
        /// <summary>
        /// Creates a manifest based on the provided root paths and any exclusion lists
        /// </summary>
        /// <param name="paths">Root folders to be seen as start of paths</param>
        /// <param name="fileTypeExclusionList">A list of file types that should not be added to the Manifest.</param>
        /// <param name="fileExclusionList">A list of specific files that should not be added to the Manifest</param>
        /// <param name="folderExclusionList">A specific list of folders that should not be added to the Manifest folder structure. This does not include any of the folders' sub-folders and their files.</param>
        /// <param name="fileNameExclusionList">A list of file names that should not be added to the Manifest</param>
        /// <returns>The created Manifest</returns>
        public Manifest CreateManifest(string[] paths, string[] fileTypeExclusionList = null, string[] fileExclusionList = null, string[] folderExclusionList = null, string[] fileNameExclusionList = null)
        {
            var manifest = new Manifest();

            // trim any "\" off the end of the folder exclusions, so that the path is more reliable to be used with directory info
            Utility.TrimEnds(ref folderExclusionList, '\\');
            
            foreach (string path in paths)
            {
                // A root listed in the folder exclusions is skipped entirely.
                if (CheckIfFolderCanBeAdded(path, folderExclusionList))
                {
                    var tree = DiscoverDirectoryTree(path, fileTypeExclusionList, fileExclusionList, fileNameExclusionList, folderExclusionList, true);
                    manifest.AddFolderNode(tree);
                }
            }
            return manifest;
        }

        /// <summary>
        /// Creates a manifest based on the provided control files
        /// </summary>
        /// <param name="pathsToScanControlFilePath">The path to the control file containing the paths to be scanned</param>
        /// <param name="controlFilesAreUsingRelativeLocations">Whether any of the control files provided (including this one) are using relative locations</param>
        /// <param name="fileTypeExclusionListControlFilePath">The file type exclusion control file</param>
        /// <param name="fileExclusionListControlFilePath">The specific files exclusion control file</param>
        /// <param name="folderExclusionListControlFilePath">The specific folder exclusion control file. This does not take sub-folders into consideration and will be ignored even if a sub-folder has been provided in the pathsToScan control file!</param>
        /// <param name="fileNameExclusionListControlFilePath">The file name exclusion control file.</param>
        /// <param name="pathToRoot">If the control files are set to use relative paths then the location of the root from which to scan needs to be provided. It will then use this path as if it was the actual system root and scan the paths from there on. i.e. 'compare folder X with files in folder Y'.</param>
        /// <returns>The created Manifest</returns>
        public Manifest CreateManifest(string pathsToScanControlFilePath, bool controlFilesAreUsingRelativeLocations, string fileTypeExclusionListControlFilePath = null, string fileExclusionListControlFilePath = null, string folderExclusionListControlFilePath = null, string fileNameExclusionListControlFilePath = null, string pathToRoot = null)
        {
            // Each line of a control file is one entry. Blank lines are kept as entries, except blank paths to scan when locations are not relative.
            var pathsToScan = File.ReadAllLines(pathsToScanControlFilePath).Where(path => controlFilesAreUsingRelativeLocations || !string.IsNullOrWhiteSpace(path)).ToArray();
            var arrayOfFileTypeExclusions = fileTypeExclusionListControlFilePath == null ? new string[0] : File.ReadAllLines(fileTypeExclusionListControlFilePath);
            var arrayOfFileExclusions = fileExclusionListControlFilePath == null ? new string[0] : File.ReadAllLines(fileExclusionListControlFilePath);
            var arrayOfFolderExclusions = folderExclusionListControlFilePath == null ? new string[0] : File.ReadAllLines(folderExclusionListControlFilePath);
            var arrayOfFileNameExclusions = fileNameExclusionListControlFilePath == null ? new string[0] : File.ReadAllLines(fileNameExclusionListControlFilePath); 
            
            if (controlFilesAreUsingRelativeLocations)
            {
                if (!string.IsNullOrEmpty(pathToRoot))
                {
                    // the paths provided are only relative so they basically don't have a root to start scanning from => so provide one:
                    // i.e. if the control path is media but the actual application root is C:\Program Files\App then => C:\Program Files\App\Media to scan
                    pathsToScan = pathsToScan.Select(path => System.IO.Path.Combine(pathToRoot, path)).ToArray();
                    // Only file and folder exclusions become full paths. Type and name exclusions
                    // are matched against names, so they stay as written.
                    arrayOfFileExclusions = arrayOfFileExclusions.Select(path => System.IO.Path.Combine(pathToRoot, path)).ToArray();
                    arrayOfFolderExclusions = arrayOfFolderExclusions.Select(path => System.IO.Path.Combine(pathToRoot, path)).ToArray();
                }
                else
                {
                    throw new System.ArgumentException("The control files are specified as relative but no path to root specified! Unknown where to scan...");
                }
            }

            return CreateManifest(pathsToScan, arrayOfFileTypeExclusions, arrayOfFileExclusions, arrayOfFolderExclusions, arrayOfFileNameExclusions);
        }

        /// <summary>
        /// Takes a path and recursively travels down the path till leaf nodes (empty folders or files) are discovered
        /// </summary>
        /// <param name="path">Current path</param>
        /// <param name="fileTypesToExclude">File types that should be excluded</param>
        /// <param name="specificFilesToExclude">Files that are to be excluded</param>
        /// <param name="fileNamesToExclude">File names that are to be excluded</param>
        /// <param name="specificFoldersToExclude">Folders that should not be entered for recursion</param>
        /// <param name="recursive">whether the call was recursive</param>
        /// <returns>A folder with all it's files and sub-folders attached as a manifest tree element</returns>
        public ManifestDirectoryTree DiscoverDirectoryTree(string path, IEnumerable<string> fileTypesToExclude = null, IEnumerable<string> specificFilesToExclude = null, IEnumerable<string> fileNamesToExclude = null, IEnumerable<string> specificFoldersToExclude = null, bool recursive = true)
        {
            // For a drive root, GetDirectoryName returns null, which becomes an empty location.
            var rootTree = new ManifestDirectoryTree
            {
                location = System.IO.Path.GetDirectoryName(path) ?? string.Empty,
                name = System.IO.Path.GetFileName(path)
            };

            // Throws if the path is missing or cannot be read, and this aborts the whole manifest.
            var files = new List<string>(Directory.EnumerateFiles(path));
            
            // add files from the current folder to the tree
            foreach (var file in files)
            {
                if (CheckIfFileCanBeAdded(file, fileTypesToExclude, specificFilesToExclude, fileNamesToExclude))
                {
                    var fileNode = new ManifestFileNode
                    {
                        location = System.IO.Path.GetDirectoryName(file),
                        name = System.IO.Path.GetFileName(file),
                        checksum = FileAnalyzer.GetHash(file)
                    };
                    rootTree.AddFileNode(fileNode);
                }
            }

            if (recursive)
            {
                // get all folders in found in the current folder into the tree
                var directories = new List<string>(Directory.EnumerateDirectories(path));

                foreach (string folder in directories)
                {
                    // check if we are allowed to recurse into the folder
                    if (CheckIfFolderCanBeAdded(folder, specificFoldersToExclude))
                    {
                        // An excluded folder is not entered, so none of its subfolders or files
                        // appear either.
                        var childTree = DiscoverDirectoryTree(folder, fileTypesToExclude, specificFilesToExclude, fileNamesToExclude, specificFoldersToExclude, true);
                        rootTree.AddFolderNode(childTree);
                    }
                }
            }

            return rootTree;
        }

        /// <summary>
        /// Checks if a folder should be excluded
        /// </summary>
        /// <param name="folderPath">Folder in question</param>
        /// <param name="specificFoldersToExclude">Folders that should be excluded</param>
        /// <returns><c>true</c> if folder can be added otherwise <c>false</c></returns>
        private bool CheckIfFolderCanBeAdded(string folderPath, IEnumerable<string> specificFoldersToExclude)
        {
            // Matching is by whole path and ignores case. Null means nothing is excluded.
            return specificFoldersToExclude == null || !specificFoldersToExclude.Contains(folderPath, System.StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if a file should be excluded based on the provided options to exclude
        /// </summary>
        /// <param name="filePath">File in question</param>
        /// <param name="fileTypesToExclude">File types that should be excluded</param>
        /// <param name="specificFilesToExclude">Files that should be excluded</param>
        /// <param name="fileNamesToExclude">File names that should be excluded</param>
        /// <returns><c>true</c> if file can be added otherwise <c>false</c></returns>
        private bool CheckIfFileCanBeAdded(string filePath, IEnumerable<string> fileTypesToExclude = null, IEnumerable<string> specificFilesToExclude = null, IEnumerable<string> fileNamesToExclude = null)
        {
            if (fileTypesToExclude != null)
            {
                if (fileTypesToExclude.Any())
                {
                    var extension = System.IO.Path.GetExtension(filePath);
                    if (!string.IsNullOrEmpty(extension))
                    {
                        // Types are compared with the leading dot, e.g. ".pdb". Files without an
                        // extension are never excluded by type.
                        if (fileTypesToExclude.Contains(extension, System.StringComparer.CurrentCultureIgnoreCase))
                        {
                            return false;
                        }
                    }
                }
            }

            if (specificFilesToExclude != null)
            {
                if (specificFilesToExclude.Any())
                {
                    // Needs full paths exactly as enumerated, apart from letter case.
                    if (specificFilesToExclude.Contains(filePath, System.StringComparer.CurrentCultureIgnoreCase))
                    {
                        return false;
                    }
                }
            }

            if (fileNamesToExclude != null)
            {
                if (fileNamesToExclude.Any())
                {
                    if (fileNamesToExclude.Where(fileName =>
                    {
                        bool toReturn = false;
                        // An entry with an extension must match the full file name. An entry
                        // without one matches the name minus its extension, so "readme" excludes
                        // both "readme.txt" and "readme.md".
                        if (!string.IsNullOrEmpty(System.IO.Path.GetExtension(fileName)))
                        {
                            if (fileName.Equals(System.IO.Path.GetFileName(filePath), System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                toReturn = true;
                            }
                        }
                        else
                        {
                            if (fileName.Equals(System.IO.Path.GetFileNameWithoutExtension(filePath), System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                toReturn = true;
                            }
                        }
                        return toReturn;
                    }).Any())
                    {
                        return false;
                    }

                    // Also matches extensionless entries against full names, which covers files
                    // that have no extension.
                    if (fileNamesToExclude.Contains(System.IO.Path.GetFileName(filePath), System.StringComparer.CurrentCultureIgnoreCase))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
