using System.Collections.Generic;

namespace DeploymentVerificationLibrary.ManifestInformation
{
    /// <summary>
    /// A folder of a manifest with its files and child folders (ManifestDirectoryTree implements it;
    /// the interface was in no file).
    /// </summary>
    public interface IManifestDirectoryTree
    {
        string name { get; set; }
        string location { get; set; }
        void AddFileNode(ManifestFileNode element);
        void AddFolderNode(ManifestDirectoryTree element);
        List<ManifestDirectoryTree> GetAllFolders();
        List<ManifestFileNode> GetAllFiles();
        void SetLocationRelative(bool setSelfAsRelative = true);
    }
}
