using System; 

using System.Collections;
using System.Collections.Specialized;

using System.Data;
using System.Resources;

using System.Runtime.Serialization;
using System.Security.Permissions;

//Realtime imports
using jaltaRen.Realtime;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using Authentication = jaltaRen.EnterpriseServices.Client.Authentication;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration ;


//UIP imports 
using Microsoft.ApplicationBlocks.UIProcess; 
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess.Security;

using System.Windows.Forms;
using System.Threading;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime 
{ 
	public class DataTransformUtils
	{
		public static string GetState(int state)
		{

			ResourceManager rm = new ResourceManager("jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.Strings",typeof (DataTransformUtils).Assembly);

            string strState = string.Empty;
            // Codes 1 to 12 each have their own resource string; any other code falls back to the
            // not-available text.
            if (state >=1 && state <=12)
            {
                strState = rm.GetString("ACD_STATE_" + state);
            }
            else
            {
                strState = rm.GetString("ACD_STATE_NA");
            }
			rm = null;
			return strState;
		}

		#region New Method: For conversion of intgers to string for different values of Queue State

		public static string GetQueueState(int state)
		{
			ResourceManager rm = new ResourceManager("jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.Strings",typeof (DataTransformUtils).Assembly);

			// Unknown queue states show "???"; state 0 returns "NA" as literal text, not from
			// resources.
			string strQueueState = "???";
			switch(state)
			{
				case 0://queue disabled
					strQueueState= "NA";
					break;
				case 1://queue enabled
					// An enabled queue reuses the ACD state 3 text.
					strQueueState = rm.GetString("ACD_STATE_3");
					break;
				case 2://queue on DND
					strQueueState = rm.GetString("DoNotDisturbShort");
					break;
			}

			return strQueueState;
		}

		#endregion
	}


	public class MonitorTaskValidator : Microsoft.ApplicationBlocks.UIProcess.ITaskValidator
	{
		#region ITaskValidator Members

		public MonitorTaskValidator()
		{
		}


		public bool ValidateTask(string taskName, out string message)
		{
			ResourceManager rm = new ResourceManager("jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.Strings",typeof (DataTransformUtils).Assembly);
			message = null;

			bool valid = false;
			UserIdentity userIdentity = Thread.CurrentPrincipal.Identity as UserIdentity;
			// Only an authenticated UserIdentity passes; any other principal type fails here.
			valid = userIdentity != null && userIdentity.IsAuthenticated;
			// Check whether user is authenticated
			if(valid) 
			{
				System.Net.IPEndPoint endPoint = Authentication.Instance.ServerIPAddress;

				IRealtimeClient rtclient = jaltaRen.Realtime.RealtimeFactory.GetRealtimeClient();
				// A user who is authenticated but cannot reach the realtime service still fails,
				// and gets a different message.
				valid = rtclient.IsConnected;
				//Check whether we CAN connect to RT or Not?
				if (valid == false)
				{
					message = rm.GetString("CANT_CONNECT_REALTIME");
				}
			}
			else
			{
				message = rm.GetString("NOT_AUTHENTICATED");   //User is not authenticated
			}
			rm = null;
			return valid;
		}
		#endregion
	}



	#region RealTimeExBinder CLASS is used to provide Assembly with FullName when the Deserialization is done.
	public class RealTimeExBinder : System.Runtime.Serialization.SerializationBinder
	{

		public RealTimeExBinder()
		{
		}

		public override System.Type BindToType(string assemblyName, string typeName)
		{
			System.Type retVal = null;

			// Types from this assembly are bound to the currently loaded copy by its full name, so
			// older assembly versions still deserialize; other assemblies return null and fall
			// back to the default binding.
			if (assemblyName.IndexOf("jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime")>-1)
			{
				retVal = System.Type.GetType(string.Format("{0}, {1}", typeName, this.GetType().Assembly.FullName));
			}

			return retVal;
		}
	}
	#endregion //RealTimeExBinder CLASS is used to provide Assembly with FullName when the Deserialization is done.


	public delegate void AddRemoveInnerMonitorUpdate(int count);
	public interface IInnerMonitorHelper:IMonitorHelper
	{
		int GetInnerMonitorCount(Guid pKey);
		void AddInnerMonitors(Guid pKey, AddRemoveInnerMonitorUpdate updateMethod);
		void RemoveInnerMonitors(Guid pKey, AddRemoveInnerMonitorUpdate updateMethod);
	}


	public class DataSetErrorExtractor
	{
		/// <summary>
		/// Returns the error in the all the DataRows contained in the DataSet, Concatenated...
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		public static string GetDataSetErrors(DataSet ds)
		{
			// Null input returns null, while a data set without errors returns an empty string.
			if(ds == null) return null;

			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			if(ds.HasErrors == true)
			{
				foreach(DataTable dt in ds.Tables)
				{
					// One line is added for each row in error, in table order.
					DataRow[] rows = dt.GetErrors();
					if(rows != null)
					{
						for(int i=0;i<rows.Length;i++)
						{
							builder.Append(rows[i].RowError);
							builder.Append(Environment.NewLine);
						}
					}
				}
			}

			return builder.ToString();

		}

	}

	/// <summary>
	/// Stateful support class, like all stateful classes you must mark the class as Serializable so it can persist to disk
	/// - You can also extend the Cleanup() method to perform cleanup on any state
	///   this is usually done so you can shutdown any external resources like database connections,
	///   etc.
	/// </summary>
	[Serializable]
	/// <summary>  This class implements UIProcess state 
	/// Quick guideline on the DataState. 
	/// Used to hold all of the "view" data, or data to be worked with.
	/// It also has "commands" to commit, rollback, cancel. 
	/// 
	/// 															 
    /// </summary> 
	public abstract class MonitorState:DockingState,IACDEventsConsumer
	{
		#region Constants

		public const string SELECTED_DEVICES	        = "SelectedDevices";
        public const string PARENT_TASK_ID              = "ParentTaskID";
		
		private const string PARAMETERS				    = "Parameters";
		private const string AGENTCONFIGDATA		    = "AgentConfigData";
		private const string QUEUECONFIGDATA		    = "QueueConfigData";
		private const string EMPLOYEECONFIGDATA		    = "EmployeeConfigData";
		private const string EXTENSIONCONFIGDATA	    = "ExtensionConfigData";

		private const string MONITOR_TITLE				= "MonitorTitle";
		private const string MONITOR_ALARMS			    = "MonitorAlarms";
		private const string APPLYMYFILTER				= "ApplyMyFilter";

		private const int MINUTES_PER_INTERVAL			= 15;//15 minute intervals

		//MONITOR_PROPERTIES is the key to serialize and retrieve
		//key of the MonitorProperties instance in DockingState
		public const string PROPERTIES				    = "MonitorProperties";
		public const string CARDDESIGN				    = "CARDDESIGN";
		
		public const string ALL_DEVICE_STATES_RECEIVED  = "AllDeviceStateReceived";
		#endregion


		#region Members

		protected ArrayList					m_selectedDevices = new ArrayList();
		protected string					m_strTitle = string.Empty;
		protected Hashtable					m_alarms	= new Hashtable();
		private DSEnterprise				m_enterpriseData;
		protected bool						m_applyMyFilter = false;
		protected Guid						m_parentTaskID = Guid.Empty;
		protected StringDictionary			m_parameters;

		protected WindowsFormView			m_monitorBase;

        private EnterpriseConfigService		m_configService;

        private bool m_isWaitingOnBatchMonitor = false; 
		private int m_batchMonitorID; 

		public abstract DataSet DeviceData{get;}

		#endregion


        #region IACDEventsConsumer Members

        #endregion

        #region Constructor

        public abstract IMonitorHelper MonitorHelper{get;}
        public abstract int DeviceType {get;}

		public MonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
		{
			initialize();
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected MonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
		{
			// The selected devices and the parent task ID have to be present in the stream; unlike
			// the alarms, they have no fallback.
			m_selectedDevices	= (ArrayList)si.GetValue(SELECTED_DEVICES, typeof(ArrayList));
			m_parentTaskID		= (Guid)si.GetValue(PARENT_TASK_ID, typeof(Guid));

			m_strTitle			= si.GetString(MONITOR_TITLE);
			m_applyMyFilter		= si.GetBoolean(APPLYMYFILTER);
			
			//Backward compatibility:
			//We need to take care of a problem arising after upgrading to new version.
			//Since the alarms are serialized, if they are not present, code will give exception
			//To avoid it, a try catch prevents the exception.
			try
			{
			// Streams written before alarms were stored lack this entry, so an empty table is used
			// in its place.
			m_alarms		= si.GetValue(MONITOR_ALARMS, typeof(Hashtable)) as Hashtable;
			}
			catch(SerializationException)
			{
				m_alarms = new Hashtable();
			}
			initialize();
		}

		public MonitorState():base()
		{
			initialize();
		}

		public MonitorState(Guid taskId):base(taskId)
		{
			initialize();
		}

		public MonitorState(Guid taskId, string navGraph):base(taskId, navGraph)
		{
			initialize();
		}

		public MonitorState(Guid taskId, string navGraph, string currentView)
			:base(taskId, navGraph, currentView)
		{
			initialize();
		}

		public MonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
			: base(taskId, navigationGraph, currentView, navigateValue, statePersistence) 
		{
			initialize();

		}
		#endregion


        #region Public Interfaces

		

		public virtual bool ApplyMyFilter
		{
			get{ return m_applyMyFilter; }
			set
			{
				m_applyMyFilter = value;
			}
		}

		public StringDictionary Parameters
		{
			get 
			{
				return m_parameters;
			}
			set
			{
				m_parameters = value;
			}
		}

		/// <summary>
		/// Convenience property, so all monitors can access 
		/// all available configuration data
		/// 
		/// Lazy init
		/// It is set to NULL again every time a "config change" event is
		/// triggered so it will be reloaded later.
		/// </summary>
		public DSEnterprise EnterpriseData
		{
			get 
			{
				// Loaded on first use and reset to null by a configuration change, so the next
				// read fetches it again.
				if(m_enterpriseData==null) 
				{
					m_enterpriseData = new DSEnterprise();
					GetEnterpriseDataRequest req = new GetEnterpriseDataRequest();
					GetEnterpriseDataResponse resp = ConfigService.GetEnterpriseData(req) ;
					m_enterpriseData.Merge(resp.Data);
                    
				}
				return m_enterpriseData;
			}
		}

		public Guid ParentTaskID
		{
			get
			{
				return m_parentTaskID;
			}
			set
			{
				m_parentTaskID = value;
			}
		}
		
		public Hashtable Alarms
		{
			get{ return m_alarms; }
		}


		public WindowsFormView Monitor
		{
			get
			{
				return m_monitorBase;
			}
			set
			{
				m_monitorBase = value;
			}
		}

		public bool IsResilient 
		{
			get 
			{
				bool retVal = false;

				UserIdentity user = Authentication.Instance.CurrentIdentity as UserIdentity;
				if (user!=null && user.LicenseInfo!=null)
				{
					retVal = user.LicenseInfo.IsLicensedForResiliency ;
				}

				return retVal;
			}
		}

		public LicenseInformation LicenseInformation 
		{
			get 
			{
				LicenseInformation licenseInformation = null;

				UserIdentity user = Authentication.Instance.CurrentIdentity as UserIdentity;
				if (user!=null && user.LicenseInfo!=null)
				{
					licenseInformation = user.LicenseInfo ;
				}

				return licenseInformation;
			}
		}

		#endregion
		#region Helper Interfaces

		protected EnterpriseConfigService ConfigService
		{
			get 
			{
				if (m_configService == null)
					m_configService = ServiceFactory.Configuration.CreateEnterpriseConfigService() ;
				return m_configService;
			}
		}

        public bool IsWaitingOnBatchMonitorID{
            get{return m_isWaitingOnBatchMonitor;}
            set{m_isWaitingOnBatchMonitor = value;}
        }

        public int BatchMonitorID{
            get{return m_batchMonitorID;}
            set{m_batchMonitorID = value;}
        }
		#endregion

		private void initialize()
		{
		}

		#region Cleanup

		public override void Cleanup()
		{
			base.Cleanup();
		}

		#endregion

        //Highlight #700: Added as a implementation of batch monitor complete event, to take further action.
		private void processBatchMonitorCompleted(short batchID)
		{
            // Ignores completions of other batches and completions that arrive while no batch is
            // awaited.
            if((this.m_isWaitingOnBatchMonitor == true) && (this.m_batchMonitorID == batchID))
            {
                //Notify the environment that the device data states have been received
                FireStateChanged(ALL_DEVICE_STATES_RECEIVED);
            }
        }

		public void BatchMonitorCompleted(short batchID)
		{
			// The realtime event can come on a worker thread, so the handling is marshalled to the
			// shell's UI thread and does not wait for it.
			if(CCCObjectModel.MainShellContainer.InvokeRequired)
			{
				BatchMonitorCompletedHandler bmch = new BatchMonitorCompletedHandler(processBatchMonitorCompleted);
				IAsyncResult ar = CCCObjectModel.MainShellContainer.BeginInvoke(bmch,new object[]{batchID});
			}
			else
				processBatchMonitorCompleted(batchID);
		}
		protected virtual void OnConfigurationDataChanged(object sender, EventArgs ea)
		{
			m_enterpriseData=null;
		}

		#region HANDLE MonitorStateEvents

		/// <summary>
		/// this is an event the the state keeps note of.  Below we can also listen
        /// for other monitor states that we are listening for.
        /// 
        /// In this pattern the monitor state is listening for these events so that
        /// it will remain up to date internally with the data within, this is different
        /// that then controller listening for them...
        /// 
        /// The controller is telling the state to change some of its internal data
        /// for this it will use the callable interfaces.
        /// pull vs. push.
		/// </summary>
		public Guid[] SelectedDevices
		{
			get 
			{ 
				// Returns a copy, so callers cannot change the selection other than through
				// SetSelectedDevices.
				Guid[] devices = new Guid[m_selectedDevices.Count];
				m_selectedDevices.CopyTo(devices);
				return devices;
			}
		}

		
		public virtual void SetSelectedDevices(Guid[] selectedDevices, ArrayList addedDevices, ArrayList removedDevices)
		{
			//create your event objects and fire the event
			//for this call you should also provide arguement objects
			//to send to any event handler, so they know about
			//the event when it fires.
			m_selectedDevices = new ArrayList(selectedDevices);
			FireStateChanged(MonitorState.SELECTED_DEVICES, addedDevices, removedDevices);
		}

		public bool ContainsDevice(int PKey)
		{
			// get device Id
			return m_selectedDevices.Contains(PKey);
		}
		#endregion

		public virtual string MonitorTitle
		{
			get 
			{
				return m_strTitle;
			}
			set
			{
				m_strTitle = value;
			}
		}

		#region Serialization
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The keys written here have to match those read by the serialization constructor.
			info.AddValue(SELECTED_DEVICES, m_selectedDevices);
			info.AddValue(PARENT_TASK_ID, m_parentTaskID);
			info.AddValue(MONITOR_TITLE, m_strTitle);
			info.AddValue(MONITOR_ALARMS, m_alarms);
			info.AddValue(APPLYMYFILTER, m_applyMyFilter);
		}

		#endregion

		protected jaltaRen.Realtime.eMediaType getMediaTypeFromNodeType(jaltaRen.Realtime.eNODETYPE nodeType)
		{
			// Node types without a case, and voice types, give Voice.
			eMediaType mediaType = eMediaType.Voice;

			switch(nodeType)
			{
				case eNODETYPE.VoiceACD:
				case eNODETYPE.VoiceCallTypes:
				case eNODETYPE.VoiceExtensions:
				case eNODETYPE.VoiceLines:
				case eNODETYPE.VoiceMaster:
				case eNODETYPE.VoicePosition:
				case eNODETYPE.VoiceSplit:
					mediaType = eMediaType.Voice;
					break;
				case eNODETYPE.Email:
					mediaType = eMediaType.Email;
					break;
				case eNODETYPE.Chat:
					mediaType = eMediaType.Chat;
					break;
				case eNODETYPE.OS:
					mediaType = eMediaType.OfflineStats;
					break;
			}

			return mediaType;
		}


		protected bool isStateLoggedOut(int state)
		{
			// States 0 and 1 both count as logged out.
			return (state == 0 || state == 1);
		}
		
		
        //Highlight #262: This version will converts the event data into the arrays
        //and then call the StateChanged event.
        public void FireStateChanged(string key, ArrayList itemsAdded,ArrayList itemsRemoved)
        {
            //if the state has changed then we want to post to the client
            if (key == MonitorState.SELECTED_DEVICES)
            {
                // Only a selection change marks the state dirty, so it gets persisted.
                base.MakeStateDirty();
            }
            // Receivers can cast to MonitorStateChangedEventArgs to read the added and removed
            // lists.
            FireStateChanged(new MonitorStateChangedEventArgs(key,itemsAdded,itemsRemoved));
        }
        #region IACDEventsConsumer Members

        public System.Guid Id
        {
            get{return this.TaskId;}
        }

        #endregion
	}

    public class MonitorStateChangedEventArgs:Microsoft.ApplicationBlocks.UIProcess.StateChangedEventArgs
    {
        private System.Collections.ArrayList m_devicesAdded;
        private System.Collections.ArrayList m_devicesRemoved;

        public MonitorStateChangedEventArgs(string key, System.Collections.ArrayList devicesAdded, System.Collections.ArrayList devicesRemoved):base(key)
        {
            m_devicesAdded = devicesAdded;
            m_devicesRemoved = devicesRemoved;
        }

        public System.Collections.ArrayList DevicesAdded{get{return this.m_devicesAdded;}}
        public System.Collections.ArrayList DevicesRemoved{get{return this.m_devicesRemoved;}}
    }


}
