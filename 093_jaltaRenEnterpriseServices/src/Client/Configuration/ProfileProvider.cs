using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using jaltaRen.EnterpriseServices.Client.Management;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.EnterpriseServices.Properties;

namespace jaltaRen.EnterpriseServices.Client.Configuration
{
	/// <summary>
	/// Handles all profile-related communication with a store.
	/// </summary>
	public class ProfileProvider
    {
        #region Fields

        jaltaRen.EnterpriseServices.Configuration.Types.DSProfile m_dsUserProfiles;
        ProfileStateService m_profileStateService;
        Profile m_currentProfile;
        IIdentity m_identity;
        StringCollection m_profilesSupported;
        SortedList m_availableProfiles;
        string m_applicationName;
        private string m_localFileName;

        #endregion

        #region .ctor

        /// <summary>
        /// .ctor for ProfileProvider.
        /// </summary>
        public ProfileProvider()
        {
            m_identity = Authentication.Instance.CurrentIdentity;
        }

        #endregion

        /// <summary>
        /// Gets a string collection of profiles supported by this instance 
        /// of the profile provider
        /// </summary>
        public StringCollection ProfilesSupported
        {
            // Stays null until a GetProfilesForUser overload has actually fetched from the
            // service; callers must load profiles first.
            get { return m_profilesSupported; }
        }

        /// <summary>
        /// Gets/sets <c>IIdentity</c>.
        /// </summary>
        public IIdentity Identity
        {
			get { return m_identity; }
			set { m_identity = value; }
        }

        /// <summary>
        /// Gets the name of the current application
        /// </summary>
        public string ApplicationName
        {
            get
            {
                // Resolved once and cached; the AppName setting wins, then the entry assembly's
                // full name.
                if (string.IsNullOrEmpty(m_applicationName))
                {
                    string appName = ConfigurationManager.AppSettings["AppName"];
                    if (string.IsNullOrEmpty(appName))
                        appName = Assembly.GetEntryAssembly().FullName;

                    m_applicationName = appName;
                }

                return m_applicationName;
            }
            set { m_applicationName = value; }
        }

        /// <summary>
        /// Gets all profiles for current user.  This will be null unless <c>GetProfilesForUser</c> has been 
        /// called prior.
        /// </summary>
		public DataSet UserProfiles
		{
			get { return m_dsUserProfiles; }
			// A DataSet that is not a DSProfile becomes null here, so the next lookup re-fetches
			// from the service.
			set { m_dsUserProfiles = value as DSProfile; }
        }

        /// <summary>
        /// Gets/sets the local file name
        /// </summary>
        public string LocalFileName
        {
            get { return m_localFileName; }
            set { m_localFileName = value; }
        }

        /// <summary>
        /// Gets the profile state service for loading/writing the profile
        /// </summary>
        public ProfileStateService ProfileStateService
        {
            get
            {
                if (m_profileStateService == null)
                {
                    // Created lazily, once per provider, so building a provider opens no channel.
                    m_profileStateService = ServiceFactory.Configuration.CreateProfileStateService();
                }

                return m_profileStateService;
            }
        }

        /// <summary>
        /// Gets/sets the current profile
        /// </summary>
        public Profile CurrentProfile
        {
            get { return m_currentProfile; }
            set { m_currentProfile = value; }
        }

        /// <summary>
        /// Adds to profile to the collection of available profiles
        /// </summary>
        /// <param name="profile">profile to add</param>
        public void AddProfileForUser(Profile profile)
        {
            if (m_availableProfiles == null)
                GetProfilesForUser();

            // The SortedList is keyed by profile uid, so adding the same uid twice would throw;
            // the name list is only extended for a new uid.
            if (!m_availableProfiles.ContainsKey(profile.ProfileUID))
            {
                m_availableProfiles.Add(profile.ProfileUID, profile.Name);
                m_profilesSupported.Add(profile.Name);
            }

            // add corresponding entry to m_dsUserProfiles to broadcast change
            DSProfile.tblProfileRow row = m_dsUserProfiles.tblProfile.NewtblProfileRow();

            row.Uid = profile.ProfileUID;
            row.Name = profile.Name;
            row.Application = profile.ApplicationName;
            row.IsShared = profile.IsShared;
            row.IsReadOnly = profile.ReadOnly;

            // The table row is added even when the uid was already known, so a repeat call adds a
            // second row for that profile.
            m_dsUserProfiles.tblProfile.Rows.Add(row);
            // AcceptChanges marks the row unchanged, so it shows up to listeners but is never sent
            // by WriteToStore as an insert.
            row.AcceptChanges();
        }

