/*
 * Holds one named profile as a DSProfile dataset: a profile row, a user link row and key/value
 * rows keyed by the profile UID. Values are read and written as strings, or as JSON through the
 * generic overloads, against tblProfileData rows. The dataset is loaded from and written to XML
 * files directly. Save, SaveAs and the Provider property hand persistence and duplicate-name
 * checks to the profile provider of the current principal. SaveAs and Rename lock the dataset, and
 * Dispose empties it and blocks further value access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
    using jaltaRen.Configuration.EnterpriseServices.Properties;
	/// <summary>
	/// Class that represents a profile. A profile is a list of name-value pairs used by an application
	/// to store configurations.
	/// </summary>
	public class Profile:IDisposable,ICloneable
	{
		#region Private Members
		/// <summary>
		/// Holds the profile row, user link rows and key/value rows; null until ProfileData,
		/// LoadXml or Clone sets it, and null again after Dispose.
		/// </summary>
		DSProfile		m_profileData;
		string			m_name;
		/// <summary>
		/// Key of the tblProfile row and the FKProfile half of every tblProfileData lookup; SaveAs
		/// replaces it with a new Guid.
		/// </summary>
		Guid			m_profileUID;
		string			m_applicationName;
		bool			m_isShared;
		bool			m_isDefaultProfile;
		Guid			m_userID;
		/// <summary>
		/// Set only by Dispose; GetValue, SetValue and DeleteValue throw once it is true.
		/// </summary>
		bool			m_isDisposed;
		private Guid mSiteRefId;
		#endregion

		#region Constructors
		public Profile()
		{ }

		public Profile(Guid profileUID)
		{
			m_profileUID	= profileUID;


		}
		#endregion

		#region Public Members

		/// <summary>
		/// The profile data
		/// </summary>
		/// <value>The profile data.</value>
		public DSProfile ProfileData
		{
			get { return m_profileData; }
			set { m_profileData = value; }
		}
		/// <summary>
		/// The profile provider instance.
		/// </summary>
		/// <value>The profile provider.</value>
		public ProfileProvider Provider
		{
			// Read through the current principal on every access rather than stored on the
			// profile, so Save and SaveAs act on whichever provider is current at that moment.
			get { return Authentication.Instance.CurrentPrincipal.ProfileProvider; }
		}

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                // With no data loaded only the field changes; otherwise Rename also updates the
                // name in the matching tblProfile row.
                if (m_profileData != null)
                {
                    Rename(value);
                }
                m_name = value;
            }
        }

        public Guid ProfileUID
        {
            get { return m_profileUID; }
            set { m_profileUID = value; }
        }
        public string ApplicationName
        {
            get { return m_applicationName; }
            set { m_applicationName = value; }
        }
        public bool IsShared
        {
            get { return m_isShared; }
            set { m_isShared = value; }
        }
        public bool IsDefaultProfile
        {
            get { return m_isDefaultProfile; }
            set { m_isDefaultProfile = value; }
        }
        public Guid UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        public Guid SiteRefId
        {
            get { return mSiteRefId; }
            set { mSiteRefId = value; }
        }

		public bool ReadOnly 
		{
			get;
			set; 
		}

		public string Description 
		{
			get;
			set;
		}
        public string GetValue(string profileKey)
        {
            return GetValue(profileKey, string.Empty);
        }
        public string GetValue(string profileKey, string defaultValue)
        {
            if (m_isDisposed)
                throw new Exception(Resources.ProfileDisposedMessage);

            // A missing row or missing data returns defaultValue; a row that is found returns its
            // stored value even if that value is empty.
            string returnValue = defaultValue;
            if (m_profileData != null)
            {
                DSProfile.tblProfileDataRow profileDataRow = 
                    m_profileData.tblProfileData.FindByFKProfileProfileKey(m_profileUID, profileKey);
                if (profileDataRow != null)
                {
                    returnValue = profileDataRow.ProfileValue;
                }
            }

            return returnValue;
        }

		/// <summary>
		/// Stored as a JSON string under key through SetValue(string, string).
		/// </summary>
		public void SetValue<T>(string key, T value) where T : new()
		{
			var serializedObj = Newtonsoft.Json.JsonConvert.SerializeObject(value);
			SetValue(key, serializedObj);
		}

		public T GetValue<T>(string key) where T : new()
		{
			var returnObj = default(T);
			var val = GetValue(key);
			// A missing key reads back as string.Empty, so it and an empty stored value both give
			// default(T), which is null for a reference type despite the new() constraint.
			if (!string.IsNullOrEmpty(val))
				returnObj = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(val);

			return returnObj;
		}

		public IEnumerable<string> Keys
		{
			get
			{
				var keyList = new List<string>();
				if (m_profileData != null)
				{
					// Only rows whose FKProfile matches this profile's UID are listed; with no
					// data the empty list is returned.
					keyList = m_profileData.tblProfileData.AsEnumerable().Where(
						items => items.FKProfile==ProfileUID)
						.Select(items => items.ProfileKey).ToList();
				}
				return keyList;
			}
		}


		public void DeleteValue(string profileKey)
		{
			if (m_isDisposed)
				throw new Exception(Resources.ProfileDisposedMessage);
            // Lookup is by the (FKProfile, ProfileKey) pair, and an unknown key does nothing.
            // Delete marks an existing row Deleted, or removes it outright if it was added since
            // the last AcceptChanges.
            DSProfile.tblProfileDataRow profileDataRow = 
                m_profileData.tblProfileData.FindByFKProfileProfileKey(m_profileUID, profileKey);
            if ( profileDataRow != null) {
                profileDataRow.Delete();
            }
		}

		public void SetValue(string profileKey, string profileValue)
		{
			if (m_isDisposed)
				throw new Exception(Resources.ProfileDisposedMessage);

			DSProfile.tblProfileDataRow	profileDataRow = 
				m_profileData.tblProfileData.FindByFKProfileProfileKey(m_profileUID, profileKey);

			// An existing row for the pair is updated in place; otherwise a new row is filled
			// first and only then added, so it enters the table with its key columns already set.
			bool addRow = false;
			if (profileDataRow == null)
			{
				profileDataRow = m_profileData.tblProfileData.NewtblProfileDataRow();
				addRow = true;
			}
			profileDataRow.FKProfile   = m_profileUID;
			profileDataRow.ProfileKey  = profileKey;
			profileDataRow.ProfileValue= profileValue;
			if (addRow)
				m_profileData.tblProfileData.Rows.Add(profileDataRow);

		}

		public void Save()
		{
			// Without a provider Save does nothing.
			if (Provider != null)
				Provider.WriteToStore();
		}
		public void SaveAs(string newName)
		{
			// Locking m_profileData serialises this with Rename on the same dataset.
			lock (m_profileData)
			{
                //
                // Get the list of profiles and see if this is not a duplicate name
                //
                Provider.UserProfiles = null;	// So that the list will be refreshed before we do the check
                StringCollection profileList = Provider.GetProfilesForUser();
                // Example: saving under a name the user already has throws before anything is
                // changed.
                if ((profileList != null) && profileList.Contains(newName) == true)
                {
                    throw new ApplicationException(Resources.DuplicateProfileNameMessage);
                }

				DSProfile newProfileData = new DSProfile();
				// A new UID makes the copy a separate profile, written as not read-only with the
				// current application, shared flag and site.
				Guid newUid = Guid.NewGuid();
				DSProfile.tblProfileRow profileRow = newProfileData.tblProfile.NewtblProfileRow();
				profileRow.Uid			= newUid;
				profileRow.Name			= newName;
				profileRow.Application	= m_applicationName;
				profileRow.IsShared		= m_isShared;
				profileRow.IsReadOnly	= false;
				profileRow.FKSite		= mSiteRefId;
				newProfileData.tblProfile.Rows.Add(profileRow);

				DSProfile.tblProfileByUserRow profileByUserRow = newProfileData.tblProfileByUser.NewtblProfileByUserRow();
				profileByUserRow.FKuser		= m_userID;
				profileByUserRow.FKprofile	= newUid;
				newProfileData.tblProfileByUser.Rows.Add(profileByUserRow);

				foreach (DSProfile.tblProfileDataRow profileDataRow in m_profileData.tblProfileData.Rows)
				{
					// Deleted rows can't be read through their current values, and detached ones
					// aren't in the table, so both are left out of the copy.
					if (profileDataRow.RowState != DataRowState.Deleted &&
						profileDataRow.RowState != DataRowState.Detached)
					{
						DSProfile.tblProfileDataRow profileDataRowNew = newProfileData.tblProfileData.NewtblProfileDataRow();
						profileDataRowNew.FKProfile =  newUid;
						profileDataRowNew.ProfileKey=  profileDataRow.ProfileKey;
						profileDataRowNew.ProfileValue=profileDataRow.ProfileValue;
						newProfileData.tblProfileData.Rows.Add(profileDataRowNew);
					}
				}
				// Clearing and then merging swaps the contents in place, so the same DSProfile
				// instance, and the lock taken on it, stays in use; the merged rows keep their
				// Added state from newProfileData.
				m_profileData.Clear();
				m_profileData.Merge(newProfileData, true);

				m_profileUID	= newUid;
				m_name			= newName;
				m_isDefaultProfile= false;

				// Runs after the fields are updated, so AddProfileForUser sees the new UID and
				// name.
				Provider.LocalFileName = null;
				Provider.AddProfileForUser(this);
			}
		}
		public void LoadXml(string xmlFileName)
		{
			// Constraints stay off while reading so that ReadXml does not check keys and relations
			// row by row; DataSetUtil.EnforceConstraints is then called on the filled set.
			DSProfile dsProfile = new DSProfile {EnforceConstraints=false};
            dsProfile.ReadXml(xmlFileName, XmlReadMode.Auto);
			DataSetUtil.EnforceConstraints(dsProfile);
            // Only the first tblProfile row is used; with none, the exception is thrown before any
            // field changes.
            if (dsProfile.tblProfile.Rows.Count > 0)
            {
                var profileRow = dsProfile.tblProfile.Rows[0] as DSProfile.tblProfileRow;

                m_applicationName = profileRow.Application;
                m_isShared = profileRow.IsShared;
                m_name = profileRow.Name;

                m_profileData = dsProfile;
                m_profileUID = profileRow.Uid;
                m_isDefaultProfile = false;
                // A loaded file resets the site reference and the default flag instead of reading
                // them from the file.
                mSiteRefId = Guid.Empty;
            }
            else
            {
                throw new InvalidProfileContentException(Resources.NoProfileEntryMessage);
            }

			// The user ID changes only if the file has a tblProfileByUser row; otherwise the
			// previous m_userID stays.
			if (dsProfile.tblProfileByUser.Rows.Count > 0)
			{
				var profileRow = dsProfile.tblProfileByUser.Rows[0] as DSProfile.tblProfileByUserRow;

				m_userID = profileRow.FKuser;
			}
		}
		public void SaveAsFile(string xmlFileName)
		{
            // With no data loaded nothing is written and no error is raised.
            if (m_profileData != null)
            {
                if (m_profileData.tblProfile.Rows.Count > 0)
                {
                    // IgnoreSchema writes the rows only, without an inline schema.
                    m_profileData.WriteXml(xmlFileName, XmlWriteMode.IgnoreSchema);
                }
                else
                {
                    throw new InvalidProfileContentException(Resources.SaveNoProfileEntryMessage);
                }
            }
		}

		#region ICloneable Members

		public object Clone()
		{
			// The copy gets the name, application, shared flag, UID and a merged copy of the data;
			// user ID, site, default and read-only flags keep their defaults.
			Profile newProfile		= new Profile();
			newProfile.ApplicationName	= m_applicationName;
			newProfile.IsShared			= m_isShared;
			// Set before ProfileData, so the Name setter skips Rename on the new profile.
			newProfile.Name				= m_name;

			DSProfile dataSet		= new DSProfile();
			dataSet.Merge(m_profileData);

			newProfile.ProfileData		= dataSet;
			newProfile.ProfileUID		= m_profileUID;

			return newProfile;
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// After Dispose, Keys returns an empty list and the value methods throw; Dispose can
			// be called again without error.
			if (m_profileData != null)
				m_profileData.Clear();
			m_profileData = null;
			m_isDisposed = true;
		}
		#endregion

		#endregion
        #region Private Methods
        void Rename(string newProfileName)
        {
            // Only the tblProfile row matching m_profileUID is renamed; if there is none, just the
            // field changes.
            lock (m_profileData)
            {
                DSProfile.tblProfileRow	row = m_profileData.tblProfile.FindByUid(m_profileUID);
                if (row != null)
                {
                    row.Name = newProfileName;
                }
            }

            m_name = newProfileName;
        }
        #endregion
	}
}
