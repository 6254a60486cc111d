using System;
using System.Data;
using System.Collections.Specialized;
using System.Xml;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Properties;

namespace jaltaRen.EnterpriseServices.Client.Configuration
{
    /// <summary>
    /// Represents a user profile: a named set of key/value settings for an application.
    /// </summary>
    public class Profile : IDisposable, ICloneable
    {
        #region Fields

        private DSProfile m_profileData;
        private string m_name;
        private Guid m_profileUID;
        private string m_applicationName;
        private bool m_isShared;
        private bool m_isDefaultProfile;
        private Guid m_userID;
        private bool m_readOnly;
        private string m_description;
        private bool m_isDisposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates a new instance of the profile.
        /// </summary>
        public Profile() { }

        /// <summary>
        /// Instantiates a new instance of the profile.
        /// </summary>
        /// <param name="profileUID"></param>
        public Profile(Guid profileUID)
        {
            m_profileUID = profileUID;
        }

        #endregion
        
        /// <summary>
        /// Contains the dataset that stores the profile data.
        /// </summary>
        public DSProfile ProfileData
        {
            get { return m_profileData; }
            set { m_profileData = value; }
        }

        /// <summary>
        /// A shortcut to the ProfileProvider.
        /// </summary>
        public ProfileProvider Provider
        {
            get { return Authentication.Instance.CurrentPrincipal.ProfileProvider; }
        }

        /// <summary>
        /// Gets the name of the profile.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set
            {
                // Renaming also updates the profile row in the dataset so a later save or file
                // write carries the new name; with no data loaded only the field changes.
                if (m_profileData != null) this.Rename(value);
                m_name = value;
            }
        }

        /// <summary>
        /// Gets the GUID identifying the profile.
        /// </summary>
        public Guid ProfileUID
        {
            get { return m_profileUID; }
            set { m_profileUID = value; }
        }

