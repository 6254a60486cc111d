/*
 * Defines the XML-serializable request and response messages for configuration operations such as
 * quick configuration, computer registration, restore, transform, card designs, per-entity data
 * updates, scheduled VA changes, server address changes and upgrades. Each request derives from
 * Request (directly or through BackupRestoreBase) and is paired with a response deriving from
 * Response, so a caller fills a request, sends it, and reads back the matching response type. Most
 * types only hold data; the few with logic are the lazy QuickConfig getter,
 * RestoreRequest.GetHeader, RestoreResponse.RetreiveWarnings, and the schedule handling in
 * UpdateVADataRequest. Several responses expose a static Empty property that builds a fresh
 * instance on every access.
 */
namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Xml.Serialization;
	using System.Xml;

	using jaltaRen.Framework.Common;
	using jaltaRen.Framework.Common.Utility;
	using jaltaRen.EnterpriseServices.Resources;

	using System.Text;
	using System.Data.SqlClient;
	using jaltaRen.DataAccess;
	using jaltaRen.EnterpriseServices.Configuration.Types;
	using jaltaRen.EnterpriseServices.Configuration.Types.Data;
	using jaltaRen.EnterpriseServices.Configuration.Data;

	/// <summary>
	/// Carries a quick-configuration job for one media server: the server's Guid, a
	/// QuickConfiguration object, and a raw byte payload tagged with a DATETYPE value that says how
	/// the bytes are meant to be read. XmlTypeAttribute fixes the XML type name and namespace, so
	/// renaming the class leaves the serialized form unchanged, while renaming a property changes
	/// it.
	/// </summary>
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="ProcessQuickConfigurationRequest")]
	public class ProcessQuickConfigurationRequest : jaltaRen.EnterpriseServices.Messages.Request {
	
		/// <summary>
		/// A Guid field defaults to Guid.Empty, so a request whose MediaServerID is never set still
		/// serializes, carrying an all-zero identifier.
		/// </summary>
		private System.Guid m_MediaServer ;
		private jaltaRen.EnterpriseServices.Configuration.Types.QuickConfiguration m_QuickConfig ;
		/// <summary>
		/// Opaque bytes; nothing here interprets them, so the receiver relies on m_DataType to
		/// choose how to read them.
		/// </summary>
		private byte[] m_Data ;
		/// <summary>
		/// An unset enum field holds 0, which is DT_File, so a new request is tagged as file data
		/// unless DataType is assigned.
		/// </summary>
		private DATETYPE m_DataType ;
		/// <summary>
		/// Stays null until assigned; readers must allow for a missing list.
		/// </summary>
		private string[] m_AvailableMediaServersNames ;

    /// <summary>
    /// Only two tags exist; DT_File is the first member and therefore the default value of any
    /// unassigned DATETYPE.
    /// </summary>
    public enum DATETYPE {
      DT_File,
      DT_Dir
    } ;
    // ****************************
		// public Properties
		// ****************************

    public DATETYPE DataType
    {
      get { return this.m_DataType ; }
      set { this.m_DataType = value ; }    
    }

    public byte[] Data
    {
      get { return this.m_Data ; }
      set { this.m_Data = value ; }
    }

    public jaltaRen.EnterpriseServices.Configuration.Types.QuickConfiguration QuickConfig
    {
      get 
      { 
        // Lazy creation means the getter never returns null. Because XmlSerializer reads
        // properties when it serializes, a request whose config was never set is sent with an
        // empty QuickConfiguration instead of leaving the element out.
        if(this.m_QuickConfig == null) {
          this.m_QuickConfig = new jaltaRen.EnterpriseServices.Configuration.Types.QuickConfiguration() ;
        }
        return this.m_QuickConfig ; 
      }
      // Assigning null is allowed, but the next read replaces it with a new empty
      // QuickConfiguration, so null cannot be observed through the getter.
      set { this.m_QuickConfig = value ; }    
    }

    public System.Guid MediaServerID
    {
      get { return this.m_MediaServer ; }
      set { this.m_MediaServer = value ; }
    }

    public string[] AvailableMediaServersNames
    {
      get { return this.m_AvailableMediaServersNames ; }
      set { this.m_AvailableMediaServersNames = value ; }
    }
	}
