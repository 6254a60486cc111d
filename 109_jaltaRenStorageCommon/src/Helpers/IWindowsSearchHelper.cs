namespace jaltaRen.Storage.Common.Helpers
{
    /// <summary>
    /// Only removal is exposed here, so callers using this interface cannot add folders or revert
    /// scopes.
    /// </summary>
    public interface IWindowsSearchHelper
    {
        /// <summary>
        /// Method to remove the storage folder that's being indexed from the Microsoft Search Service.
        /// </summary>
        /// <param name="path">The file path of the storage folder</param>
        void RemoveSearchFolder(string path);
    }
}
