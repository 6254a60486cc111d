/*
 * Models a scanned folder as a tree that the XML serializer writes as nested Folder and File
 * elements, each with a name and a location. GetAllFolders and GetAllFiles flatten the subtree
 * recursively. SetLocationRelative uses that flattening to rewrite the location of every
 * descendant to the name of its parent folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DeploymentVerificationLibrary.ManifestInformation
{

    /// <summary>
    /// A object that stores information on a folder, the children and child folders connected as a directory tree
    /// </summary>
    [XmlType("Folder")]
    public class ManifestDirectoryTree : IManifestDirectoryTree
    {
        [XmlAttribute("Name")]
        public string name { get; set; }
        /// <summary>
        /// For folders built by discovery, this holds the path of the parent directory, not the
        /// folder's own path; name holds the last segment.
        /// </summary>
        [XmlAttribute("Location")]
        public string location { get; set; }

        [XmlElement("File")]
        public List<ManifestFileNode> ChildrenFileNodes { get; set; }

        [XmlElement("Folder")]
        public List<ManifestDirectoryTree> ChildrenFolderNodes { get; set; }

        public ManifestDirectoryTree()
        {
            ChildrenFileNodes = new List<ManifestFileNode>();
            ChildrenFolderNodes = new List<ManifestDirectoryTree>();
        }

        public void AddFileNode(ManifestFileNode element)
        {
            ChildrenFileNodes.Add(element);
        }

        public void AddFolderNode(ManifestDirectoryTree element)
        {
            ChildrenFolderNodes.Add(element);
        }

        /// <summary>
        /// Returns descendants only, never this folder itself: first all direct children, then the
        /// descendants of each child in turn. For example, children A and B, with A containing A1,
        /// give A, B, A1.
        /// </summary>
        public List<ManifestDirectoryTree> GetAllFolders()
        {
            List<ManifestDirectoryTree> folders = new List<ManifestDirectoryTree>();
            folders.AddRange(ChildrenFolderNodes);
            foreach (var child in ChildrenFolderNodes)
            {
                folders.AddRange(GetAllFolders(child));
            }
            return folders;
        }

        /// <summary>
        /// Performs the same flattening for any folder passed in; that folder itself is not
        /// included in the result.
        /// </summary>
        public List<ManifestDirectoryTree> GetAllFolders(ManifestDirectoryTree folder)
        {
            List<ManifestDirectoryTree> folders = new List<ManifestDirectoryTree>();
            folders.AddRange(folder.ChildrenFolderNodes);
            foreach (var child in folder.ChildrenFolderNodes)
            {
                folders.AddRange(GetAllFolders(child));
            }
            return folders;
        }

        public void SetLocationRelative(bool setSelfAsRelative = true)
        {
            // Keeps only the last path segment of this folder's location. C:\Apps\Tool\ becomes
            // Tool. A drive root such as C:\ trims to C:, which has no file name, so it falls back
            // to its path root C:\.
            if (setSelfAsRelative)
            {
                // cut the path so only the folder name remains
                location = string.IsNullOrEmpty(location) ? string.Empty : string.IsNullOrEmpty(Path.GetFileName(location.TrimEnd('\\'))) ? Path.GetPathRoot(location) : Path.GetFileName(location.TrimEnd('\\'));
            }
            // set direct file children to relative
            ChildrenFileNodes.ForEach(fileNode =>
            {
                fileNode.location = name;
            });
            // Direct children are set here because GetAllFolders excludes this folder, so the loop
            // below reaches only deeper levels.
            ChildrenFolderNodes.ForEach(childFolder => childFolder.location = name);
            // set all child folders to relative
            GetAllFolders().ForEach(folder =>
            {
                folder.ChildrenFolderNodes.ForEach(childFolder =>
                {
                    childFolder.location = folder.name;
                });
                folder.ChildrenFileNodes.ForEach(fileNode =>
                {
                    fileNode.location = folder.name;
                });
            });
        }

        /// <summary>
        /// Collects this folder's own files first, then the files of each subfolder, depth-first,
        /// via the overload.
        /// </summary>
        public List<ManifestFileNode> GetAllFiles()
        {
            List<ManifestFileNode> files = new List<ManifestFileNode>();
            files.AddRange(ChildrenFileNodes);
            foreach (var child in ChildrenFolderNodes)
            {
                files.AddRange(GetAllFiles(child));
            }
            return files;
        }

        public List<ManifestFileNode> GetAllFiles(ManifestDirectoryTree folder)
        {
            List<ManifestFileNode> files = new List<ManifestFileNode>();
            files.AddRange(folder.ChildrenFileNodes);
            foreach (var child in folder.ChildrenFolderNodes)
            {
                files.AddRange(GetAllFiles(child));
            }
            return files;
        }
    }
}