#pragma warning disable 628

    /// <summary>
    /// Returns quick-configuration status as a DataSet. It stays null unless the handler assigns
    /// it, so callers should check HasErrors or test for null before reading tables.
    /// </summary>
    [XmlType(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="ProcessQuickConfigurationResponse")]
    public class ProcessQuickConfigurationResponse : jaltaRen.EnterpriseServices.Messages.Response {

		private System.Data.DataSet m_qcStatus;

		// ****************************
		// public Properties
		// ****************************

		public System.Data.DataSet QcStatus{
			get {
				return m_qcStatus;
			}
			set {
				m_qcStatus = value;
			}
		}
    }
#pragma warning restore 628

  /// <summary>
  /// Uses public fields rather than properties. XmlSerializer serializes public fields too, so both
  /// values go on the wire, and each is null unless the sender sets it.
  /// </summary>
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="RegisterEnterpriseComputerRequest")]
	public class RegisterEnterpriseComputerRequest : jaltaRen.EnterpriseServices.Messages.Request {
		public string ComputerIP ;
    public string ComputerName ;
	}

  // Declares no members of its own, so the outcome is reported only through what it inherits from
  // Response.
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="RegisterEnterpriseComputerResponse")]
#pragma warning disable 628

	public class RegisterEnterpriseComputerResponse : jaltaRen.EnterpriseServices.Messages.Response {
	}
#pragma warning restore 628

	/// <summary>
	/// Describes a restore job and inherits further settings from BackupRestoreBase. The data can
	/// be named by FileName or supplied inline as RestoreData bytes. IsLocal, UseBulkCopy,
	/// UpdateIPAddressAfterRestore and IsPartial are plain flags that default to false.
	/// </summary>
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="RestoreRequest")]
	public class RestoreRequest : BackupRestoreBase {
        public bool IsLocal { get; set; }
		public string FileName { get; set; }
        public string IPAddress { get; set; }
        public bool UseBulkCopy { get; set; }

        /// <summary>
        /// A byte array sent inline with the request, so its whole content becomes part of the
        /// serialized message.
        /// </summary>
        public byte[] RestoreData { get; set; }

        public bool UpdateIPAddressAfterRestore { get; set; }

        /// <summary>
        /// Null unless assigned; nothing in this class sets a default for it.
        /// </summary>
        public DataSetExecutionConfig DataSetExecutionConfig { get; set; }

        public bool IsPartial { get; set; }

        /// <summary>
        /// Builds a short label from IsPartial. For example, IsPartial = true gives "partial
        /// restore" and IsPartial = false gives "restore", because string.Empty is substituted for
        /// the prefix.
        /// </summary>
        public string GetHeader() {
            return string.Format("{0}restore", IsPartial ? "partial " : string.Empty);
        }
	}

    /// <summary>
    /// Marked for binary, data-contract and XML serialization. Under data-contract serialization
    /// only members carrying DataMember are included, and among the members declared here that is
    /// Warnings alone.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="RestoreResponse")]
    public class RestoreResponse : jaltaRen.EnterpriseServices.Messages.Response {

        /// <summary>
        /// Null until assigned; RetreiveWarnings treats null and an empty array the same way.
        /// </summary>
        private string[] m_warnings;

        #region properties
        [System.Runtime.Serialization.DataMember]
        public string[] Warnings {
            get {
                return m_warnings;
            }
            set {
                m_warnings = value;
            }
        }

        #endregion properties
        #region public methods

        /// <summary>
        /// Joins the warnings into one string, each followed by Environment.NewLine through
        /// AppendLine. For example, {"a", "b"} becomes "a", newline, "b", newline. A null or empty
        /// array returns an empty string, and a null element adds just a newline.
        /// </summary>
        public string RetreiveWarnings() {

            StringBuilder warnings = new StringBuilder();

            // Guarding both null and Length lets the method return string.Empty instead of
            // throwing when no warnings were set.
            if (m_warnings != null && m_warnings.Length > 0) {

                foreach (string warng in m_warnings) {

                    warnings.AppendLine(warng);
                }
            }

            return warnings.ToString();
        }
        #endregion
    }

