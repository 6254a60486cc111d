/*
 * Carries a caller's identity, connection settings and tokens between client and management
 * service, and tracks how many licenses of each kind are used. Identity fetches its
 * LicenseInformation from the licensing service on the first read of LicenseInfo.
 * LicenseAllocation stores used counts and derives each remaining count from the totals in a
 * LicenseInformation. That LicenseInformation must be supplied through the constructor or
 * SetLicense before any Remaining or RemainingX property is read.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Principal;
using Polly;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
	/// <summary>
	/// A marker attribute with no members, allowed once per property and not inherited by
	/// overriding properties.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public class EmbeddedInLicenseFileAttribute : Attribute
	{

	}

	/// <summary>
	/// XmlInclude and KnownType let both XmlSerializer and DataContractSerializer accept
	/// UserIdentity or ProcessIdentity where an Identity is declared.
	/// </summary>
	[XmlType(TypeName = "Identity", Namespace = "http://schemas.vendor.example/es/2005/07/management/types/")]
	[XmlInclude(typeof(UserIdentity))]
	[XmlInclude(typeof(ProcessIdentity))]
	[KnownType(typeof(UserIdentity))]
	[KnownType(typeof(ProcessIdentity))]
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Types")]
	public class Identity : IIdentity, IExtensibleDataObject
	{
		/// <summary>
		/// Sets the strings to empty rather than null; DataContractSerializer skips constructors,
		/// so these defaults apply only to objects built in code or by XmlSerializer.
		/// </summary>
		public Identity()
		{
			IsAuthenticated = false;
			Name = string.Empty;
			AuthenticationType = string.Empty;
			CloudLinkAuthenticationCode = string.Empty;
		}

		[DataMember]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint EndPoint { get; set; }

		[DataMember]
		public bool IsAuthenticated { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string AuthenticationType { get; set; }

		[XmlIgnore]
		public string AuditingName
		{
			get
			{
				// For a UserIdentity, the current account from Security.NTAccountManager is
				// appended, so Name "ops" yields "ops (<current account>)"; other identities
				// return Name unchanged.
				if (this is UserIdentity)
					return string.Format("{0} ({1})", Name, Security.NTAccountManager.GetCurrentUser());
				else
					return Name;
			}
		}

		/// <summary>
		/// The culture the user works in: the UI culture of the process that holds the identity.
		/// </summary>
		[XmlIgnore]
		public System.Globalization.CultureInfo Culture
		{
			// Read from the current thread at every call and neither stored nor serialized, so it
			// reflects the reading side, not the side that built the identity.
			get { return System.Globalization.CultureInfo.CurrentUICulture; }
		}

		#region Connection Information

		[DataMember]
		public string RealTimeIPAddress { get; set; }

		/// <summary>
		/// Like the two port fields below, this initializer runs only when a constructor runs;
		/// DataContract deserialization skips it, so a missing member leaves the port at 0.
		/// </summary>
		private int mRealTimePort = 5024;

		[DataMember]
		public int RealTimePort { get => mRealTimePort; set => mRealTimePort = value; }

		private int mAuditorPort = 5025;

		[DataMember]
		public int AuditorPort { get => mAuditorPort; set => mAuditorPort = value; }

		private int mMitaiProxyPort = 5026;

		[DataMember]
		public int MitaiProxyPort { get => mMitaiProxyPort; set => mMitaiProxyPort = value; }

		[DataMember]
		public string DBConnectionString { get; set; }

		private LicenseInformation mLicenseInformation = null;
		/// <summary>
		/// Lazily loaded and never transmitted; a null result is not cached, so every read after a
		/// failed fetch calls the service again, while the setter can preload a value and avoid the
		/// call.
		/// </summary>
		[XmlIgnore]
		public LicenseInformation LicenseInfo { get => mLicenseInformation ?? (mLicenseInformation = GetLicenseInformation()); set => mLicenseInformation = value; }
		#endregion

		[DataMember]
		public Guid SyncStamp
		{
			get;
			set;
		}

		/// <summary>
		/// Holds members from newer contract versions that this type does not know, so they survive
		/// a read-and-write round trip.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }

		[DataMember]
		public string AccessToken { get; set; }

		[DataMember]
		public DateTime AccessTokenExpiration { get; set; }

		[DataMember]
		public string RefreshToken { get; set; }

		/// <summary>
		/// With Order 2 this member is written after all members of default order.
		/// </summary>
		[DataMember(Order = 2)]
		public string ClientId { get; set; }

		[DataMember]
		public string CloudLinkAuthenticationCode { get; set; }

		private LicenseInformation GetLicenseInformation()
        {
			LicenseInformation info = null;
			try
			{
				// Allocation details are not requested; CheckErrorsAndThrow turns an error
				// response into an exception handled below.
				var response = Client.ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest { IncludeAllocationInformation = false });
				response.CheckErrorsAndThrow();

				if (response.License != null)
					info = response.License;
			}
			catch (Exception ex)
            {
				// Every exception is logged and swallowed, so callers receive null instead of an
				// error.
				Framework.Common.Logging.Logger.Log(this, Framework.Common.Logging.Level.Error, "Failed to get license information:  {0}", ex);
            }

			return info;
        }



	}

	/// <summary>
	/// Only the used counts are data; each remaining count is a total from m_Info minus a used
	/// count, with no lower bound, so it goes negative when usage exceeds the total.
	/// </summary>
	[DataContract]
	[Serializable]
	public class LicenseAllocation
	{
		/// <summary>
		/// Not serialized, so a deserialized allocation has no license totals until SetLicense is
		/// called.
		/// </summary>
		[NonSerialized]
		private LicenseInformation m_Info;

		[DataMember(Order = 1)]
		public int UsedCCSoftphoneLicenses { get; set; }

		[XmlIgnore]
		public int RemainingCCSoftphoneLicenses { get { return m_Info.TotalCCSoftphoneLicenses - UsedCCSoftphoneLicenses; } }

		[DataMember(Order = 1)]
		public int UsedCCPremiumSupervisorLicenses { get; set; }

		[XmlIgnore]
		public int RemainingCCPremiumSupervisorLicenses { get { return m_Info.TotalCCPremiumSupervisorLicenses - UsedCCPremiumSupervisorLicenses; } }


		[DataMember(Order = 1)]
		public int UsedMCCEmployeeLicenses { get; set; }
		[XmlIgnore]
		public int RemainingMCCEmployeeLicenses { get { return m_Info.TotalMccEmployeeLicenses - UsedMCCEmployeeLicenses; } }

		[DataMember(Order = 1)]
		public int UsedContactCenterScreenPopLicenses { get; set; }
		[XmlIgnore]
		public int RemainingContactCenterScreenPopLicenses { get { return m_Info.TotalBEContactCenterScreenPopLicenses - UsedContactCenterScreenPopLicenses; } }


		[DataMember(Order = 1)]
		public int UsedVoiceEnterpriseNodeLicenses { get; set; }
		[XmlIgnore]
		public int RemainingVoiceEnterpriseNodeLicenses { get { return m_Info.TotalVoiceMediaServerLicenses - UsedVoiceEnterpriseNodeLicenses; } }


		[DataMember(Order = 1)]
		public int UsedCallAccountingMediaServerLicenses { get; set; }
		[XmlIgnore]
		public int RemainingCallAccountingMediaServerLicenses { get { return m_Info.TotalCallAccountingMediaServerLicenses - UsedCallAccountingMediaServerLicenses; } }

		/// <summary>
		/// Order groups members on the wire: Order 1 first, then 2, 4 and 5, alphabetical within
		/// each group.
		/// </summary>
		[DataMember(Order = 5)]
		public int UsedSIPCCNodeLicenses { get; set; }
		[XmlIgnore]
		public int RemainingSIPCCNodeLicenses { get { return m_Info.TotalSIPMediaServerLicenses - UsedSIPCCNodeLicenses; } }

		[DataMember(Order = 1)]
		public int UsedEmailNodeLicenses { get; set; }
		[XmlIgnore]
		public int RemainingEmailNodeLicenses { get { return m_Info.TotalMCCEmailMediaServerLicenses - UsedEmailNodeLicenses; } }

		[XmlIgnore]
		public int RemainingMccNodeLicenses { get => m_Info.TotalMccMediaServerLicenses - UsedMccNodeLicenses; }

		/// <summary>
		/// Derived and not serialized: 2 open media, 1 chat, 0 SMS and 3 email give 6; with
		/// TotalMccMediaServerLicenses of 10, RemainingMccNodeLicenses is 4.
		/// </summary>
		[XmlIgnore]
		public int UsedMccNodeLicenses { get => UsedOpenMediaNodeLicenses + UsedChatNodeLicenses + UsedSMSNodeLicenses + UsedEmailNodeLicenses; }

		[DataMember(Order = 1)]
		public int UsedOpenMediaNodeLicenses { get; set; }
		[XmlIgnore]
		public int RemainingOpenMediaNodeLicenses { get { return m_Info.TotalMCCOpenMediaMediaServerLicenses - UsedOpenMediaNodeLicenses; } }

		[DataMember(Order = 1)]
		public int UsedChatNodeLicenses { get; set; }
		[XmlIgnore]
		public int RemainingChatNodeLicenses { get { return m_Info.TotalMCCChatMediaServerLicenses - UsedChatNodeLicenses; } }

		[DataMember(Order = 4)]
		public int UsedSMSNodeLicenses { get; set; }
		[XmlIgnore]
		public int RemainingSMSNodeLicenses { get { return m_Info.TotalMCCSMSMediaServerLicenses - UsedSMSNodeLicenses; } }

		[DataMember(Order = 2)]
		public int UsedIVRPortLicenses { get; set; }

		/// <summary>
		/// This property has no DataMember, so DataContractSerializer drops it, while XmlSerializer
		/// still writes it as a public read-write property.
		/// </summary>
		private int usedIVRServerLicenses;
		public int UsedIVRServerLicenses { get => usedIVRServerLicenses; set => usedIVRServerLicenses = value; }

		[XmlIgnore]
		public int RemainingIVRPortLicenses { get { return m_Info.TotalIVRPorts - UsedIVRPortLicenses; } }

		[XmlIgnore]
		public int RemainingIVRServerLicenses { get { return m_Info.TotalIVRServers - UsedIVRServerLicenses; } }

		private int _usedVoiceEmployeeLicenses;
		[DataMember(Order = 1)]
		public int UsedVoiceEmployeeLicenses { get => _usedVoiceEmployeeLicenses; set => _usedVoiceEmployeeLicenses = value; }
		[XmlIgnore]
		public int RemainingVoiceEmployeeLicenses { get { return m_Info.TotalVoiceEmployeeLicenses - UsedVoiceEmployeeLicenses; } }

		/// <summary>
		/// Sums two counts, so 5 voice and 3 MCC employees give 8, and with TotalEmployeeLicenses
		/// of 10 the remainder is 2.
		/// </summary>
		[XmlIgnore]
		public int UsedEmployeeLicenses { get { return UsedVoiceEmployeeLicenses + UsedMCCEmployeeLicenses; } }

		[XmlIgnore]
		public int RemainingEmployeeLicenses { get { return m_Info.TotalEmployeeLicenses - UsedEmployeeLicenses; } }

		[DataMember(Order = 1)]
		public int UsedCallAccountingExtensionLicenses { get; set; }
		[XmlIgnore]
		public int RemainingCallAccountingExtensionLicenses { get { return m_Info.TotalCallAccountingExtensionLicenses - UsedCallAccountingExtensionLicenses; } }

		[DataMember(Order = 1)]
		public int UsedContactCentreSchedulingEmployeeLicenses { get; set; }
		[XmlIgnore]
		public int RemainingContactCentreSchedulingEmployeeLicenses { get { return m_Info.TotalWorkforceSchedulingEmployeeLicenses - UsedContactCentreSchedulingEmployeeLicenses; } }


		/// <summary>
		/// Needed after deserialization or the parameterless constructor; replaces the totals used
		/// by every remaining count.
		/// </summary>
		public void SetLicense(LicenseInformation info)
		{
			m_Info = info;
		}

		public LicenseAllocation() { }

		public LicenseAllocation(LicenseInformation info)
		{
			m_Info = info;
		}
	}
}