        /// <summary>
        /// Renames a user profile
        /// </summary>
        /// <param name="profileName">the initial name of the profile</param>
        /// <param name="newName">the new name for the profile</param>
        public void RenameUserProfile(string profileName, string newName)
        {
            if (m_dsUserProfiles == null)
                GetProfilesForUser();

            // replace single quotes with two single quotes for the select statement
            string profileNameToFind = profileName.Replace("'", "''");

            // locate data row
            DSProfile.tblProfileRow[] rows = 
                (DSProfile.tblProfileRow[])m_dsUserProfiles.tblProfile.Select(
                "Name = '" + profileNameToFind + "'");

            // No row with that name means nothing is renamed; the exception reuses the delete
            // message text.
            if (rows == null || rows.Length == 0)
                throw new ApplicationException(Resources.CantDeleteCurrentProfileMessage);

            // get first from collection
            DSProfile.tblProfileRow row = rows[0];

            // Only the first matching row is renamed; profile names are expected to be unique per
            // user.
            row.Name = newName;

            // modify m_availableProfiles collection
            int index = m_availableProfiles.IndexOfValue(profileName);

            if (index >= 0)
            {
                m_availableProfiles.RemoveAt(index);
                m_profilesSupported.Remove(profileName);
                m_profilesSupported.Add(row.Name);

                // Re-added under the same uid so the sorted list stays keyed by uid with the new name.
                m_availableProfiles.Add(row.Uid, row.Name);
            }

            // The whole user profile set is sent; WriteToStore copies it and accepts changes only
            // on success.
            WriteToStore(m_dsUserProfiles);
        }

        /// <summary>
        /// Deletes a user profile
        /// </summary>
        /// <param name="profileName">the name of the profile to delete</param>
        public void DeleteUserProfile(string profileName)
        {
            Profile currentProfile = this.CurrentProfile;
            // The profile in use can't be deleted, because its data would be left without a stored
            // row.
            if (currentProfile != null && currentProfile.Name == profileName)
                throw new ApplicationException(Resources.CantDeleteCurrentProfileMessage);
            
            if (m_dsUserProfiles == null)
                GetProfilesForUser();

            // this protects against single quotes in the provided profile name.
            // single quotes will cause a problem if not replaced
            string profileNameToFind = profileName.Replace("'", "''");

            // locate data row
            DSProfile.tblProfileRow[] rows = (DSProfile.tblProfileRow[])m_dsUserProfiles.tblProfile.Select(
                "Name = '" + profileNameToFind + "'");

            if (rows == null || rows.Length == 0)
                throw new ApplicationException(Resources.CantDeleteCurrentProfileMessage);

            // get first from collection
            DSProfile.tblProfileRow row = rows[0];

            // mark record for deletion
            row.Delete();

            // modify list collections
            if (m_availableProfiles.ContainsValue(profileName))
            {
                int index = m_availableProfiles.IndexOfValue(profileName);

                m_availableProfiles.RemoveAt(index);
            }
            if (m_profilesSupported.Contains(profileName))
                m_profilesSupported.Remove(profileName);

            WriteToStore(m_dsUserProfiles);
        }

