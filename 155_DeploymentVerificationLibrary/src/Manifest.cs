using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DeploymentVerificationLibrary.ManifestInformation;

namespace DeploymentVerificationLibrary
{
    /// <summary>
    /// XML root of a saved manifest. Root folders serialize as repeated "Folder" elements with no
    /// wrapper, and IsRelative records which location form the tree is currently in.
    /// </summary>
    [XmlRoot("Manifest")]
    public class Manifest
    {
        [XmlAttribute("IsRelative")]
        public bool IsRelative { get; set; }
        
        [XmlElement("Folder")]
        public List<ManifestDirectoryTree> Paths { get; set; }

        public Manifest()
        {
            // Starts non-null so an empty manifest serializes and GetAllFiles returns an empty
            // list instead of throwing.
            Paths = new List<ManifestDirectoryTree>();
        }

        public void AddFolderNode(ManifestDirectoryTree tree)
        {
            Paths.Add(tree);
        }

        /// <summary>
        /// Get a list of all files contained in this manifest
        /// </summary>
        /// <returns>List of all files</returns>
        public List<ManifestFileNode> GetAllFiles()
        {
            // Files come back in root order, and within each root direct files come before
            // descendants.
            List<ManifestFileNode> fileNodes = new List<ManifestFileNode>();

            foreach (var path in Paths)
            {
                fileNodes.AddRange(path.GetAllFiles());
            }
            
            return fileNodes;
        }

        /// <summary>
        /// Get a list of all folders contained in this manifest
        /// </summary>
        /// <returns>List of all folders</returns>
        public List<ManifestDirectoryTree> GetAllFolders()
        {
            List<ManifestDirectoryTree> folders = new List<ManifestDirectoryTree>();
            
            // Roots go first, then every descendant, so each folder's location is set before its
            // children read it.
            folders.AddRange(Paths);

            foreach (var path in Paths)
            {
                folders.AddRange(path.GetAllFolders());
            }
            return folders;
        }
        
        /// <summary>
        /// Sets the locations of the paths contained in this manifest to relative
        /// </summary>
        /// <param name="setRootFoldersAsRelative">indicates if the root folders should also be set as relative or should remain absolute</param>
        /// <param name="foldersToClear">folders that should not be set as relative and instead cleared and left as is</param>
        public void SetLocationToRelative(bool setRootFoldersAsRelative = true, string[] foldersToClear = null)
        {
            // set root folders as relative
            if (setRootFoldersAsRelative)
            {
                foreach (var path in Paths)
                {
                    // set root folder location to directory info => just the name
                    path.location = string.IsNullOrEmpty(path.location) ? string.Empty : string.IsNullOrEmpty(System.IO.Path.GetFileName(path.location.TrimEnd('\\'))) ? System.IO.Path.GetPathRoot(path.location) : System.IO.Path.GetFileName(path.location.TrimEnd('\\'));
                    // The comparison runs against the shortened name, so foldersToClear entries
                    // must be bare names, not full paths.
                    if (foldersToClear != null && foldersToClear.Any(folder => folder.Equals(path.location, System.StringComparison.CurrentCultureIgnoreCase)))
                    {
                        path.location = string.Empty;
                    }
                }
            }
            // go over all folders and then all files in that folder and reset location to location = folderName
            GetAllFolders().ForEach(folder =>
            {
                // Each child's location becomes only its parent's name, so the full chain is lost
                // until SetLocationToAbsolute rebuilds it.
                folder.ChildrenFolderNodes.ForEach(childFolder =>
                {
                    childFolder.location = folder.name;
                });
                folder.ChildrenFileNodes.ForEach(fileNode =>
                {
                    fileNode.location = folder.name;
                });
            });
            
            IsRelative = true;
        }

        /// <summary>
        /// Sets the locations of the paths contained in this manifest to the actual absolute locations on disk by providing it with root folders that the manifest is family with
        /// </summary>
        /// <param name="rootFolders">A list of root folder paths to the paths and subsequent files in the paths</param>
        public void SetLocationToAbsolute(string[] rootFolders)
        {
            // Roots are matched by position, so rootFolders must be in the same order as Paths.
            if (rootFolders.Length != Paths.Count)
            {
                throw new System.ArgumentException("The provided root folders must have a one to one match to the relative root folders");
            }

            // update all root folders with new root paths
            for (int i = 0; i < rootFolders.Length; i++)
            {
                Paths[i].location = rootFolders[i];
            }

            SetAbsolutePathsOnAllFilesAndFolders();
        }

        /// <summary>
        /// Sets the location of all the paths and subpaths in this manifest by concurrently adding up the parent folder paths
        /// </summary>
        private void SetAbsolutePathsOnAllFilesAndFolders()
        {
            // next set all child folder locations
            GetAllFolders().ForEach(folder =>
            {
                folder.ChildrenFolderNodes.ForEach(childFolder =>
                {
                    // This relies on GetAllFolders putting parents first. Parent "C:\App" with
                    // name "Bin" gives a child location of "C:\App\Bin".
                    childFolder.location = System.IO.Path.Combine(folder.location, folder.name);
                });
                folder.ChildrenFileNodes.ForEach(fileNode =>
                {
                    fileNode.location = System.IO.Path.Combine(folder.location, folder.name);
                });
            });
            IsRelative = false;
        }

        /// <summary>
        /// Sets the location of all the paths in this manifest in conjunction with the root folder provided. This is so that the manifest folder/file tree can be seamlessly transported onto a new machine where only the root locations will differ.
        /// </summary>
        /// <param name="rootFolder">The new root folder path to the paths contained in the manifest and thus all subsequent files in the subtree of the path</param>
        public void SetLocationToAbsolute(string rootFolder)
        {
            // update all root folders with a new root path
            foreach (var path in Paths)
            {
                // If a root location was cleared to empty, Combine yields rootFolder alone. Root
                // "Bin" under "D:\Target" becomes "D:\Target\Bin".
                path.location = System.IO.Path.Combine(rootFolder, path.location);
            }
            
            SetAbsolutePathsOnAllFilesAndFolders();
        }
    }
}
