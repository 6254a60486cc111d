/*
 * Keeps a client-side view of which profiles the signed-in user may use for an application, and
 * loads, creates, renames, deletes and saves them through a ProfileStateService proxy.
 * GetProfilesForUser fills three caches that the other members read and update together:
 * mDsUserProfiles holds the fetched tblProfile rows, mAvailableProfiles maps each permitted
 * profile Uid to its name, and ProfilesSupported lists those names. LoadProfile by name therefore
 * needs an earlier GetProfilesForUser call, while rename, delete and add fetch the list themselves
 * when it is missing. The active profile sits in CurrentProfile, and WriteToStore sends its
 * pending DataSet changes to the service, or saves to LocalFileName when one is set.
 */
using System;
using System.Security.Principal;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.IO;
using System.Threading;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
    using Resources = jaltaRen.Configuration.EnterpriseServices.Properties.Resources;
    using jaltaRen.Configuration.EnterpriseServices.Properties;

    public class ProfileProvider
    {
        /// <summary>
        /// Cached profile rows from the service; null means not fetched yet, so rename, delete and
        /// GetProfilesForUser fetch again when they find it null.
        /// </summary>
        private DSProfile mDsUserProfiles;
        private ProfileStateService mProfileStateService;
        /// <summary>
        /// Maps Uid to name for each profile that passed the access checks; keys must be unique,
        /// and lookups by name use IndexOfValue, which returns the first match in sorted key order.
        /// </summary>
        private SortedList mAvailableProfiles;
        private string mApplicationName;

        public ProfileProvider()
        {
            // Identity is taken once here, yet LoadProfile(), CreateNewProfile and the
            // three-argument GetProfilesForUser read Authentication's current identity directly,
            // so the two can differ if Identity is later set.
            Identity = Authentication.Instance.CurrentIdentity;
        }

        public StringCollection ProfilesSupported { get; private set; }

        public IIdentity Identity { get; set; }

        public string ApplicationName
        {
            get
            {
                // Resolved once and cached; setting the property to null or empty makes the next
                // read resolve it again.
                if (string.IsNullOrEmpty(mApplicationName))
                {
                    //	The current application name falls back onto the value of the assembly name if AppSettings
                    //	value is not specified
                    string appName = ConfigurationManager.AppSettings["AppName"];
                    if (string.IsNullOrEmpty(appName))
                        appName = Assembly.GetEntryAssembly().GetName().Name;

                    mApplicationName = appName;
                }
                return mApplicationName;
            }
            set { mApplicationName = value; }
        }

        public DataSet UserProfiles
        {
            // Any DataSet that is not a DSProfile becomes null here, which clears the cache so the
            // next lookup fetches from the service.
            set { mDsUserProfiles = value as DSProfile; }
            get { return mDsUserProfiles; }
        }

        /// <summary>
        /// Gets or sets the local file name.
        /// LocalFileName takes higher precedence than remote store. 
        /// Hence, if this file name is specified, then the profile will always be 
        /// written to local machine
        /// </summary>
        /// <value>Name of the local file.</value>
        public string LocalFileName { get; set; }

        /// <summary>
        /// Created through ServiceFactory on first use and reused for every later service call from
        /// this provider.
        /// </summary>
        public ProfileStateService ProfileStateService =>
            mProfileStateService ?? (mProfileStateService = ServiceFactory.Configuration.CreateProfileStateService());

        public Profile CurrentProfile { get; set; }

        public void AddProfileForUser(Profile profile)
        {
            // Fills the caches first when they are empty, so the new entry is added on top of the
            // fetched list instead of being the only one.
            if (mAvailableProfiles == null)
                GetProfilesForUser();

            // A Uid already listed is skipped in the name lists, avoiding the exception
            // SortedList.Add throws for a duplicate key.
            if (mAvailableProfiles != null && !mAvailableProfiles.ContainsKey(profile.ProfileUID))
            {
                mAvailableProfiles.Add(profile.ProfileUID, profile.Name);
                ProfilesSupported.Add(profile.Name);
            }

            // The row is added to mDsUserProfiles whether or not the Uid was already listed.
            DSProfile.tblProfileRow profileRow = mDsUserProfiles.tblProfile.NewtblProfileRow();
            profileRow.Uid = profile.ProfileUID;
            profileRow.Name = profile.Name;
            profileRow.Application = profile.ApplicationName;
            profileRow.IsShared = profile.IsShared;
            profileRow.IsReadOnly = profile.ReadOnly;
            mDsUserProfiles.tblProfile.Rows.Add(profileRow);
            // AcceptChanges marks the row Unchanged, so later WriteToStore(mDsUserProfiles) calls
            // from rename or delete do not send it again as an insert; the profile itself is
            // written separately, as CreateNewProfile does before calling this.
            profileRow.AcceptChanges();
        }

        public void RenameUserProfile(string profileName, string newName)
        {
            if (mDsUserProfiles == null)
                GetProfilesForUser();

            if (mDsUserProfiles != null)
            {
                //  User the existing profile name to get the UID      
                DSProfile.tblProfileRow[] profileRows = (DSProfile.tblProfileRow[])mDsUserProfiles.tblProfile.Select("Name = '" + profileName.Replace("'", "''") + "'");
                // Single quotes in the name are doubled because DataTable.Select quotes strings
                // with them, so a name like Team's View becomes 'Team''s View'. No match throws
                // before anything changes.
                if (profileRows.Length == 0)
                    throw new ApplicationException(Resources.CantDeleteCurrentProfileMessage);

                DSProfile.tblProfileRow currentProfileRow = profileRows[0];
                // Changing Name leaves the row in Modified state, which is what the later
                // WriteToStore sends.
                currentProfileRow.Name = newName;

                // The Uid key is kept: the old entry is removed by position and re-added under the
                // same Uid with the new name, while ProfilesSupported drops the old name and
                // appends the new one.
                int index = mAvailableProfiles.IndexOfValue(profileName);
                if (index >= 0)
                {
                    mAvailableProfiles.RemoveAt(index);
                    ProfilesSupported.Remove(profileName);
                    ProfilesSupported.Add(currentProfileRow.Name);
                    mAvailableProfiles.Add(currentProfileRow.Uid, currentProfileRow.Name);
                }
            }

            // The whole cached dataset goes to WriteToStore(DSProfile), which accepts its changes
            // only when the service reports no errors; on error the exception is thrown after the
            // name lists already show the new name.
            WriteToStore(mDsUserProfiles);
        }

        public void DeleteUserProfile(string profileName)
        {
            // The active profile cannot be deleted; the names are compared with ==, so the match
            // is case-sensitive.
            Profile currentProfile = CurrentProfile;
            if (currentProfile != null && currentProfile.Name == profileName)
                throw new ApplicationException(Resources.CantDeleteCurrentProfileMessage);

            if (mDsUserProfiles == null)
                GetProfilesForUser();

            if (mDsUserProfiles != null)
            {
                //  User the existing profile name to get the UID      
                DSProfile.tblProfileRow[] profileRows = (DSProfile.tblProfileRow[])mDsUserProfiles.tblProfile.Select("Name = '" + profileName.Replace("'", "''") + "'");
                // A name missing from the cached rows throws before any state changes.
                if (profileRows.Length == 0)
                    throw new ApplicationException(Resources.CantDeleteCurrentProfileMessage);

                // Delete profile row so that this will not get 
                // propagated to the server in the next ProfileStateService.WriteToStore call.
                profileRows[0].Delete();

                // The Delete call above puts the row in Deleted state, or removes it outright if
                // it was still Added, and the WriteToStore call below passes that state on; here
                // the in-memory name lists drop the profile.
                if (mAvailableProfiles.ContainsValue(profileName))
                {
                    int index = mAvailableProfiles.IndexOfValue(profileName);
                    mAvailableProfiles.RemoveAt(index);
                }

                if (ProfilesSupported.Contains(profileName))
                    ProfilesSupported.Remove(profileName);
            }

            // As with rename, a failed service call throws after the name lists were updated, and
            // the deleted row stays pending in mDsUserProfiles.
            WriteToStore(mDsUserProfiles);
        }

        /// <summary>
        /// Builds an unsaved default profile named Untitled with a fresh Uid, a tblProfile row and
        /// a tblProfileByUser row linking it to the current user; nothing goes to the service here.
        /// The rows stay in Added state, so a later WriteToStore of this profile inserts them. When
        /// the current identity is not a UserIdentity, CurrentProfile is left as it was.
        /// </summary>
        public void LoadProfile()
        {
            UserIdentity userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;
            if (userIdentity != null)
            {
                Profile profile = new Profile();
                string profileName = Resources.Untitled;
                Guid profileUID = Guid.NewGuid();

                DSProfile dsProfile = new DSProfile();
                DSProfile.tblProfileRow profileRow = dsProfile.tblProfile.NewtblProfileRow();
                profileRow.Uid = profileUID;
                profileRow.Name = profileName;
                profileRow.Description = profileName;
                profileRow.Application = ApplicationName;
                profileRow.IsReadOnly = false;
                profileRow.IsShared = false;
                dsProfile.tblProfile.AddtblProfileRow(profileRow);

                // it's ok not to put FKsite here.
                DSProfile.tblProfileByUserRow profileByUserRow = dsProfile.tblProfileByUser.NewtblProfileByUserRow();
                profileByUserRow.FKprofile = profileUID;
                profileByUserRow.FKuser = userIdentity.UserID;
                dsProfile.tblProfileByUser.AddtblProfileByUserRow(profileByUserRow);

                profile.Name = profileName;
                profile.IsDefaultProfile = true;
                profile.IsShared = false;
                profile.ApplicationName = ApplicationName;
                profile.ProfileData = dsProfile;
                profile.ProfileUID = profileUID;
                profile.UserID = userIdentity.UserID;

                CurrentProfile = profile;
            }
        }

        public void LoadProfile(Guid profileUID)
        {
            Profile profile = null;
            DSProfile dsProfile = new DSProfile();

            // Reads the Identity property, unlike the parameterless overload; only the copied
            // UserID goes into the request.
            UserIdentity userIdentity = Identity as UserIdentity;
            UserIdentity currentUser = new UserIdentity();
            if (userIdentity != null)
            {
                currentUser.AgentIDs = userIdentity.AgentIDs;
                currentUser.Email = userIdentity.Email;
                currentUser.EmployeeID = userIdentity.EmployeeID;
                currentUser.FirstName = userIdentity.FirstName;
                currentUser.LastName = userIdentity.LastName;
                currentUser.SecurityRoleIDs = userIdentity.SecurityRoleIDs;
                currentUser.UserID = userIdentity.UserID;
            }
            else
            {
                // Without a UserIdentity the request carries Guid.Empty as the user id.
                currentUser.SecurityRoleIDs = new Guid[] { Guid.Empty };
                currentUser.UserID = Guid.Empty; // this should not happen
            }

            LoadProfileStateRequest request = new LoadProfileStateRequest();
            request.UserId = currentUser.UserID;
            request.ProfileUid = profileUID;

            LoadProfileStateResponse response = ProfileStateService.LoadProfileState(request);
            if (!response.HasErrors)
            {
                // Merging into a typed DSProfile makes the typed tblProfile accessor below usable
                // on the returned data.
                dsProfile.Merge(response.ProfileStateData);

                // When the service returns no tblProfile row, profile stays null and
                // CurrentProfile is cleared; only the first row supplies name, application and
                // shared flag.
                if (dsProfile.Tables.Count > 0 && dsProfile.tblProfile.Rows.Count > 0)
                {
                    profile = CreateInternalProfile(profileUID,
                                    (string)dsProfile.tblProfile.Rows[0]["Name"],
                                    (string)dsProfile.tblProfile.Rows[0]["Application"],
                                    (bool)dsProfile.tblProfile.Rows[0]["IsShared"],
                                    dsProfile);
                }

                CurrentProfile = profile;
            }
            else
            {
                // Service errors are rethrown as exceptions, and CurrentProfile keeps its previous
                // value.
                throw ESException.FromESException(response.Error);
            }
        }

        public void LoadProfile(String profileName)
        {
            // Relies on the name cache from an earlier GetProfilesForUser call and does not fetch
            // it itself; an unknown name throws before any service call.
            if (mAvailableProfiles == null)
                throw new Exception(Resources.LoadProfileErrorMessage);

            if (!mAvailableProfiles.ContainsValue(profileName))
                throw new Exception(Resources.ProfileNotExistMessage);

            int index = mAvailableProfiles.IndexOfValue(profileName);
            // The key at the found index is the profile Uid, which the Guid overload then loads
            // from the service.
            Guid uid = (Guid)mAvailableProfiles.GetKey(index);
            LoadProfile(uid);
        }

        public void LoadProfileFromFile(String fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("You must specify a fileName");

            if (!File.Exists(fileName))
                throw new ArgumentException("The file sepecified does not exist. " + fileName);

            Profile profile = new Profile();
            profile.LoadXml(fileName);
            // Once LocalFileName is set, every later WriteToStore on this provider saves to that
            // file instead of the service.
            LocalFileName = fileName;
            CurrentProfile = profile;
        }

        /// <summary>
        /// Works through the provider attached to the current principal, which need not be this
        /// instance. It looks for a profile whose name equals the application name: if none is
        /// permitted, one is created non-shared and saved; otherwise it is loaded by name, which
        /// works because GetProfilesForUser just filled that provider's cache.
        /// </summary>
        public Profile LoadRoamingApplicationProfile()
        {
            // Get Current application name
            string appName = Authentication.Instance.CurrentPrincipal.ProfileProvider.ApplicationName;

            // User Roaming profile if user has one available
            StringCollection userSupportedProfile = Authentication.Instance.CurrentPrincipal.ProfileProvider.GetProfilesForUser();

            // Check if the user has no profiles available or if the user has no profile for this application
            // If there is no profile available for this user at this application, we create the first one.
            // Otherwise, we load the first available profile
            if (userSupportedProfile.Count == 0 || !userSupportedProfile.Contains(appName))
            {
                Authentication.Instance.CurrentPrincipal.ProfileProvider.CreateNewProfile(appName, false);
                Authentication.Instance.CurrentPrincipal.Profile.Save();
            }
            else
            {
                Authentication.Instance.CurrentPrincipal.ProfileProvider.LoadProfile(appName);
            }

            // Returns the principal's Profile, not this provider's CurrentProfile.
            return Authentication.Instance.CurrentPrincipal.Profile;
        }

        public void WriteToStore()
        {
            WriteToStore(CurrentProfile);
        }

        public void WriteToStore(Profile profile)
        {
            // A null profile, a profile without data and data without pending changes are all
            // ignored, so repeated calls do nothing until something changes.
            if (profile == null)
                return;

            if (profile.ProfileData == null)
                return;

            if (profile.ProfileData.HasChanges())
            {
                // A set LocalFileName takes precedence: the profile is saved to that file and
                // nothing goes to the service.
                if (!string.IsNullOrEmpty(LocalFileName))
                {
                    profile.SaveAsFile(LocalFileName);
                }
                else
                {
                    // Only the pending changes are sent; merging them with preserveChanges into a
                    // fresh typed DSProfile provides the typed tblProfileData table for the filter
                    // below.
                    DataSet changes = profile.ProfileData.GetChanges();
                    if (changes != null)
                    {
                        DSProfile changeSet = new DSProfile();
                        changeSet.Merge(changes, true);
                        // tblProfileData rows whose ProfileValue is empty are deleted from the
                        // change set: a newly added one drops out entirely, while one modified to
                        // '' reaches the service as a deletion.
                        DSProfile.tblProfileDataRow[] emptyProfileDataRows = (DSProfile.tblProfileDataRow[])changeSet.tblProfileData.Select("ProfileValue = ''");
                        if (emptyProfileDataRows.Length > 0)
                        {
                            foreach (DSProfile.tblProfileDataRow profileDataRow in emptyProfileDataRows)
                            {
                                profileDataRow.Delete();
                            }
                        }
                        WriteToStore(changeSet);
                        // Reached only when the service call did not throw, so a failed write
                        // leaves the changes pending for a later attempt.
                        profile.ProfileData.AcceptChanges();
                    }
                }
            }
        }

        public void WriteToStore(DSProfile dsProfile)
        {
            UpdateProfileStateRequest request = new UpdateProfileStateRequest();

            // The request carries a copy merged into a new DSProfile rather than the caller's
            // object; Merge keeps row states, so Added, Modified and Deleted rows reach the
            // service as such.
            DSProfile tmp = new DSProfile();
            tmp.Merge(dsProfile);
            request.DataChangeSet = tmp;

            UpdateProfileStateResponse response = ProfileStateService.UpdateProfileState(request);
            if (!response.HasErrors)
            {
                // Changes are accepted only after success; on error the caller's pending changes
                // remain and the service error is thrown.
                dsProfile.AcceptChanges();
            }
            else
            {
                throw ESException.FromESException(response.Error);
            }
        }

        /// <summary>
        /// Gets the profiles for user.
        /// </summary>
        /// <returns>StringCollection where the strings are are the valid
        /// profile names for the user</returns>
        public StringCollection GetProfilesForUser()
        {
            // Identity must be a UserIdentity: any other type fails the cast, and a null Identity
            // throws when Name is read.
            UserIdentity identity = (UserIdentity)Identity;
            return GetProfilesForUser(identity.Name, string.Empty, ApplicationName);
        }

        public StringCollection GetProfilesForUser(string appName)
        {
            UserIdentity identity = (UserIdentity)Identity;
            return GetProfilesForUser(identity.Name, string.Empty, appName);
        }

        public StringCollection GetProfilesForUser(string userName, string password, string appName)
        {
            // The list is fetched only once: while mDsUserProfiles is set, every call returns the
            // existing ProfilesSupported, whatever appName is passed.
            if (mDsUserProfiles == null)
            {
                // The cache is set before the service call and cleared again when the call reports
                // an error, so later calls fetch again.
                mDsUserProfiles = new DSProfile();
                // The request's user id comes from Authentication's current identity, or
                // Guid.Empty when that is not a UserIdentity, rather than from the arguments.
                UserIdentity userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;
                GetProfilesForUserRequest request = new GetProfilesForUserRequest
                {
                    ApplicationName = appName,
                    UserId = userIdentity == null ? Guid.Empty : userIdentity.UserID
                };

                GetProfilesForUserResponse response = ProfileStateService.GetProfilesForUser(request);
                if (response.HasErrors)
                {
                    mDsUserProfiles = null;
                    throw ESException.FromESException(response.Error);
                }

                // Only the tblProfile table of the response is kept.
                mDsUserProfiles.Merge(response.ProfileStateData.Tables["tblProfile"]);

                if (ProfilesSupported == null)
                    ProfilesSupported = new StringCollection();

                if (mAvailableProfiles == null)
                    mAvailableProfiles = new SortedList();

                // Both lists are rebuilt from scratch so they match the freshly fetched rows.
                mAvailableProfiles.Clear();
                ProfilesSupported.Clear();

                // Checked once per fetch; this and each per-profile check overwrite the
                // principal's operation authorization parameter.
                bool hasUnrestrictedProfileAccess = CheckUnrestrictedProfileAccess();

                foreach (DSProfile.tblProfileRow row in mDsUserProfiles.tblProfile.Rows)
                {
                    bool authorized = hasUnrestrictedProfileAccess || (row.IsShared &&
                                                                       CheckProfileAccess(row.Name)) || !row.IsShared;

                    // With site-based security on, a row must also belong to the client's site or
                    // to no site, as IsMultiTenantProfileMatchingClientSite decides.
                    bool sitebasedAuthorized = authorized &&
                                               (!LookUpManager.Enterprise.UseSiteBasedSecurity ||
                                                IsMultiTenantProfileMatchingClientSite(row));

                    if (authorized && sitebasedAuthorized)
                    {
                        // Rows that are filtered out still stay in mDsUserProfiles, so rename,
                        // delete and IsSharedProfile can still find them by name.
                        mAvailableProfiles.Add(row.Uid, row.Name);
                        ProfilesSupported.Add(row.Name);
                    }
                }
            }

            return ProfilesSupported;
        }

        public bool IsSharedProfile(string profileName)
        {
            bool retVal = false;

            // Answers only from the cached rows: false when nothing was fetched, when no row has
            // the name, or when more than one does.
            if (mDsUserProfiles != null)
            {
                string name = profileName.Replace("'", "''");
                DataRow[] row = mDsUserProfiles.tblProfile.Select("Name = '" + name + "'");
                if (row.Length == 1)
                    retVal = ((DSProfile.tblProfileRow)row[0]).IsShared;
            }
            return retVal;
        }


        /// <summary>
        /// Creates a new profile on the server as well as creating a local profile. The new profile will have to 
        /// be saved since it will be created inmemory on only the first call.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="isPublic">if set to <c>true</c> [is public].</param>
        /// <returns></returns>
        public Profile CreateNewProfile(string name, bool isPublic)
        {
            // Requires a UserIdentity as the current identity; isPublic is passed on as the shared
            // flag.
            UserIdentity userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;
            if (userIdentity == null)
                throw new Exception(Resources.NoProfileManagerMessage);

            return CreateNewProfile(name, isPublic, userIdentity);
        }

        /// <summary>
        /// Copies an existing profile under a new name: the duplicate check runs against the user's
        /// permitted names, the source is loaded by name (made possible by the GetProfilesForUser
        /// call below), its shared flag is set, SaveAs is called with the new name and the result
        /// is written.
        /// </summary>
        public Profile CreateNewProfile(string name, bool isShared, string existingProfileName)
        {
            // get all available profiles
            GetProfilesForUser();
            // if duplicate throw exception
            if (mAvailableProfiles.ContainsValue(name))
                throw new ApplicationException(Resources.DuplicateProfileNameMessage);

            LoadProfile(existingProfileName);
            CurrentProfile.IsShared = isShared;
            CurrentProfile.SaveAs(name);
            WriteToStore(CurrentProfile);
            return CurrentProfile;
        }

        private static bool CheckProfileAccess(string name)
        {
            Authentication.Instance.CurrentPrincipal.AuthorizationParameters["operation"] =
                                                    "uuid://PROFILE/" + name;
            return Authentication.Instance.CurrentPrincipal.CheckAccess();
        }

        private static bool CheckUnrestrictedProfileAccess()
        {
            Authentication.Instance.CurrentPrincipal.AuthorizationParameters["operation"] =
                                                        "uuid://PROFILE/unrestricted";
            return Authentication.Instance.CurrentPrincipal.CheckAccess();
        }

        private static bool CanManagePersonalProfiles()
        {
            // Unlike the two checks above, the operation is passed as a one-element array, and
            // CheckAccess receives explicit RuleParameters.
            string[] opParameters = new string[] { "uuid://OPERATION/managepersonalprofile" };
            Authentication.Instance.CurrentPrincipal.AuthorizationParameters["operation"] = opParameters;

            return Authentication.Instance.CurrentPrincipal.CheckAccess(new RuleParameters(true, true, true, true));
        }

        private static Profile CreateInternalProfile(Guid profileUID, string name, string applicationName,
                                                     bool isShared, DSProfile data)
        {
            // Wraps loaded data as a non-default Profile; UserID is set below from the thread's
            // principal and stays unset when that is not a UserIdentity.
            Profile profile = new Profile(profileUID)
            {
                Name = name,
                ApplicationName = applicationName,
                IsShared = isShared,
                ProfileData = data,
                IsDefaultProfile = false
            };

            UserIdentity identity = Thread.CurrentPrincipal.Identity as UserIdentity;
            if (identity != null)
            {
                profile.UserID = identity.UserID;
            }
            return profile;
        }

        private Profile CreateNewProfile(string name, bool isShared, UserIdentity userIdentity)
        {
            // get all available profiles
            GetProfilesForUser();
            // if duplicate throw exception
            if (mAvailableProfiles.ContainsValue(name))
                throw new ApplicationException(Resources.DuplicateProfileNameMessage);

            // create profile data
            DSProfile profileData = new DSProfile();
            // A client-generated Uid identifies the new profile in both tables.
            Guid tmpUid = Guid.NewGuid();
            DSProfile.tblProfileRow profileRow = profileData.tblProfile.NewtblProfileRow();
            profileRow.Uid = tmpUid;
            profileRow.Name = name;
            profileRow.Application = ApplicationName;
            profileRow.IsShared = isShared;
            profileRow.IsReadOnly = false;
            // FKSite is the user's RealTimeSite; the site filter in GetProfilesForUser later
            // compares this value with the client's site.
            profileRow.FKSite = userIdentity.RealTimeSite;

            profileData.tblProfile.Rows.Add(profileRow);
            // Only non-shared profiles get a tblProfileByUser row linking them to the creating
            // user.
            if (!profileRow.IsShared)
            {
                DSProfile.tblProfileByUserRow profileByUserRow = profileData.tblProfileByUser.NewtblProfileByUserRow();
                profileByUserRow.FKprofile = profileRow.Uid;
                profileByUserRow.FKuser = userIdentity.UserID;
                profileData.tblProfileByUser.Rows.Add(profileByUserRow);
            }

            Profile profile = new Profile(profileRow.Uid)
            {
                Name = profileRow.Name,
                ApplicationName = profileRow.Application,
                IsShared = profileRow.IsShared,
                ProfileData = profileData
            };

            UserIdentity identity = Thread.CurrentPrincipal.Identity as UserIdentity;
            if (identity != null)
            {
                profile.UserID = identity.UserID;
            }

            // Written before the caches and CurrentProfile are touched, so a failed write throws
            // and leaves them unchanged; with LocalFileName set, the write goes to that file.
            WriteToStore(profile);
            // AddProfileForUser then records the profile in the name lists and in mDsUserProfiles
            // without sending it again.
            AddProfileForUser(profile);
            CurrentProfile = profile;
            return profile;
        }

        private static bool IsMultiTenantProfileMatchingClientSite(DSProfile.tblProfileRow row)
        {
            // For example, a null FKSite fails, Guid.Empty matches any client site, and any other
            // value must equal ClientContext.AssociatedSite.
            return (!row.IsFKSiteNull() &&
                    (row.FKSite == Guid.Empty || row.FKSite == ClientContext.AssociatedSite));
        }
    }
}