#pragma warning disable 628

  /// <summary>
  /// Wraps a single DSMonitorCardDesign to be saved. The field is null until CardDesignData is
  /// assigned, and the empty constructor leaves it that way.
  /// </summary>
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="SaveCardDesignsRequest")]
	/// <summary>
	/// Summary description for SaveCardDesignsRequest.
	/// </summary>
  public class SaveCardDesignsRequest : jaltaRen.EnterpriseServices.Messages.Request 
  {
    private jaltaRen.EnterpriseServices.Configuration.Types.DSMonitorCardDesign m_cardDesignData   ;


    public SaveCardDesignsRequest()
    {
    }

    public jaltaRen.EnterpriseServices.Configuration.Types.DSMonitorCardDesign CardDesignData
    {
      get { return m_cardDesignData; }
      set { this.m_cardDesignData = value; }
    }
  }

  /// <summary>
  /// Holds no result data of its own, so success or failure is read from the inherited Response
  /// members.
  /// </summary>
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="SaveCardDesignsResponse")]
  /// <summary>
  /// Summary description for SaveCardDesignsResponse.
  /// </summary>
  public class SaveCardDesignsResponse : jaltaRen.EnterpriseServices.Messages.Response 
  {
    public SaveCardDesignsResponse()
    {
    }
  }

  /// <summary>
  /// Sends the transform input as a single string, while TransformResponse returns the result as a
  /// DataSet. The request also inherits whatever BackupRestoreBase defines.
  /// </summary>
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="TransformRequest")]
  public class TransformRequest : BackupRestoreBase
  {
    private string m_transformData ;

    public TransformRequest()
    {
    }
    public string TransformData { get { return this.m_transformData; } set { this.m_transformData = value; } }

  }

  /// <summary>
  /// Returns the transform result as a DataSet, which stays null until the handler assigns it.
  /// </summary>
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="TransformResponse")]
  public class TransformResponse : jaltaRen.EnterpriseServices.Messages.Response
  {
    private System.Data.DataSet m_transformData ;

    public TransformResponse()
    {
    }

    public System.Data.DataSet TransformData { get { return this.m_transformData; } set { this.m_transformData = value; } }
  }


  // **********
  // Update Agent
  // **********
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateAgentDataRequest")]
  /// <summary>
  /// Summary description for UpdateAgentDataRequest.
  /// </summary>
  public class UpdateAgentDataRequest : jaltaRen.EnterpriseServices.Messages.Request 
  {
    /// <summary>
    /// Holds the whole agent change set as one DSAgent object. The same shape repeats for the
    /// employee, enterprise, queue, extension, wallboard, IQ and profile requests below.
    /// </summary>
    private jaltaRen.EnterpriseServices.Configuration.Types.DSAgent   m_dataChangeSet   ;

    // ****************
    // Constructors
    // ****************
    public UpdateAgentDataRequest()
    {
    }

    // *****************
    // Public Properties
    // *****************

    public jaltaRen.EnterpriseServices.Configuration.Types.DSAgent DataChangeSet
    {
      get { return m_dataChangeSet; }
      set { this.m_dataChangeSet = value; }
    }
  }

  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateAgentDataResponse")]
  /// <summary>
  /// Summary description for UpdateAgentDataResponse.
  /// </summary>
  public class UpdateAgentDataResponse : jaltaRen.EnterpriseServices.Messages.Response 
  {
    // *************
    // Constructors
    // *************
    public UpdateAgentDataResponse()
    {

    }

    /// <summary>
    /// Creates a new response on every access rather than sharing one instance, so a caller that
    /// sets error details on the returned object cannot affect other callers.
    /// </summary>
    public static UpdateAgentDataResponse Empty {
      get {
        return new UpdateAgentDataResponse();
      }
    }

  }


  // **********
  // Update Employee   
  // **********
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateEmployeeDataRequest")]
  /// <summary>
  /// Summary description for UpdateEmployeesDataRequest.
  /// </summary>
  public class UpdateEmployeeDataRequest : jaltaRen.EnterpriseServices.Messages.Request 
  {
    /// <summary>
    /// Employee change set; null until DataChangeSet is assigned.
    /// </summary>
    private jaltaRen.EnterpriseServices.Configuration.Types.DSEmployee   m_dataChangeSet   ;

    // ****************
    // Constructors
    // ****************
    public UpdateEmployeeDataRequest()
    {
    }

    // *****************
    // Public Properties
    // *****************

    public jaltaRen.EnterpriseServices.Configuration.Types.DSEmployee DataChangeSet
    {
      get { return m_dataChangeSet; }
      set { this.m_dataChangeSet = value; }
    }
  }

  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateEmployeeDataResponse")]
  /// <summary>
  /// Summary description for UpdateEmployeeDataResponse.
  /// </summary>
  public class UpdateEmployeeDataResponse : jaltaRen.EnterpriseServices.Messages.Response 
  {
    // *************
    // Constructors
    // *************
    public UpdateEmployeeDataResponse()
    {

    }

    /// <summary>
    /// Like the other Empty properties, each read returns a distinct new object.
    /// </summary>
    public static UpdateEmployeeDataResponse Empty {
      get {
        return new UpdateEmployeeDataResponse();
      }
    }

  }

  // **********
  // Update Enterprise
  // **********
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateEnterpriseDataRequest")]
  /// <summary>
  /// Summary description for UpdateEnterpriseDataRequest.
  /// </summary>
  public class UpdateEnterpriseDataRequest : jaltaRen.EnterpriseServices.Messages.Request 
  {
    /// <summary>
    /// Enterprise change set, carried whole as one DSEnterprise.
    /// </summary>
    private jaltaRen.EnterpriseServices.Configuration.Types.DSEnterprise   m_dataChangeSet   ;

    // ****************
    // Constructors
    // ****************
    public UpdateEnterpriseDataRequest()
    {
    }

    // *****************
    // Public Properties
    // *****************

    public jaltaRen.EnterpriseServices.Configuration.Types.DSEnterprise DataChangeSet
    {
      get { return m_dataChangeSet; }
      set { this.m_dataChangeSet = value; }
    }
  }

  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateEnterpriseDataResponse")]
  /// <summary>
  /// Summary description for UpdateEnterpriseDataResponse.
  /// </summary>
  public class UpdateEnterpriseDataResponse : jaltaRen.EnterpriseServices.Messages.Response 
  {
    // *************
    // Constructors
    // *************
    public UpdateEnterpriseDataResponse()
    {

    }

    /// <summary>
    /// A new instance on every access, so it can be modified freely.
    /// </summary>
    public static UpdateEnterpriseDataResponse Empty {
      get {
        return new UpdateEnterpriseDataResponse();
      }
    }

  }

  // **********
  // Update Queue
  // **********
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateQueueDataRequest")]
  /// <summary>
  /// Summary description for UpdateQueueDataRequest.
  /// </summary>
  public class UpdateQueueDataRequest : jaltaRen.EnterpriseServices.Messages.Request 
  {
    /// <summary>
    /// Queue change set as a single DSQueue; no validation happens here.
    /// </summary>
    private jaltaRen.EnterpriseServices.Configuration.Types.DSQueue   m_dataChangeSet   ;

    // ****************
    // Constructors
    // ****************
    public UpdateQueueDataRequest()
    {
    }

    // *****************
    // Public Properties
    // *****************

    public jaltaRen.EnterpriseServices.Configuration.Types.DSQueue DataChangeSet
    {
      get { return m_dataChangeSet; }
      set { this.m_dataChangeSet = value; }
    }
  }

  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateQueueDataResponse")]
  /// <summary>
  /// Summary description for UpdateQueueDataResponse.
  /// </summary>
  public class UpdateQueueDataResponse : jaltaRen.EnterpriseServices.Messages.Response 
  {
    // *************
    // Constructors
    // *************
    public UpdateQueueDataResponse()
    {

    }

    /// <summary>
    /// A fresh object each time, never cached.
    /// </summary>
    public static UpdateQueueDataResponse Empty {
      get {
        return new UpdateQueueDataResponse();
      }
    }

  }

    // **********
    // Update Extension
    // **********
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateExtensionDataRequest")]
    /// <summary>
    /// Summary description for UpdateExtensionDataRequest.
    /// </summary>
    public class UpdateExtensionDataRequest : jaltaRen.EnterpriseServices.Messages.Request 
    {
        /// <summary>
        /// Extension change set as a single DSExtension.
        /// </summary>
        private jaltaRen.EnterpriseServices.Configuration.Types.DSExtension   m_dataChangeSet   ;

        // ****************
        // Constructors
        // ****************
        public UpdateExtensionDataRequest()
        {
        }

        // *****************
        // Public Properties
        // *****************

        public jaltaRen.EnterpriseServices.Configuration.Types.DSExtension DataChangeSet
        {
            get { return m_dataChangeSet; }
            set { this.m_dataChangeSet = value; }
        }
    }

    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateExtensionDataResponse")]
    /// <summary>
    /// Summary description for UpdateExtensionDataResponse.
    /// </summary>
    public class UpdateExtensionDataResponse : jaltaRen.EnterpriseServices.Messages.Response 
    {
        // *************
        // Constructors
        // *************
        public UpdateExtensionDataResponse()
        {

        }

        /// <summary>
        /// Returns a new UpdateExtensionDataResponse on every read.
        /// </summary>
        public static UpdateExtensionDataResponse Empty {
            get {
                return new UpdateExtensionDataResponse();
            }
        }

    }


    // **********
    // Update Wallboard
    // **********
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateWallboardDataRequest")]
    /// <summary>
    /// Summary description for UpdateWallboardDataRequest.
    /// </summary>
    public class UpdateWallboardDataRequest : jaltaRen.EnterpriseServices.Messages.Request 
    {
        /// <summary>
        /// Wallboard change set as a single DSWallboard.
        /// </summary>
        private jaltaRen.EnterpriseServices.Configuration.Types.DSWallboard   m_dataChangeSet   ;

        // ****************
        // Constructors
        // ****************
        public UpdateWallboardDataRequest()
        {
        }

        // *****************
        // Public Properties
        // *****************

        public jaltaRen.EnterpriseServices.Configuration.Types.DSWallboard DataChangeSet
        {
            get { return m_dataChangeSet; }
            set { this.m_dataChangeSet = value; }
        }
    }
    
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateWallboardDataResponse")]
    /// <summary>
    /// Summary description for UpdateWallboardDataResponse.
    /// </summary>
    public class UpdateWallboardDataResponse : jaltaRen.EnterpriseServices.Messages.Response 
    {
        // *************
        // Constructors
        // *************
        public UpdateWallboardDataResponse()
        {

        }

        /// <summary>
        /// Builds a new response each time it is read.
        /// </summary>
        public static UpdateWallboardDataResponse Empty {
            get {
                return new UpdateWallboardDataResponse();
            }
        }


    }
    // **********
    // Update YourSite
    // **********
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateYourSiteDataRequest")]
    /// <summary>
    /// Summary description for UpdateYourSiteDataRequest.
    /// </summary>
    public class UpdateYourSiteDataRequest : jaltaRen.EnterpriseServices.Messages.Request 
    {
        // ****************
        // Constructors
        // ****************
        public UpdateYourSiteDataRequest()
        {
        }
        /// <summary>
        /// Given a DSYourSite object, initializes this request with that object
        /// </summary>
        /// <param name="aDataChangeSet"></param>
        public UpdateYourSiteDataRequest(jaltaRen.EnterpriseServices.Configuration.Types.DSYourSite aDataChangeSet)
        {
            // Assigns through the auto-property, so the request keeps a reference to the caller's
            // object rather than a copy of it.
            this.DataChangeSet = aDataChangeSet;
        }

        // *****************
        // Public Properties
        // *****************

        public jaltaRen.EnterpriseServices.Configuration.Types.DSYourSite DataChangeSet { get; set; }
    }

    /// <summary>
    /// Pairs with UpdateYourSiteDataRequest; its only addition is the Empty factory below.
    /// </summary>
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateYourSiteDataResponse")]
    /// <summary>
    /// Summary description for UpdateYourSiteDataResponse.
    /// </summary>
    public class UpdateYourSiteDataResponse : jaltaRen.EnterpriseServices.Messages.Response 
    {
        // *************
        // Constructors
        // *************
        public UpdateYourSiteDataResponse()
        {

        }

        /// <summary>
        /// Not a singleton; each access allocates a new response.
        /// </summary>
        public static UpdateYourSiteDataResponse Empty {
            get {
                return new UpdateYourSiteDataResponse();
            }
        }


    }
    // **********
    // Update IQ
    // **********
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateIQDataRequest")]
    /// <summary>
    /// Summary description for UpdateIQDataRequest.
    /// </summary>
    public class UpdateIQDataRequest : jaltaRen.EnterpriseServices.Messages.Request 
    {
        /// <summary>
        /// IQ change set as a single DSIQ.
        /// </summary>
        private jaltaRen.EnterpriseServices.Configuration.Types.DSIQ   m_dataChangeSet   ;

        // ****************
        // Constructors
        // ****************
        public UpdateIQDataRequest()
        {
        }

        // *****************
        // Public Properties
        // *****************

        public jaltaRen.EnterpriseServices.Configuration.Types.DSIQ DataChangeSet
        {
            get { return m_dataChangeSet; }
            set { this.m_dataChangeSet = value; }
        }
    }

    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateIQDataResponse")]
    /// <summary>
    /// Summary description for UpdateIQDataResponse.
    /// </summary>
    public class UpdateIQDataResponse : jaltaRen.EnterpriseServices.Messages.Response 
    {
        // *************
        // Constructors
        // *************
        public UpdateIQDataResponse()
        {

        }

        /// <summary>
        /// Each read returns a distinct new response.
        /// </summary>
        public static UpdateIQDataResponse Empty {
            get {
                return new UpdateIQDataResponse();
            }
        }
    }

    // **********
    // Update UpdateVAData
    // **********
    [XmlType(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    /// <summary>
    /// Summary description for UpdateVADataRequest.
    /// </summary>
    public class UpdateVADataRequest : jaltaRen.EnterpriseServices.Messages.Request 
    {
        /// <summary>
        /// The change log travels as a plain string; this class neither parses nor validates it.
        /// </summary>
        private string   m_changeLogData   ;
        /// <summary>
        /// Field initialisation bypasses the property setter, so a new request holds
        /// DateTime.MinValue rather than the SQL minimum until ScheduledCommitTime is assigned.
        /// Either value is in the past, so ExecuteImmediatly is true in both cases.
        /// </summary>
        private System.DateTime   m_scheduledCommitTime   ;
        /// <summary>
        /// Stored exactly as given; unlike ScheduledCommitTime, DateTime.MinValue is not replaced
        /// here.
        /// </summary>
        private System.DateTime   m_cancelationTime   ;

        // ****************
        // Constructors
        // ****************
        public UpdateVADataRequest()
        {
        }

        // *****************
        // Public Properties
        // *****************

        public string ChangeLogData
        {
            get { return m_changeLogData; }
            set { this.m_changeLogData = value; }
        }

        public System.DateTime ScheduledCommitTime
        {
            get { return this.m_scheduledCommitTime; }
            set 
            { 
                this.m_scheduledCommitTime = value;
                // DateTime.MinValue is earlier than the smallest value a SQL Server datetime can
                // hold, so it is swapped for SqlDateTime.MinValue.Value, and the stored time stays
                // storable in such a column. This also runs when XmlSerializer sets the property
                // during deserialization.
                if ( m_scheduledCommitTime == System.DateTime.MinValue ) 
                  this.m_scheduledCommitTime = System.Data.SqlTypes.SqlDateTime.MinValue.Value ;
            }
        }
        public System.DateTime CancelationTime
        {
            get { return this.m_cancelationTime; }
            set { this.m_cancelationTime = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this computed flag off the wire, so the receiving side recomputes it
        /// against its own clock.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExecuteImmediatly 
        { 
            get { 
                    bool bExecuteNow = false ;
				            // A scheduled time equal to or earlier than the local DateTime.Now
				            // means run now. For example, a time one hour ahead gives false, while
				            // the clamped SQL minimum gives true.
				            if(this.m_scheduledCommitTime <=  System.DateTime.Now) {
                      bExecuteNow = true ;  // Execute Immediatly
                    } else {
                      bExecuteNow = false ;
                    }
                    return bExecuteNow ; 
                }
                }
    }

    /// <summary>
    /// No TypeName is given, so XmlSerializer uses the class name as the XML type name.
    /// </summary>
    [XmlType(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpdateVADataResponse : jaltaRen.EnterpriseServices.Messages.Response 
    {
        /// <summary>
        /// Remains Guid.Empty unless the handler assigns the identifier of the job it created.
        /// </summary>
        private System.Guid   m_jobID   ;

        public System.Guid JobID
        {
            get { return m_jobID; }
            set { this.m_jobID = value; }
        }
    }
    // **********
    // Update UpdateProfileState
    // **********
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateProfileStateRequest")]
    /// <summary>
    /// Summary description for UpdateProfileStateRequest.
    /// </summary>
    public class UpdateProfileStateRequest : jaltaRen.EnterpriseServices.Messages.Request 
    {
        /// <summary>
        /// Sends profile state as a single DSProfile change set. Unlike most update responses
        /// above, the paired response has no Empty factory.
        /// </summary>
        private jaltaRen.EnterpriseServices.Configuration.Types.DSProfile   m_dataChangeSet   ;

        // ****************
        // Constructors
        // ****************
        public UpdateProfileStateRequest()
        {
        }

        // *****************
        // Public Properties
        // *****************

        public jaltaRen.EnterpriseServices.Configuration.Types.DSProfile DataChangeSet
        {
            get { return m_dataChangeSet; }
            set { this.m_dataChangeSet = value; }
        }
    }

    /// <summary>
    /// Holds no result data of its own; the outcome is read from the inherited Response members.
    /// </summary>
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateProfileStateResponse")]
    /// <summary>
    /// Summary description for UpdateProfileStateResponse.
    /// </summary>
    public class UpdateProfileStateResponse : jaltaRen.EnterpriseServices.Messages.Response 
    {
        // *************
        // Constructors
        // *************
        public UpdateProfileStateResponse()
        {

        }
    }
  // **********
  // Update Server Address
  // **********
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateServerAddressRequest")]
  /// <summary>
  /// Summary description for UpdateServerAddressRequest.
  /// </summary>
  public class UpdateServerAddressRequest : jaltaRen.EnterpriseServices.Messages.Request 
  {
    /// <summary>
    /// Backs UpdateOnlySQLAddressServerAddress. XmlSerializer names elements after the properties,
    /// not the fields, so it is the property names that appear in the XML.
    /// </summary>
    private bool m_UpdateOnlySQLServerAddress;
    private string m_Password;
    /// <summary>
    /// Backs NewEnterpriseAddress; it is null unless the sender sets it.
    /// </summary>
    private string m_NewEnterpriseAddress ;
    private string m_ServerName;
    private string m_Authentication;
    private string m_UserName;
    private bool m_Default;
    private bool m_IntegratedSecurity;
    // ****************
    // Constructors
    // ****************
    public UpdateServerAddressRequest() {}

    // *****************
    // Public Properties
    // *****************
    public bool UpdateOnlySQLAddressServerAddress {
        // Stored and returned as a plain flag; this class applies no other logic to it.
        get { return this.m_UpdateOnlySQLServerAddress; }
        set { this.m_UpdateOnlySQLServerAddress = value; }
    }
    public string NewEnterpriseAddress
    {
      get { return m_NewEnterpriseAddress; }
      set { this.m_NewEnterpriseAddress = value; }
    }
    /// <summary>
    /// Backed by m_ServerName. The public name is what gets serialized, so renaming the field is
    /// harmless but renaming the property changes the XML element.
    /// </summary>
    public string NewSQLServerName {
      get { return this.m_ServerName; }
      set { this.m_ServerName = value; }
    }
    /// <summary>
    /// A free-form string; nothing here restricts which values are accepted.
    /// </summary>
    public string Authentication {
      get { return this.m_Authentication; }
      set { this.m_Authentication = value; }
    }
    public string UserName {
      get { return this.m_UserName; }
      set { this.m_UserName = value; }
    }
    public string Password {
      get { return this.m_Password; }
      set { this.m_Password = value; }
    }
    /// <summary>
    /// A plain flag that defaults to false; its meaning is decided by whatever handles the request.
    /// </summary>
    public bool Default {
      get { return this.m_Default; }
      set { this.m_Default = value; }
    }
    /// <summary>
    /// Backed by m_IntegratedSecurity. The property name as spelled here is the serialized element
    /// name, so any change to it must be matched on both ends.
    /// </summary>
    public bool IntefratedSecurity {
      get { return this.m_IntegratedSecurity; }
      set { this.m_IntegratedSecurity = value; }
    }
  }

  // *************************
  // UpdateServerAddress Response
  // *************************
  [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateServerAddressResponse")]
  /// <summary>
  /// Summary description for UpdateServerAddressResponse.
  /// </summary>
	public class UpdateServerAddressResponse : jaltaRen.EnterpriseServices.Messages.Response 
  {
    /// <summary>
    /// The response reports each address in pairs, the old value next to the new one, for both the
    /// enterprise address and the SQL server name. All four stay null unless the handler fills
    /// them.
    /// </summary>
    private string m_oldEnterpriseAddress ;
    private string m_newEnterpriseAddress ;
    private string m_oldSqlServerName ;
    private string m_newSqlServerName ;

    // *************
    // Constructors
    // *************
    public UpdateServerAddressResponse()
    {
    }

    // *******************
    // Public Properties
    // *******************
    public string OldEnterpriseAddress {
        get { return this.m_oldEnterpriseAddress; }
        set { this.m_oldEnterpriseAddress = value; }
    }
    public string NewEnterpriseAddress 
    {
      get { return m_newEnterpriseAddress; }
      set { this.m_newEnterpriseAddress = value; }
    }
    public string OldSQLServerName {
        get { return this.m_oldSqlServerName; }
        set { this.m_oldSqlServerName = value; }
    }
    public string NewSqlServerName {
      get { return this.m_newSqlServerName; }
      set { this.m_newSqlServerName = value; }
    }
	}

#pragma warning restore 628


/// <summary>
/// Describes an upgrade job. MigrateData and CopyDataDir are independent flags, each with its own
/// supporting value, and restore data can be supplied as bytes together with a file name.
/// </summary>
[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpgradeRequest")]
/// <summary>
/// Summary description for UpgradeRequest.
/// </summary>
public class UpgradeRequest : jaltaRen.EnterpriseServices.Messages.Request {
    /// <summary>
    /// Raw restore bytes carried inline in the message; they are null unless supplied.
    /// </summary>
    private byte[] m_restoreData;
    private string m_DataDirPath;
    private bool m_CopyDataDir;
    private bool m_MigrateData;
    private string m_version4ConnectionString;
    private bool m_summarizeAfterUpgrade;
    /// <summary>
    /// Sent alongside m_restoreData; this class does not check that the two agree.
    /// </summary>
    private string m_restoreFileName;

    // *************
    // Constructors
    // *************
    public UpgradeRequest() { }
    // *******************
    // Public Properties
    // *******************
    //Indicates whether or not to migrate the data.
    public bool MigrateData {
        get { return this.m_MigrateData; }
        set { this.m_MigrateData = value; }
    }
    //This is if we migrate, the connection string to Version4 data;
    public string Version4ConnectionString {
        get { return this.m_version4ConnectionString; }
        set { this.m_version4ConnectionString = value; }
    }
    //Indicates that we are copying the data directory.
    public bool CopyDataDir {
        get { return this.m_CopyDataDir; }
        set { this.m_CopyDataDir = value; }
    }
    //This is the path to the datadirectorty for version 4.
    public string DataDirPath {
        get { return this.m_DataDirPath; }
        set { this.m_DataDirPath = value; }
    }
    public byte[] RestoreData {
        get { return this.m_restoreData; }
        set { this.m_restoreData = value; }
    }
    public string RestoreFileName {
        get { return this.m_restoreFileName; }
        set { this.m_restoreFileName = value; }
    }
    /// <summary>
    /// Defaults to false, so no summarisation is requested unless the sender turns it on.
    /// </summary>
    public bool SummarizeAfterUpgrade {
        get { return this.m_summarizeAfterUpgrade; }
        set { this.m_summarizeAfterUpgrade = value; }
    }
}

  // *************************
  // Upgrade Response
  // *************************
[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpgradeResponse")]
  /// <summary>
  /// Summary description for UpgradeResponse.
  /// </summary>
  public class UpgradeResponse : jaltaRen.EnterpriseServices.Messages.Response {
    /// <summary>
    /// Each completion flag defaults to false, so an upgrade counts as not done unless the handler
    /// sets it. ElapsedTime defaults to TimeSpan.Zero.
    /// </summary>
    private bool m_copyDataDirectoryCompleted;
    private bool m_dataMigrationCompleted;
    private System.TimeSpan m_elapsedTime;
    private string[] m_warnings;

    // *************
    // Constructors
    // *************
    public UpgradeResponse() {
    }
    //Public Properties
    public bool DataMigrationCompleted {
        get { return this.m_dataMigrationCompleted; }
        set { this.m_dataMigrationCompleted = value; }
    }
    public bool CopyDataDirectoryCompleted {
        get { return this.m_copyDataDirectoryCompleted; }
        set { this.m_copyDataDirectoryCompleted = value; }
    }
    /// <summary>
    /// A TimeSpan is serialized like any other property; nothing here measures it, so it holds
    /// whatever value the handler assigns.
    /// </summary>
    public System.TimeSpan ElapsedTime {
        get { return this.m_elapsedTime; }
        set { this.m_elapsedTime = value; }
    }
    /// <summary>
    /// Null until assigned. Unlike RestoreResponse, this class has no helper that joins the
    /// warnings into one string.
    /// </summary>
    public string[] Warnings {
        get { return this.m_warnings; }
        set { this.m_warnings = value; }
    }
}
}