        /// <summary>
        /// Gets the name of the application the profile is for.
        /// </summary>
        public string ApplicationName
        {
            get { return m_applicationName; }
            set { m_applicationName = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this profile is shared.
        /// </summary>
        public bool IsShared
        {
            get { return m_isShared; }
            set { m_isShared = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this profile is the users default profile.
        /// </summary>
        public bool IsDefaultProfile
        {
            get { return m_isDefaultProfile; }
            set { m_isDefaultProfile = value; }
        }

        /// <summary> 
        ///  The user ID for the user this profile is assigned to.
        /// </summary>
        public Guid UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        /// <summary>
        /// Gets a read only state
        /// </summary>
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        /// <summary>
        /// Gets/Sets the profiles description.
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        #region Profile Data Members

        /// <summary>
        /// Returns the value of the specified profile key.
        /// </summary>
        /// <param name="profileKey">The profile key used to store the value referenced.</param>
        /// <returns>The value of the specified profile key, or an empty string if it was not found.</returns>
        public string GetValue(string profileKey)
        {
            return GetValue(profileKey, string.Empty);
        }

        /// <summary>
        /// Returns the value of the specified profile key. If it is not found, return the default value given.
        /// </summary>
        /// <param name="profileKey">The profile key used to store the value referenced.</param>
        /// <returns>The value of the specified profile key, or the default value if it was not found.</returns>
        public string GetValue(string profileKey, string defaultValue)
        {
            if (m_isDisposed)
            {
                throw new Exception(Resources.ProfileDisposedMessage);
            }
            string returnValue = defaultValue;

            if (m_profileData != null)
            {
                // Lookup is by the composite key of profile UID and key, so after SaveAs or
                // LoadXml changes the UID, rows under the old UID are no longer found.
                DSProfile.tblProfileDataRow row = m_profileData.tblProfileData.FindByFKProfileProfileKey(m_profileUID, profileKey);
                if (row != null)
                {
                    returnValue = row.ProfileValue;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Deletes the entire entry with the specified profile key, including all of the entries associated with all column ids for that table.
        /// </summary>
        /// <param name="profileKey">The profile key used to store the value referenced.</param>
        public void DeleteValue(string profileKey)
        {
            if (m_isDisposed)
            {
                throw new Exception(Resources.ProfileDisposedMessage);
            }

            // Unlike GetValue this does not check for null data, so calling it before data is
            // loaded or assigned throws.
            DSProfile.tblProfileDataRow existingRow = m_profileData.tblProfileData.FindByFKProfileProfileKey(m_profileUID, profileKey);
            if (existingRow != null)
            {
                // Delete marks an existing row as Deleted rather than removing it, so the provider
                // can send the deletion on save; a missing key is ignored.
                existingRow.Delete();
            }
        }

        /// <summary>
        /// Sets the the specified profile key to the specified value.
        /// </summary>
        /// <param name="profileKey">The profile key used to store the value referenced.</param>
        /// <param name="profileValue">The profile value stored.</param>
        public void SetValue(string profileKey, string profileValue)
        {
            if (m_isDisposed)
            {
                throw new Exception(Resources.ProfileDisposedMessage);
            }

            // Updates the row in place when the key exists, otherwise adds a new row, so a key
            // never gets two rows for the same profile.
            DSProfile.tblProfileDataRow existingRow = m_profileData.tblProfileData.FindByFKProfileProfileKey(m_profileUID, profileKey);
            bool isNew = false;
            if (existingRow == null)
            {
                existingRow = m_profileData.tblProfileData.NewtblProfileDataRow();
                isNew = true;
            }

            existingRow.FKProfile = m_profileUID;
            existingRow.ProfileKey = profileKey;
            existingRow.ProfileValue = profileValue;

            // The row is added only after all fields are set, so constraints are checked against a
            // complete row.
            if (isNew) m_profileData.tblProfileData.Rows.Add(existingRow);
        }

        /// <summary>
        /// Saves this profile to the Profile Provider.
        /// </summary>
        public void Save()
        {
            if (this.Provider != null)
            {
                this.Provider.WriteToStore();
            }
        }

        /// <summary>
        /// Saves the profile as a copy with another profile name.
        /// </summary>
        /// <param name="newName">The new profile name.</param>
        public void SaveAs(string newName)
        {
            //Make sure a profile with the same name does not already exist by checking the current "available profiles".
            lock (m_profileData)
            {
                // Clearing the cached list makes GetProfilesForUser fetch current names, so a
                // profile created elsewhere is seen as a duplicate.
                Provider.UserProfiles = null;
                StringCollection currentProfileNames = Provider.GetProfilesForUser();
                // The comparison is by exact name; a null list is treated as no existing profiles.
                if (currentProfileNames != null && currentProfileNames.Contains(newName))
                {
                    throw new ApplicationException(Resources.DuplicateProfileNameMessage);
                }

                DSProfile newProfile = new DSProfile();

                Guid newProfileUID = Guid.NewGuid();
                DSProfile.tblProfileRow profileRow = newProfile.tblProfile.NewtblProfileRow();
                profileRow.Uid = newProfileUID;
                profileRow.Name = newName;
                profileRow.Application = m_applicationName;
                profileRow.IsShared = m_isShared;
                profileRow.IsReadOnly = false;
                newProfile.tblProfile.Rows.Add(profileRow);

                DSProfile.tblProfileByUserRow profileByUserRow = newProfile.tblProfileByUser.NewtblProfileByUserRow();
                profileByUserRow.FKuser = m_userID;
                profileByUserRow.FKprofile = newProfileUID;
                newProfile.tblProfileByUser.Rows.Add(profileByUserRow);

                // Deleted and detached rows are skipped because reading their values would throw,
                // and the copy should hold only live settings.
                foreach (DSProfile.tblProfileDataRow oldRow in m_profileData.tblProfileData.Rows)
                {
                    if (oldRow.RowState != DataRowState.Deleted && oldRow.RowState != DataRowState.Detached)
                    {
                        DSProfile.tblProfileDataRow newRow = newProfile.tblProfileData.NewtblProfileDataRow();
                        newRow.FKProfile = newProfileUID;
                        newRow.ProfileKey = oldRow.ProfileKey;
                        newRow.ProfileValue = oldRow.ProfileValue;
                        newProfile.tblProfileData.Rows.Add(newRow);
                    }
                }

                // The old contents are cleared before merging so the dataset holds only the new
                // profile, with its new UID, and no rows of the original.
                m_profileData.Clear();

                m_profileData.Merge(newProfile, true);
                m_profileUID = newProfileUID;
                m_name = newName;

                // A copy is never the default profile, whatever the original was.
                m_isDefaultProfile = false;

                // Clearing the local file name keeps the copy from being written over the file the
                // original came from.
                Provider.LocalFileName = null;

                // Registered last, after UID, name and data are set, so the provider sees the
                // finished copy.
                Provider.AddProfileForUser(this);
            }
        }

        /// <summary>
        /// Loads the profile from a profile XML file.
        /// </summary>
        /// <param name="xmlFileName">The XML file name.</param>
        public void LoadXml(string xmlFileName)
        {
            DSProfile newProfile = new DSProfile();
            // Constraints are off while reading so rows may arrive in any order, then are checked
            // once the whole file is loaded.
            newProfile.EnforceConstraints = false;
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTDs are rejected and no external resources are resolved, so the file cannot pull in
            // outside content.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(xmlFileName, readerSettings))
            {
                newProfile.ReadXml(reader, XmlReadMode.Auto);
            }
            DataSetUtil.EnforceConstraints(newProfile);

            // Only the first profile row is used; a file with no profile row is rejected and
            // leaves this instance unchanged.
            if (newProfile.tblProfile.Rows.Count > 0)
            {
                DSProfile.tblProfileRow profile = (DSProfile.tblProfileRow)newProfile.tblProfile.Rows[0];
                m_applicationName = profile.Application;
                m_isShared = profile.IsShared;
                m_name = profile.Name;
                m_profileData = newProfile;
                m_profileUID = profile.Uid;
                m_isDefaultProfile = false;
            }
            else
            {
                throw new InvalidProfileContentException(Resources.NoProfileEntryMessage);
            }

            // The user ID is taken from the first user link if the file has one; otherwise the
            // current user ID stays.
            if (newProfile.tblProfileByUser.Rows.Count > 0)
            {
                DSProfile.tblProfileByUserRow userProfile = (DSProfile.tblProfileByUserRow)newProfile.tblProfileByUser.Rows[0];
                m_userID = userProfile.FKuser;
            }
        }

        /// <summary>
        /// Saves the profile as a profile XML file..
        /// </summary>
        /// <param name="xmlFileName">The XML file name.</param>
        public void SaveAsFile(string xmlFileName)
        {
            if (m_profileData != null)
            {
                if (m_profileData.tblProfile.Rows.Count > 0)
                {
                    // Written without schema, so reading it back relies on DSProfile's own typed
                    // schema.
                    m_profileData.WriteXml(xmlFileName, XmlWriteMode.IgnoreSchema);
                }
                else
                {
                    // A file without a profile row could not be loaded again, so it is not
                    // written; with no data loaded nothing happens and no error is raised.
                    throw new InvalidProfileContentException(Resources.SaveNoProfileEntryMessage);
                }
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a new copy of another instance of this object.
        /// </summary>
        /// <returns>A new object with all properties copied to it from the original.</returns>
        public object Clone()
        {
            Profile newProfile = new Profile();
            newProfile.ApplicationName = m_applicationName;
            newProfile.IsShared = m_isShared;
            // Name is set before ProfileData, so the setter sees no data and skips Rename; setting
            // it after would rename the row in the clone.
            newProfile.Name = m_name;

            DSProfile clonedData = new DSProfile();
            // Merging into a new DSProfile gives the clone its own rows, so edits to it do not
            // change this profile; a null source here throws.
            clonedData.Merge(m_profileData);

            newProfile.ProfileData = clonedData;
            newProfile.ProfileUID = m_profileUID;
            newProfile.UserID = m_userID;
            newProfile.Description = m_description;
            newProfile.ReadOnly = m_readOnly;
            newProfile.IsDefaultProfile = m_isDefaultProfile;

            return newProfile;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Implements the IDisposable interface to allow for the forcing of disposing of the profile.
        /// </summary>
        public void Dispose()
        {
            // Clearing releases the rows before the reference is dropped; the clear is visible
            // through any other reference to the same dataset.
            if (m_profileData != null) m_profileData.Clear();
            m_profileData = null;

            m_isDisposed = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Renames the profile with the new profile name.
        /// </summary>
        /// <param name="newProfileName"></param>
        private void Rename(string newProfileName)
        {
            // Locks the dataset because the provider and SaveAs may use the same instance
            // concurrently.
            lock (m_profileData)
            {
                DSProfile.tblProfileRow profileRow = m_profileData.tblProfile.FindByUid(m_profileUID);
                if (profileRow != null) profileRow.Name = newProfileName;
            }
            m_name = newProfileName;
        }

        #endregion
    }
}