        /// <summary>
        /// Load an empty profile for the user if one is not specified
        /// </summary>
        public void LoadProfile()
        {
            // With no UserIdentity nothing is created, and CurrentProfile keeps its earlier value.
            UserIdentity userIdentity = (Authentication.Instance.CurrentIdentity as UserIdentity);

            if (userIdentity != null)
            {
                Profile profile = new Profile();

                string profileName = Resources.Untitled;
                // A fresh uid each call, so repeated calls make distinct unsaved profiles that all
                // share the Untitled name.
                Guid profileUID = Guid.NewGuid();

                DSProfile dsProfile = new DSProfile();

                // prepare data to be added and assign it a new GUID since this will be a new profile.
                DSProfile.tblProfileRow profileRow = dsProfile.tblProfile.NewtblProfileRow();

                profileRow.Uid = profileUID;
                profileRow.Name = profileName;
                profileRow.Description = profileName;
                profileRow.Application = ApplicationName;
                profileRow.IsReadOnly = false;
                profileRow.IsShared = false;

                // Nothing is written here; the rows stay as added changes until WriteToStore sends
                // them.
                dsProfile.tblProfile.AddtblProfileRow(profileRow);

                DSProfile.tblProfileByUserRow userProfileRow = dsProfile.tblProfileByUser.NewtblProfileByUserRow();

                userProfileRow.FKprofile = profileUID;
                userProfileRow.FKuser = userIdentity.UserID;

                dsProfile.tblProfileByUser.AddtblProfileByUserRow(userProfileRow);

                // set the name of the profile
                profile.Name = profileName;
                profile.IsDefaultProfile = true;
                profile.IsShared = false;
                profile.ApplicationName = this.ApplicationName;
                profile.ProfileData = dsProfile;
                profile.ProfileUID = profileUID;
                profile.UserID = userIdentity.UserID;
                this.CurrentProfile = profile;
            }
        }

        /// <summary>
        /// Loads a profile from the specified profileUID
        /// </summary>
        /// <param name="profileUID"></param>
        public void LoadProfile(Guid profileUID)
        {
            Profile profile = null;
            DSProfile dsProfileState = new DSProfile();

            UserIdentity identity = m_identity as UserIdentity;
            UserIdentity serviceIdentity = new UserIdentity();

            LoadProfileStateRequest mr = new LoadProfileStateRequest();

            // if identity is null, use known guid that the system uses
            if (identity != null)
            {
                serviceIdentity.AgentIDs = identity.AgentIDs;
                serviceIdentity.Email = identity.Email;
                serviceIdentity.EmployeeID = identity.EmployeeID;
                serviceIdentity.FirstName = identity.FirstName;
                serviceIdentity.LastName = identity.LastName;
                serviceIdentity.SecurityRoleIDs = identity.SecurityRoleIDs;
                serviceIdentity.UserID = identity.UserID;
            }
            else
            {
                serviceIdentity.SecurityRoleIDs = new Guid[] { Guid.Empty };
                serviceIdentity.UserID = Guid.Empty;
            }

            mr.Identity = serviceIdentity;
            mr.ProfileUid = profileUID;

            // Load profile from server
            LoadProfileStateResponse response = ProfileStateService.LoadProfileState(mr);

            if (!response.HasErrors)
            {
                // Merge into a typed DSProfile so the tblProfile accessors below work on the
                // untyped response data.
                dsProfileState.Merge(response.ProfileStateData);

                if (dsProfileState.Tables.Count > 0)
                {
                    if (dsProfileState.tblProfile.Rows.Count > 0)
                    {
                        // Name, Application and IsShared are cast directly, so a DBNull in any of
                        // them throws InvalidCastException.
                        profile = createInternalProfile(profileUID,
                            (string)dsProfileState.tblProfile.Rows[0]["Name"],
                            (string)dsProfileState.tblProfile.Rows[0]["Application"],
                            (bool)dsProfileState.tblProfile.Rows[0]["IsShared"],
                            dsProfileState);
                    }
                }

                // If the service returns no profile row, CurrentProfile is set to null instead of
                // keeping the previous one.
                this.CurrentProfile = profile;

            }
            else
                throw ESException.FromESException(response.Error);

        }

        /// <summary>
        /// Loads a profile with the specified name
        /// </summary>
        /// <param name="profileName"></param>
        public void LoadProfile(string profileName)
        {
            // The name-to-uid map exists only after GetProfilesForUser, so loading by name needs
            // it first.
            if (m_availableProfiles == null)
                throw new Exception(Resources.LoadProfileErrorMessage);

            if (!m_availableProfiles.ContainsValue(profileName))
                throw new Exception(Resources.ProfileNotExistMessage);

            // Names map to uids through the sorted list; if names repeat, the first match by uid
            // order is used.
            int index = m_availableProfiles.IndexOfValue(profileName);
            Guid profileUID = (Guid)m_availableProfiles.GetKey(index);

            LoadProfile(profileUID);
        }

        /// <summary>
        /// Loads a profile from an xml 
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadProfileFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("You must specify a fileName");

            if (!File.Exists(fileName))
                throw new ArgumentException("The file sepecified does not exist. " + fileName);

