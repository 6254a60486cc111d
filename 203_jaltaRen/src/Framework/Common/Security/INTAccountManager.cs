namespace jaltaRen.Framework.Common.Security
{
    /// <summary>
    /// Interface used to wrap the NTAccountManager class
    /// </summary>
    public interface INTAccountManager
    {
        /// <summary>
        /// This function grants the specified user the right to log on as a service
        /// </summary>
        /// <param name="userName">The user to grant the privileges.</param>
        /// <returns>Returns true if the operation was successful; otherwise, false</returns>
        bool SetServiceLogonRight(string userName);

        /// <summary>
        /// Determines if a given user has write access to a given shared folder
        /// </summary>
        /// <param name="username">User</param>
        /// <param name="pathToFolder">The path to the shared folder</param>
        /// <returns>Returns true if the user has Write access to the shared folder</returns>
        bool DoesUserHaveWriteAccessToSharedFolder(string username, string pathToFolder);

        /// <summary>
        /// Gets the name of the LocalSystemAccount (S-1-5-18). Unfortunately we can't hardcode it because in some
        /// Windows Versions they get localized to the language of the system.
        /// </summary>
        /// <returns>Returns the username of the local system account</returns>
        string GetLocalSystemAccountName();
    }
}
