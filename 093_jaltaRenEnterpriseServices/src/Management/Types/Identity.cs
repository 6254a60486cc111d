/*
 * Identity holds what is known about a connecting identity and is serialized as such: its
 * authentication state, name and password, its endpoint, its service IP address and ports, a
 * database connection string, license information and a sync stamp. Only AuditingName is computed;
 * every other member simply stores a value. LicenseAllocation stores counts of used licenses for
 * each kind and works out the remaining counts against a LicenseInformation supplied through its
 * constructor or SetLicense. No Remaining property can be read until that LicenseInformation has
 * been attached.
 */
using System;
using System.Runtime.Remoting.Messaging;

using System.Security.Principal;
using System.Xml.Serialization;
using System.Runtime.Serialization;


using jaltaRen.EnterpriseServices.Communications.Types;
using System.Security.Cryptography.X509Certificates;

namespace jaltaRen.EnterpriseServices.Management.Types {
  /// <summary>
  /// The KnownType and XmlInclude pairs let the data contract and XML serializers handle the
  /// UserIdentity and ProcessIdentity subclasses wherever an Identity is declared.
  /// </summary>
  [KnownType(typeof(UserIdentity))]
  [KnownType(typeof(ProcessIdentity))]
  [XmlType( Namespace = "http://www.jaltaren.example/es/2005/07/management/types/", TypeName = "Identity" )]
  [XmlInclude(typeof(UserIdentity))]
  [XmlInclude(typeof(ProcessIdentity))]
  public class Identity : IIdentity
  {
    /// <summary>
    /// These default port numbers apply until a setter replaces them, so a new Identity starts with
    /// 5024, 5025 and 5026 for the three services.
    /// </summary>
    int realTimePort = 5024;
    int auditorPort = 5025;
    int mitaiProxyPort = 5026;
    
    /// <summary>
    /// Name and AuthenticationType start as empty strings rather than null. EndPoint,
    /// RealTimeIPAddress, DBConnectionString and LicenseInfo stay null, and SyncStamp stays
    /// Guid.Empty, until they are assigned.
    /// </summary>
    public Identity() {
      m_isAuthenticated = false;
      m_name = string.Empty;
      m_authenticationType = string.Empty;
    }

    public EndPoint EndPoint {
      get {
        return m_endPoint;
      }
      set {
        m_endPoint = value;
      }
    }

    #region IIdentity Members

    /// <summary>
    /// Determines whether the identity was successfully authenticated.
    /// </summary>
    public bool IsAuthenticated
    {
      get
      {
        return m_isAuthenticated;
      }
      set
      {
        m_isAuthenticated = value;
      }
    }

    /// <summary>
    /// Gets the name of the authenticated user.
    /// </summary>
    public string Name
    {
      get
      {
        return m_name;
      }
      set
      {
        m_name = value;
      }
    }

    public string Password {
      get;
      set;
    }

    /// <summary>
    /// The process of validating a set of credentials against some authority.
    /// </summary>
    public string AuthenticationType
    {
      get
      {
        return m_authenticationType;
      }
      set
      {
        m_authenticationType = value;
      }
    }


    #endregion

    
    /// <summary>
    /// For a UserIdentity the name is followed by the Windows account of the process reading the
    /// property, so Name "ops" under account "HOST\svc" gives "ops (HOST\svc)". Any other identity
    /// returns Name unchanged. The value is worked out again on each read, in whichever process
    /// reads it. It is get-only and ignored by XML serialization.
    /// </summary>
    [XmlIgnore]
    public string AuditingName {
      get {
        if( this is UserIdentity )
          return string.Format( "{0} ({1})", Name, WindowsIdentity.GetCurrent().Name );
        else
          return Name;
      }
    }

    public string RealTimeIPAddress {
      get {
        return m_realTimeIPAddress;
      }
      set {
        m_realTimeIPAddress = value;
      }
    }

    public int RealTimePort {
      get {
        return realTimePort;
      }
      set {
        realTimePort = value;
      }
    }

    public int AuditorPort {
      get {
        return auditorPort;
      }
      set {
        auditorPort = value;
      }
    }

    public int MitaiProxyPort {
      get {
        return mitaiProxyPort;
      }
      set {
        mitaiProxyPort = value;
      }
    }

    public string DBConnectionString {
      get {
        return m_dbconnectionString;
      }
      set {
        m_dbconnectionString = value;
      }
    }

    public LicenseInformation LicenseInfo {
      get {
        return m_licenseInfo;
      }
      set {
        m_licenseInfo = value;
      }
    }

    /// <summary>
    /// A new instance leaves SyncStamp at Guid.Empty until a value is assigned.
    /// </summary>
    public Guid SyncStamp {
      get {
        return m_syncStamp;
      }
      set {
        m_syncStamp = value;
      }
    }

    bool m_isAuthenticated;
    string m_name;
    string m_authenticationType;
    
    EndPoint m_endPoint;
    
    string m_realTimeIPAddress;

    string m_dbconnectionString;
    LicenseInformation m_licenseInfo;
    Guid m_syncStamp;

  }

  /// <summary>
  /// Only the Used counts are stored. Each Remaining value is its total in the attached
  /// LicenseInformation minus the matching Used count, and nothing stops it going negative when
  /// usage is higher than the total.
  /// </summary>
  [Serializable]
  public class LicenseAllocation {
    /// <summary>
    /// Because this field is NonSerialized, it comes back null after binary deserialization.
    /// SetLicense must be called again before any Remaining property is read.
    /// </summary>
    [NonSerialized]
    private LicenseInformation m_Info;
    
