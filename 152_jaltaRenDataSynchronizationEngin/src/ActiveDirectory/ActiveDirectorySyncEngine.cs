using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
using jaltaRen.DataSynchronizationEngine.Progress;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ActiveDirectory;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.DataSynchronizationEngine.ActiveDirectory
{
    /// <summary>
    /// Reads the directory's groups and users under the configured sync paths and mirrors them into
    /// the ActiveDirectoryGroup and ActiveDirectoryUser tables of a PbxConfig. Records are keyed by
    /// security identifier, so a renamed or moved object updates its existing row instead of adding
    /// a new one.
    /// </summary>
    public class ActiveDirectorySyncEngine : ISynchronizationEngine
    {
        private IList<string> mSyncPaths;
        private IProgressUpdater mProgressUpdater;
        private SynchronizationOptions mOptions;

        /// <summary>
        /// Throws if read before CreateMedia has run or after ClearMedias, because the list is null
        /// then.
        /// </summary>
        public int MediaCount
        {
            get { return mSyncPaths.Count; }
        }

        public EngineType EngineType
        {
            get { return EngineType.ActiveDirectory; }
        }

        public void Dispose()
        {
        }

        public void CreateServer(Guid mediaServerId, string url)
        {
        }

        /// <summary>
        /// Must run before PopulatePbxConfig, which reads both fields without a null check.
        /// </summary>
        public void CreateMedia(MediaConnectionInfo connectionInfo)
        {
            mSyncPaths = connectionInfo.SyncPaths;
            mOptions = connectionInfo.SynchronizationOptions;
        }

        /// <summary>
        /// Groups are gathered and aligned first, because the user search also walks every group
        /// found. A failed read throws out partway through, leaving earlier deletions and updates
        /// in the DataSet.
        /// </summary>
        public void PopulatePbxConfig(PbxConfig pbxConfig)
        {
            // Nothing to do unless devices are being synchronized.
            if (!mOptions.SyncDevices)
                return;

            // Fake a progress update just for the GUI.
            mProgressUpdater.SendProgressUpdate(Guid.Empty, SubPhase.SubPhaseStep.ActiveDirectoryUsers);

            // Pull down all the stuff from the active directory.
            var groups = GetActiveDirectoryGroups();

            // Remove the rows that aren't in AD any more.
            RemoveMissingGroups(groups, pbxConfig);

            // Pump the groups through the alignment logic.
            groups.SleepIterate(group => AlignGroup(group.Value, pbxConfig));

            // Pull down all the stuff from the active directory.
            var users = GetActiveDirectoryUsers(groups);

            // Remove the rows that aren't in AD any more.
            RemoveMissingUsers(users, pbxConfig);

            // Pump the users through the alignment logic.
            users.SleepIterate(user => AlignUser(user.Value, pbxConfig));

            // Fake a progress update just for the GUI.
            mProgressUpdater.SendProgressUpdate(Guid.Empty, SubPhase.SubPhaseStep.Finished);
        }

        /// <summary>
        /// After this, PopulatePbxConfig and MediaCount throw until CreateMedia runs again.
        /// </summary>
        public void ClearMedias()
        {
            mSyncPaths = null;
            mOptions = null;
        }

        /// <summary>
        /// Must be set before PopulatePbxConfig when devices are synchronized, or the first
        /// progress call throws.
        /// </summary>
        public void SetProgressUpdater(IProgressUpdater updater)
        {
            mProgressUpdater = updater;
        }

        /// <summary>
        /// Users come from the sync paths and also from under each group's own LDAP path, so
        /// members outside the sync paths are still picked up. Later finds overwrite earlier ones
        /// with the same SID, so the count logged at the end has no duplicates. For example, 40
        /// users from the paths plus 15 from groups, 5 of them shared, gives 50.
        /// </summary>
        private IDictionary<string, ActiveDirectoryUser> GetActiveDirectoryUsers(IDictionary<string, ActiveDirectoryGroup> groups)
        {
            var users = new Dictionary<string, ActiveDirectoryUser>();

            // Go through our sync paths to pull the users.
            mSyncPaths.ForEach(syncPath => WrapActiveDirectoryRead(syncPath, ldapPath =>
            {
                var foundUsers = ActiveDirectoryUtil.FindUsersUnder(ldapPath);
                foundUsers.ForEach(user => users[user.SecurityIdentifier] = user);
                Logger.Log(this, Level.Audit, "Found {0} users under AD sync path {1}", foundUsers.Count, ldapPath);
            }));

            // Go through OUR groups that are found in OUR configuration.
            groups.ForEach(group => WrapActiveDirectoryRead(group.Value.SyncPath, ldapPath =>
            {
                var foundUsers = ActiveDirectoryUtil.FindUsersUnder(ldapPath);
                foundUsers.ForEach(user => users[user.SecurityIdentifier] = user);
                Logger.Log(this, Level.Audit, "Found {0} users under AD group {1}", foundUsers.Count, ldapPath);
            }));

            Logger.Log(this, Level.Audit, "Found {0} users under all AD sync paths and groups", users.Count);
            return users;
        }

        /// <summary>
        /// Converts directory COM failures into a ZenvafenSystemException carrying the path that failed.
        /// Any other exception passes through unchanged.
        /// </summary>
        private static void WrapActiveDirectoryRead(string activeDirectoryPath, Action<string> action)
        {
            try
            {
                action(activeDirectoryPath);
            }
            catch (System.DirectoryServices.DirectoryServicesCOMException ex)
            {
                throw new ZenvafenSystemException(new ZenvafenSystemMessage(
                    "DSS0001",
                    @"This error means that there was a problem accessing an AD object. It can occur
                    if there is a security issue with the identity you have entered during your
                    installation or an AD path in your configuration no longer exists in AD.",
                    String.Format("Unable to access LDAP path {0}", activeDirectoryPath),
                    Level.Error), ex);
            }
        }

        /// <summary>
        /// Only the sync paths are searched for groups. An empty list gives no groups, and then
        /// every existing group row is deleted.
        /// </summary>
        private IDictionary<string, ActiveDirectoryGroup> GetActiveDirectoryGroups()
        {
            var groups = new Dictionary<string, ActiveDirectoryGroup>();

            // Go through our sync paths to pull the groups.
            mSyncPaths.ForEach(syncPath => WrapActiveDirectoryRead(syncPath, ldapPath =>
            {
                var foundGroups = ActiveDirectoryUtil.FindGroupsUnder(ldapPath);
                foundGroups.ForEach(aGroup => groups[aGroup.SecurityIdentifier] = aGroup);
                Logger.Log(this, Level.Audit, "Found {0} groups under AD sync path {1}", foundGroups.Count, ldapPath);
            }));

            Logger.Log(this, Level.Audit, "Found {0} groups under all AD sync paths", groups.Count);
            return groups;
        }

        /// <summary>
        /// Delete removes added-and-unsaved rows from the table at once; other rows stay in
        /// the table until changes are accepted. The rows are collected before any is deleted
        /// so the enumeration stays valid.
        /// </summary>
        private static void RemoveMissingUsers(IDictionary<string, ActiveDirectoryUser> users, PbxConfig pbxConfig)
        {
            pbxConfig.ActiveDirectoryUser
                .Cast<PbxConfig.ActiveDirectoryUserRow>()
                .Where(row => row.RowState != System.Data.DataRowState.Deleted && !users.ContainsKey(row.SecurityIdentifier))
                .ToList()
                .ForEach(row => row.Delete());
        }

        private static void RemoveMissingGroups(IDictionary<string, ActiveDirectoryGroup> groups, PbxConfig pbxConfig)
        {
            pbxConfig.ActiveDirectoryGroup
                .Cast<PbxConfig.ActiveDirectoryGroupRow>()
                .Where(row => row.RowState != System.Data.DataRowState.Deleted && !groups.ContainsKey(row.SecurityIdentifier))
                .ToList()
                .ForEach(row => row.Delete());
        }

        /// <summary>
        /// Finds the row by SID or creates it, then overwrites every directory field, so values
        /// cleared in the directory are also cleared in the row.
        /// </summary>
        private static void AlignUser(ActiveDirectoryUser user, PbxConfig pbxConfig)
        {
            var userRow = pbxConfig.ActiveDirectoryUser.FindCreateRow(user.SecurityIdentifier);

            userRow.DistinguishedName = user.DistinguishedName;
            userRow.EmailAddress = user.EmailAddress;
            userRow.FirstName = user.FirstName;
            userRow.LastName = user.LastName;
            userRow.SipAddress = user.SipAddress;
            userRow.UserName = user.UserName;
            userRow.CommonName = user.CommonName;
            userRow.LineUri = user.LineUri;
            userRow.UserSipEnabled = user.UserSipEnabled;
            userRow.ParentDomain = user.ParentDomain;
        }

        /// <summary>
        /// MemberData is copied as it stands; membership is not resolved here.
        /// </summary>
        private static void AlignGroup(ActiveDirectoryGroup adGroup, PbxConfig pbxConfig)
        {
            var groupRow = pbxConfig.ActiveDirectoryGroup.FindCreateRow(adGroup.SecurityIdentifier);

            groupRow.DistinguishedName = adGroup.DistinguishedName;
            groupRow.CommonName = adGroup.CommonName;
            groupRow.MemberData = adGroup.MemberData;
        }
    }
}