            Profile profile = new Profile();
            profile.LoadXml(fileName);
            // Setting the file name sends every later WriteToStore to this file instead of the
            // service.
            m_localFileName = fileName;

            this.CurrentProfile = profile;
        }

        /// <summary>
        /// Writes data to the store
        /// </summary>
        public void WriteToStore()
        {
            WriteToStore(m_currentProfile);
        }

        /// <summary>
        /// Writes Profile to the store
        /// /// </summary>
        /// <param name="profile">the profile to update</param>
        /// <returns></returns>
        public void WriteToStore(Profile profile)
        {
            if (profile == null)
                return;

            if (profile.ProfileData == null)
                return;

            // proceed with update only if there are changes
            if (profile.ProfileData.HasChanges())
            {
                // if the file name is set, we are using a file based profile, save as that
                if (!string.IsNullOrEmpty(m_localFileName))
                {
                    profile.SaveAsFile(m_localFileName);
                }
                else
                {
                    // get changes
                    DataSet changes = profile.ProfileData.GetChanges();

                    if (changes != null)
                    {
                        DSProfile dsProfile = new DSProfile();
                        // Merging with preserveChanges keeps the row states, so the service still
                        // sees inserts, updates and deletes.
                        dsProfile.Merge(changes, true);

                        // prepare to remove all profileData rows with an empty ProfileValue
                        DSProfile.tblProfileDataRow[] emptyProfileValueRows = 
                            (DSProfile.tblProfileDataRow[])dsProfile.tblProfileData.Select("ProfileValue = ''");

                        if (emptyProfileValueRows.Length > 0)
                        {
                            foreach (DSProfile.tblProfileDataRow row in emptyProfileValueRows)
                                row.Delete();
                        }


                        // send hanges to service and call AcceptChanges()
                        WriteToStore(dsProfile);

                        // Runs only when the write did not throw, so on failure the local changes
                        // stay pending for a retry.
                        profile.ProfileData.AcceptChanges();
                    }
                }
            }

        }

        /// <summary>
        /// Writes DSProfile to the store
        /// </summary>
        /// <param name="dsProfile">the profile to update</param>
        /// <returns></returns>
        public void WriteToStore(DSProfile dsProfile)
        {
			UpdateProfileStateRequest request = new UpdateProfileStateRequest();

			DSProfile copyProfile = new DSProfile();
			// The request carries a copy, so the caller's rows keep their states until the service
			// confirms.
			copyProfile.Merge(dsProfile);

			request.DataChangeSet = copyProfile;

            UpdateProfileStateResponse response = ProfileStateService.UpdateProfileState(request);

			if (!response.HasErrors)
            {
                // AcceptChanges only after success; on error the pending changes are kept and the
                // error is rethrown.
                dsProfile.AcceptChanges();
            }
            else
            {
                throw ESException.FromESException(response.Error);
            }
        }

        /// <summary>
        /// Returns a string collection of available profiles for
        /// this instance of the provider. 
        /// </summary>
        /// <returns></returns>
        public StringCollection GetProfilesForUser()
        {
            // A direct cast, so a non-UserIdentity throws InvalidCastException and a null identity
            // throws NullReferenceException.
            UserIdentity id = (UserIdentity)m_identity;
            return GetProfilesForUser(id.Name, string.Empty, this.ApplicationName);
        }

        /// <summary>
        /// Returns a string collection of available profiles for the specified application
        /// </summary>
        /// <param name="appName">application name to limit results by</param>
        /// <returns></returns>
        public StringCollection GetProfilesForUser(string appName)
        {
            UserIdentity id = (UserIdentity)m_identity;
            return GetProfilesForUser(id.Name, string.Empty, appName);
        }