    public int UsedCCStandardEmployeeLicenses {
      get;
      set;
    }

    /// <summary>
    /// The standard pool takes in the BE reporting licenses too: with 10 CC standard, 5 BE
    /// reporting and 12 used, 3 remain.
    /// </summary>
    [XmlIgnore]
    public int RemainingCCStandardEmployeeLicenses {
      get {
        return m_Info.TotalCCStandardEmployeeLicenses + m_Info.TotalBEReportingEmployeeLicenses - UsedCCStandardEmployeeLicenses;
      }
    }

    public int UsedCCAdvancedEmployeeLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingCCAdvancedEmployeeLicenses {
      get {
        return m_Info.TotalCCAdvancedEmployeeLicenses - UsedCCAdvancedEmployeeLicenses;
      }
    }

    public int UsedCCPremiumEmployeeLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingCCPremiumEmployeeLicenses {
      // The premium pool adds the BE desktop total to the CC premium total before the used count
      // is taken away.
      get {
        return m_Info.TotalCCPremiumEmployeeLicenses + m_Info.TotalBEDesktopEmployeeLicenses - UsedCCPremiumEmployeeLicenses;
      }
    }

    public int UsedCCSoftphoneLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingCCSoftphoneLicenses {
      get {
        return m_Info.TotalCCSoftphoneLicenses - UsedCCSoftphoneLicenses;
      }
    }

    public int UsedCCPremiumSupervisorLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingCCPremiumSupervisorLicenses {
      // The supervisor pool adds the BE supervisor total to the CC premium supervisor total before
      // the used count is taken away.
      get {
        return m_Info.TotalCCPremiumSupervisorLicenses + m_Info.TotalBESupervisorLicenses - UsedCCPremiumSupervisorLicenses;
      }
    }

    public int UsedBEMCCEmployeeLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingBEMCCEmployeeLicenses {
      get {
        return m_Info.TotalBEMultimediaContactCenterEmployeeLicenses - UsedBEMCCEmployeeLicenses;
      }
    }

    public int UsedBEContactCenterScreenPopLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingBEContactCenterScreenPopLicenses {
      get {
        return m_Info.TotalBEContactCenterScreenPopLicenses - UsedBEContactCenterScreenPopLicenses;
      }
    }


    public int UsedBEIntegratedClientLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingBEIntegratedClientLicenses {
      get {
        return m_Info.TotalBEContactCenterIntegratedClientLicenses - UsedBEIntegratedClientLicenses;
      }
    }

    public int UsedVoiceEnterpriseNodeLicenses {
      get;
      set;
    }

    /// <summary>
    /// Voice enterprise node usage is counted against TotalVoiceMediaServerLicenses.
    /// </summary>
    [XmlIgnore]
    public int RemainingVoiceEnterpriseNodeLicenses {
      get {
        return m_Info.TotalVoiceMediaServerLicenses - UsedVoiceEnterpriseNodeLicenses;
      }
    }

    public int UsedCallAccountingMediaServerLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingCallAccountingMediaServerLicenses {
      get {
        return m_Info.TotalCallAccountingMediaServerLicenses - UsedCallAccountingMediaServerLicenses;
      }
    }

    public int UsedEmailNodeLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingEmailNodeLicenses {
      get {
        return m_Info.TotalMCCEmailMediaServerLicenses - UsedEmailNodeLicenses;
      }
    }

    public int UsedFaxNodeLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingFaxNodeLicenses {
      get {
        return m_Info.TotalMCCFaxMediaServerLicenses - UsedFaxNodeLicenses;
      }
    }


    public int UsedChatNodeLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingChatNodeLicenses {
      get {
        return m_Info.TotalMCCChatMediaServerLicenses - UsedChatNodeLicenses;
      }
    }

    public int UsedIQRMediaServerLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingIQRMediaServerLicenses {
      get {
        return m_Info.TotalIQRMediaServerLicenses - UsedIQRMediaServerLicenses;
      }
    }

    public int UsedVoiceEmployeeLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingVoiceEmployeeLicenses {
      get {
        return m_Info.TotalVoiceEmployeeLicenses - UsedVoiceEmployeeLicenses;
      }
    }


    public int UsedCallAccountingExtensionLicenses {
      get;
      set;
    }

    [XmlIgnore]
    public int RemainingCallAccountingExtensionLicenses {
      get {
        return m_Info.TotalCallAccountingExtensionLicenses - UsedCallAccountingExtensionLicenses;
      }
    }


    public int UsedContactCentreSchedulingEmployeeLicenses {
      get;
      set;
    }

    /// <summary>
    /// Contact centre scheduling usage is counted against the workforce scheduling total.
    /// </summary>
    [XmlIgnore]
    public int RemainingContactCentreSchedulingEmployeeLicenses {
      get {
        return m_Info.TotalWorkforceSchedulingEmployeeLicenses - UsedContactCentreSchedulingEmployeeLicenses;
      }
    }

    /// <summary>
    /// Attaches the license totals that every Remaining property reads; calling it again replaces
    /// them.
    /// </summary>
    public void SetLicense( LicenseInformation info ) {
      m_Info = info;
    }

    /// <summary>
    /// Serializers use this constructor, which leaves m_Info null until SetLicense is called.
    /// </summary>
    public LicenseAllocation() {
      
    }

    /// <summary>
    /// Attaches the totals at construction, so the Remaining properties can be read at once.
    /// </summary>
    public LicenseAllocation( LicenseInformation info ) {
      m_Info = info;
    }
  }
}
