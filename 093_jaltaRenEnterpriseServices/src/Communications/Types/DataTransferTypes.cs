/*
 * Defines the data carried between communicating services. ServiceIdentifier builds and parses
 * "uuid:CLASSIFICATION/computer/process/service" strings, and its static factories fill in the
 * host name, the process name and the service name from the running environment. WorkItemData is a
 * plain carrier of queued work-item fields. WorkItemFieldUpdateData pairs an UpdateFields selector
 * with an untyped new value. ToString or ToUri can only be called once all four ServiceIdentifier
 * parts are non-empty.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Communications.Types
{
	/// <summary>
	/// Four string parts identify one service; the instance is built from a string or Uri through
	/// parseString, or by the static factories.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/types/", TypeName = "ServiceIdentifier")]
	[DataContract]
	public class ServiceIdentifier
	{
		#region Constants
		/// <summary>
		/// ToString always writes this prefix, but parseString accepts any text before the first
		/// colon.
		/// </summary>
		public const string c_PREFIX = "uuid:"; 

		/// <summary>
		/// Classification is compared exactly and case-sensitively against these values, as in
		/// IsUserService.
		/// </summary>
		public const string c_USERCLASSIFICATION = "USER";

		public const string c_SYSTEMCLASSIFICATION = "SYSTEM";
		#endregion Constants

		#region Fields
		/// <summary>
		/// Parts start empty, so calling ToString on a default instance throws a FormatException
		/// until every part is set.
		/// </summary>
		private string m_classification = string.Empty;
		private string m_serviceName = string.Empty;
		private string m_processName = string.Empty;
		
		private string m_computerName = string.Empty; 
		#endregion Fields

		/// <summary>
		/// Creates an empty service identifier
		/// </summary>
		public ServiceIdentifier()
		{ 
		}

		/// <summary>
		/// ServiceIdentifier extended constructor
		/// </summary>
		/// <param name="serviceIdentifier"></param>
		public ServiceIdentifier(Uri serviceIdentifier)
		{ 
			// The absolute form of the Uri goes through the same parsing as the string
			// constructor.
			parseString(serviceIdentifier.AbsoluteUri);
		}

		/// <summary>
		/// ServiceIdentifier extended constructor
		/// </summary>
		/// <param name="serviceIdentifier"></param>
		public ServiceIdentifier(string serviceIdentifier)
		{ 
			parseString(serviceIdentifier); 
		}
		
		#region Properties
		[DataMember()]		
		public string ServiceName
		{
			get
			{
				return m_serviceName;				
			}
			set{ m_serviceName = value; }
		}

		[DataMember()]		
		public string Classification
		{
			get
			{
				return m_classification; 
			}
			set { m_classification = value; }
		}

		[DataMember()]		
		public string ProcessName
		{
			get{ return m_processName; }
			set { m_processName = value; }
		}

		[DataMember()]		
		public string ComputerName
		{
			get{ return m_computerName; }
			set { m_computerName = value; }
		}

		/// <summary>
		/// This property is left out of XML and, lacking DataMember, out of the data contract too;
		/// "user" in lower case gives false.
		/// </summary>
		[XmlIgnore()]		
		public bool IsUserService
		{
			get
			{
				return (!string.IsNullOrEmpty(m_classification) &&
					m_classification == c_USERCLASSIFICATION);
			}
		}
		#endregion Properties

		/// <summary>
		/// Converts this instance into a canonical Uri
		/// </summary>
		/// <returns></returns>
		public Uri ToUri()
		{
			// Any FormatException from ToString passes through, and the Uri constructor may reject
			// the built text.
			string stringFormat = ToString();
			Uri uri = new Uri(stringFormat);
			return uri;
		}

		/// <summary>
		/// Converts this instance to a string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Checks run in the order classification, process, service, computer, so only the
			// first missing part is reported.
			if (string.IsNullOrEmpty(m_classification))
			{
				throw new FormatException("You must specify a classification");
			}
			if (string.IsNullOrEmpty(m_processName))
			{
				throw new FormatException("You must specify a process name");
			}
			if (string.IsNullOrEmpty(m_serviceName))
			{
				throw new FormatException("You must specify a service name");
			}
			if (string.IsNullOrEmpty(m_computerName))
			{
				throw new FormatException("You must specify a computer name");
			}
			// Parts are written in classification, computer, process, service order, e.g.
			// "uuid:SYSTEM/HOST1/worker/Queue".
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(c_PREFIX);
			sb.Append(m_classification);
			sb.Append("/");
			sb.Append(m_computerName);
			sb.Append("/");
			sb.Append(m_processName);
			sb.Append("/");
			sb.Append(m_serviceName); 
			return sb.ToString();
		}
		
		/// <summary>
		/// Private function to parse an encoded instance 
		/// </summary>
		/// <param name="serviceIdentifier"></param>
		private void parseString (string serviceIdentifier)
		{
			try
			{
				// "uuid:USER/host/app/svc" splits into ["uuid:USER","host","app","svc"].
				string[] parsedString = serviceIdentifier.Split(char.Parse("/"));
				// A string with no "/" returns here silently, leaving the fields as they were.
				if (parsedString.Length < 2){ return; }
				// In "uuid:USER" the colon sits at index 4, so classification becomes "USER". With
				// no colon, or a colon at index 0, the whole first part is kept.
				int substringIndex = parsedString[0].IndexOf(":");
				m_classification = (substringIndex > 0) ? parsedString[0].Substring(substringIndex+1, 
					(parsedString[0].Length - ((substringIndex+1)))) : parsedString[0];
				// Indexes 1 to 3 need at least four parts. Two or three parts throw
				// IndexOutOfRangeException, which the catch wraps. Parts after the fourth are
				// ignored.
				m_computerName = parsedString[1];
				m_processName = parsedString[2];
				m_serviceName = parsedString[3];
			}
			catch (Exception ex)
			{
				// Every parsing failure, including a null input, surfaces as this general
				// Exception with the cause as inner exception.
				throw new Exception ("An error occured while parsing the service identifier. Please ensure the service " +
					"identifier is well formed",ex);
			}
		}

		/// <summary>
		/// Create a user service identifier
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		public static ServiceIdentifier CreateUserServiceIdentifier(string serviceName)
		{
			return createProcessServiceIdentifier(serviceName,false);
		}

		/// <summary>
		/// Creates a system service identifier
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		public static ServiceIdentifier CreateProcessServiceIdentifier(string serviceName)
		{
			// Passes true, so the identifier is classified as SYSTEM.
			return createProcessServiceIdentifier(serviceName,true);
		}

		/// <summary>
		/// Creates an instance of a service identifier
		/// </summary>
		/// <param name="serviceName"></param>
		/// <param name="isSystemProcess"></param>
		/// <returns></returns>
		private static ServiceIdentifier createProcessServiceIdentifier(string serviceName,
			bool isSystemProcess)
		{
			ServiceIdentifier identifier = new ServiceIdentifier();
			string computerName = System.Net.Dns.GetHostName();
			identifier.ComputerName = computerName;
			// The count includes this process, so a lone instance gives 1 and gets no suffix.
			int processInstanceCount = getProcessInstanceCount();
			string processName = getCurrentProcessName();
			identifier.ProcessName = processName;
			if(processInstanceCount > 1)
			{
				// When several processes share the name, a fresh Guid suffix keeps each instance's
				// identifier distinct.
				identifier.ProcessName = processName + "_" + Guid.NewGuid();
			}
			string service = serviceName;
			if (string.IsNullOrEmpty(service))
			{
				// AppSettings is consulted only when it holds at least one key. Fallback order is
				// argument, then "ServiceName" setting, then process name.
				if (System.Configuration.ConfigurationManager.AppSettings.HasKeys())
				{
					service =
						System.Configuration.ConfigurationManager.AppSettings.Get(
						"ServiceName");
				}
				
				if (string.IsNullOrEmpty(service))
				{
					// Because getCurrentProcessName never returns empty, the service name always
					// ends up set.
					service = getCurrentProcessName();
				}
			}
			identifier.ServiceName = service;
			identifier.Classification = (isSystemProcess) ? c_SYSTEMCLASSIFICATION :
				c_USERCLASSIFICATION;
			return identifier;
		}

		/// <summary>
		/// Gets the number of current instances of the current process
		/// </summary>
		/// <returns></returns>
		private static int getProcessInstanceCount()
		{
			int instanceNumber = 0;
			try
			{
				// Looks up processes by the same name that getCurrentProcessName yields.
				Process[] processInstances = 
					Process.GetProcessesByName(getCurrentProcessName());
				if(processInstances != null)
				{
					instanceNumber = processInstances.Length;
				}
			}
			catch (Exception){}
			// Any failure yields 0, which the caller treats like a single instance.
			return instanceNumber;
		}

		/// <summary>
		/// Gets the current process name
		/// </summary>
		/// <returns>returns the current process name </returns>
		private static string getCurrentProcessName()
		{
			string processName = string.Empty;
			try
			{
				// Each lookup swallows its own exceptions so that the next fallback can be tried.
				processName = Process.GetCurrentProcess().ProcessName;
			}
			catch (Exception){}
			if(string.IsNullOrEmpty(processName))
			{
				try
				{
					System.Reflection.Assembly assembly = 
						System.Reflection.Assembly.GetEntryAssembly();
					// Without an entry assembly the app domain's friendly name is used instead.
					processName = (assembly == null) ? 
						AppDomain.CurrentDomain.FriendlyName : assembly.GetName().Name;
				}
				catch (Exception){}
			}
			if(string.IsNullOrEmpty(processName))
			{
				// Final fallback, so the result is never null or empty.
				processName = "UNKNOWN";
			}
			return processName;
		}
	}

	/// <summary>
	/// A serializable carrier for one queued work item. It holds fields only, with no validation or
	/// logic.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/types/", TypeName = "WorkItemData")]
	[DataContract]
	public class WorkItemData
	{
		private Guid m_identifier;		
		private string m_queueID;		
		private DateTime m_createdTimeStamp;		
		private DateTime m_lastModifiedTimeStamp;		
		private string m_requestedData;		
		private string m_responseData;		
		private byte m_priority;		
		private jaltaRen.EnterpriseServices.Types.WorkItemStatus m_itemStatus;		
		private byte m_customStatus;		
		private int m_TTL;		
		private bool m_markedForDeletion;		
		private DateTime m_executionTime;		
		private string m_user;		

		public WorkItemData()
		{
			// Timestamps use local time. Execution time and user are left at their defaults,
			// DateTime.MinValue and null.
			m_identifier = Guid.Empty;
			m_queueID = string.Empty;
			m_createdTimeStamp = DateTime.Now;
			m_lastModifiedTimeStamp = DateTime.Now;
			m_requestedData = string.Empty;
			m_responseData = string.Empty;
			m_priority = 0;
			m_itemStatus = jaltaRen.EnterpriseServices.Types.WorkItemStatus.Pending;
			m_customStatus = 0;
			m_TTL = 0;
			m_markedForDeletion = false;
		}

		public WorkItemData(
			Guid identifier,
			string queueID,
			DateTime createdTimeStamp,
			DateTime lastModifiedTimeStamp,
			string requestedData,
			string responseData,
			byte priority,
			jaltaRen.EnterpriseServices.Types.WorkItemStatus itemStatus,
			byte customStatus,
			int TTL,
			bool markedForDeletion,
			DateTime executionTime,
			string user)
		{
			// Values are stored as given, with no range or null checks.
			m_identifier = identifier;
			m_queueID = queueID;
			m_createdTimeStamp = createdTimeStamp;
			m_lastModifiedTimeStamp = lastModifiedTimeStamp;
			m_requestedData = requestedData;
			m_responseData = responseData;
			m_priority = priority;
			m_itemStatus = itemStatus;
			m_customStatus = customStatus;
			m_TTL = TTL;
			m_markedForDeletion = markedForDeletion;
			m_executionTime = executionTime;
			m_user = user;
		}

		#region Properties
		[DataMember()]		
		public Guid Indentifier
		{
			get { return m_identifier; }
			set { m_identifier = value; }
		}
		
		[DataMember()]		
		public string QueueID
		{
			get { return m_queueID; }
			set { m_queueID = value; }
		}
		
		[DataMember()]		
		public DateTime CreatedTimeStamp
		{
			get { return m_createdTimeStamp; }
			set { m_createdTimeStamp = value; }
		}
		
		[DataMember()]		
		public DateTime LastModifiedTimeStamp
		{
			get { return m_lastModifiedTimeStamp; }
			set { m_lastModifiedTimeStamp = value; }
		}
		
		[DataMember()]		
		public string RequestedData
		{
			get { return m_requestedData; }
			set { m_requestedData = value; }
		}
		
		[DataMember()]		
		public string ResponseData
		{
			get { return m_responseData; }
			set { m_responseData = value; }
		}
		
		/// <summary>
		/// Priority and custom status are bytes, limited to 0 to 255.
		/// </summary>
		[DataMember()]		
		public byte Priority
		{
			get { return m_priority; }
			set { m_priority = value; }
		}
		
		[DataMember()]		
		public jaltaRen.EnterpriseServices.Types.WorkItemStatus ItemStatus
		{
			get { return m_itemStatus; }
			set { m_itemStatus = value; }
		}
		
		[DataMember()]		
		public byte CustomStatus
		{
			get { return m_customStatus; }
			set { m_customStatus = value; }
		}
		
		[DataMember()]		
		public int TTL
		{
			get { return m_TTL; }
			set { m_TTL = value; }
		}
		
		[DataMember()]		
		public bool MarkedForDeletion
		{
			get { return m_markedForDeletion; }
			set { m_markedForDeletion = value; }
		}
		
		[DataMember()]		
		public DateTime ExecutionTime
		{
			get { return m_executionTime; }
			set { m_executionTime = value; }
		}
		
		[DataMember()]		
		public string User
		{
			get { return m_user; }
			set { m_user = value; }
		}		
		#endregion Properties
	}

	/// <summary>
	/// Names one work-item field and the value to put in it. Unlike the other types here, it
	/// carries only an XmlType attribute.
	/// </summary>
	[XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/types/", TypeName = "WorkItemFieldUpdateData")]
	public class WorkItemFieldUpdateData
	{
		private UpdateFields m_field;		
		private Object m_newData;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public WorkItemFieldUpdateData()
			: this(UpdateFields.CustomStatus,0)
		{
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="field">UpdateFields value indicates which field to update</param>
		/// <param name="newData">An object containing the new data to be used for the field indicated in <paramref name="field"/>.</param>
		public WorkItemFieldUpdateData(UpdateFields field, Object newData)
		{
            // The value is not checked against the field, so it is up to the consumer to cast
            // NewData to the type the field expects; the default constructor stores CustomStatus
            // with a boxed int 0.
            m_field = field;
            m_newData = newData;
		}

		/// <summary>
		/// An UpdateFields value indicating which field to update
		/// </summary>
		public UpdateFields FieldToUpdate
		{
			get { return m_field; }
			set { m_field = value; }
		}
		
		/// <summary>
		///	An object containing the new data to be used for the field indicated in <see cref="FieldToUpdate"/>.
		/// </summary>		
		public Object NewData
		{
			get { return m_newData; }
			set { m_newData = value; }
		}
	}
}