        /// <summary>
        /// Gets a list of all available profiles for the specified user from the server
        /// </summary>
        /// <param name="userName">the user</param>
        /// <param name="password">the user's password</param>
        /// <returns>a list of available profile</returns>
        public StringCollection GetProfilesForUser(string userName, string password, string appName)
        {
            // The fetch runs only once; later calls, even with another appName, return the cached
            // lists until UserProfiles is cleared.
            if (m_dsUserProfiles == null)
            {
                m_dsUserProfiles = new DSProfile();

                GetProfilesForUserRequest request =
					new GetProfilesForUserRequest();

				request.ApplicationName = appName;
				// The request uses the current authenticated identity, not the userName passed in,
				// and password is never used.
				request.Identity = Authentication.Instance.CurrentIdentity as UserIdentity;

				GetProfilesForUserResponse response = 
					ProfileStateService.GetProfilesForUser(request);

                if (response.HasErrors)
                {
                    m_dsUserProfiles = null;
                    throw ESException.FromESException(response.Error);
                }

                // Only tblProfile is kept; any other tables in the response are ignored.
                m_dsUserProfiles.Merge(response.ProfileStateData.Tables["tblProfile"]);

                if (m_profilesSupported == null)
                    m_profilesSupported = new StringCollection();

                if (m_availableProfiles == null)
                    m_availableProfiles = new SortedList();

                m_availableProfiles.Clear();
                m_profilesSupported.Clear();

                // Access checks run once per fetch rather than once per row.
                bool hasUnrestrictedProfileAccess = checkUnrestrictedProfileAccess();
                bool canManagePersonal = canManagePersonalProfiles();

                foreach (DSProfile.tblProfileRow pr in m_dsUserProfiles.tblProfile.Rows)
                {
                    bool add;

                    // Unrestricted access shows every profile; otherwise shared ones need a
                    // per-name grant, and personal ones need the manage-personal right.
                    if (hasUnrestrictedProfileAccess)
                    {
                        add = true;
                    }
                    else
                    {
                        if (pr.IsShared)
                        {
                            add = checkProfileAccess(pr.Name);
                        }
                        else
                        {
                            add = canManagePersonal;
                        }
                    }

                    if (add)
                    {
                        m_availableProfiles.Add(pr.Uid, pr.Name);
                        m_profilesSupported.Add(pr.Name);
                    }
                }
            }

            return m_profilesSupported;
        }

        /// <summary>
        /// Gets a value indicating whether or not a profile is shared
        /// </summary>
        /// <param name="profileName">the profile to check</param>
        /// <returns>whether or not profile is shared</returns>
        public bool IsSharedProfile(string profileName)
        {
            bool found = false;

            if (m_dsUserProfiles != null)
            {
                // this protects against single quotes in the provided profile name.
                // single quotes will cause a problem if not replaced
                string profileNameToFind = profileName.Replace("'", "''");

                // locate data row
                DataRow[] rows = m_dsUserProfiles.tblProfile.Select("Name = '" + profileNameToFind + "'");

                // if count of 1, get boolean value
                if (rows.Length == 1)
                {
                    DSProfile.tblProfileRow row = (DSProfile.tblProfileRow)rows[0];

                    found = row.IsShared;
                }
            }

            return found;
        }

        /// <summary>
        /// Creates a new profile
        /// </summary>
        /// <param name="name">name of profile</param>
        /// <param name="isPublic">whether or not the profile is shared (public)</param>
        /// <returns>a newly created profile</returns>
        public Profile CreateNewProfile(string name, bool isPublic)
        {
            UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;

            if (identity == null)
                throw new Exception(Resources.NoProfileManagerMessage);

            return CreateNewProfile(name, isPublic, identity.UserID);
        }

        /// <summary>
        /// Creates a new profile
        /// </summary>
        /// <param name="name">name of profile</param>
        /// <param name="isPublic">whether or not the profile is shared (public)</param>
        /// <param name="userID">userid to accosiate with new profile</param>
        /// <returns>a newly createed profile</returns>
        public Profile CreateNewProfile(string name, bool isPublic, Guid userID)
        {
            return CreateNewProfile(name, ApplicationName, isPublic, userID);
        }

        /// <summary>
        /// Creates a new profile
        /// </summary>
        /// <param name="name">name of profile</param>
        /// <param name="application">name of an application to associate with this profile</param>
        /// <param name="isShared">whether or not the profile is shared (public)</param>
        /// <param name="userID">userid to accosiate with new profile</param>
        /// <returns>a newly createed profile</returns>
        public Profile CreateNewProfile(string name, string application, bool isShared, Guid userID)
        {
            // check for profile name conflict, if conflict, throw error
            this.ApplicationName = application;

            // Only does a fetch when nothing is cached, so the duplicate check may run against a
            // stale list.
            GetProfilesForUser();

            if (m_availableProfiles.ContainsValue(name))
                throw new ApplicationException(Resources.DuplicateProfileNameMessage);

            DSProfile dsProfileState = new DSProfile();

            Guid profileUid = Guid.NewGuid();

            DSProfile.tblProfileRow profileRow = dsProfileState.tblProfile.NewtblProfileRow();

            profileRow.Uid = profileUid;
            profileRow.Name = name;
            profileRow.Application = application;
            profileRow.IsShared = isShared;
            profileRow.IsReadOnly = false;

            dsProfileState.tblProfile.Rows.Add(profileRow);

            // Shared profiles get no user link row; only personal profiles are tied to userID.
            if (!profileRow.IsShared)
            {
                // insert profile record and user profile record
                DSProfile.tblProfileByUserRow profileByUserRow =
                    dsProfileState.tblProfileByUser.NewtblProfileByUserRow();

                profileByUserRow.FKprofile = profileRow.Uid;
                profileByUserRow.FKuser = userID;

                dsProfileState.tblProfileByUser.Rows.Add(profileByUserRow);
            }

            Profile newProfile =
                new Profile(profileRow.Uid)
                    {
                        Name = profileRow.Name,
                        ApplicationName = profileRow.Application,
                        IsShared = profileRow.IsShared,
                        ProfileData = dsProfileState,
                    };

            IPrincipal principal = Thread.CurrentPrincipal;

            UserIdentity currentuserIdentity = principal.Identity as UserIdentity;
            if (currentuserIdentity != null)
                newProfile.UserID = currentuserIdentity.UserID;

            // Written before being added locally, so a failed write leaves the in-memory lists
            // unchanged.
            WriteToStore(newProfile);

            // add profile to collection and mark as current
            AddProfileForUser(newProfile);

            m_currentProfile = newProfile;

            return newProfile;
        }

        /// <summary>
        /// Copies an existing profile under a new name by loading it, renaming it with SaveAs, then
        /// writing it.
        /// </summary>
        public Profile CreateNewProfile(string name, bool isShared, string existingProfileName)
        {
            // check for profile name conflict, if conflict, throw error
            GetProfilesForUser();

            if (m_availableProfiles.ContainsValue(name))
                throw new ApplicationException(Resources.DuplicateProfileNameMessage);

            // This replaces CurrentProfile, so the copy becomes the current profile.
            LoadProfile(existingProfileName);

            m_currentProfile.IsShared = isShared;

            m_currentProfile.SaveAs(name);

            WriteToStore(m_currentProfile);

            return m_currentProfile;
        }


        #region private methods

        private static bool checkProfileAccess(string name)
        {
            // Each check overwrites the principal's shared operation parameter, so the checks must
            // not run at the same time.
            Authentication.Instance.CurrentPrincipal.AuthorizationParameters["operation"] = "uuid://PROFILE/" + name;
            return Authentication.Instance.CurrentPrincipal.CheckAccess();
        }

        private static bool checkUnrestrictedProfileAccess()
        {
            Authentication.Instance.CurrentPrincipal.AuthorizationParameters["operation"] = "uuid://PROFILE/unrestricted";
            return Authentication.Instance.CurrentPrincipal.CheckAccess();
        }

        private static bool canManagePersonalProfiles()
        {
            string[] operations = { "uuid://OPERATION/managepersonalprofile" };
            Authentication.Instance.CurrentPrincipal.AuthorizationParameters["operation"] = operations;

            // Unlike the other checks, this one passes a list of operations and explicit rule
            // parameters.
            return Authentication.Instance.CurrentPrincipal.CheckAccess(new RuleParameters(true, true, true, true));
        }

        private static Profile createInternalProfile(Guid profileUID, string name, string applicationName, bool isShared, DSProfile data)
        {
            Profile result =
                new Profile(profileUID)
                    {
                        Name = name,
                        ApplicationName = applicationName,
                        IsShared = isShared,
                        ProfileData = data,
                        IsDefaultProfile = false,
                    };

            // The user id comes from the thread principal, which may differ from the provider's
            // Identity property.
            IPrincipal principal = Thread.CurrentPrincipal;
            UserIdentity userIdentity = principal.Identity as UserIdentity;
            if (userIdentity != null)
                result.UserID = userIdentity.UserID;

            return result;
        }

        #endregion
	}
}
