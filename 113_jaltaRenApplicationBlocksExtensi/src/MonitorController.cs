using System; 
using System.Resources;
using System.Collections; 
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Data;

//Realtime imports
using jaltaRen.Realtime;

//UIP imports
using Microsoft.ApplicationBlocks.UIProcess; 
using jaltaRen.ApplicationBlockExtensions.UIProcess;

//Security imports
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using Authentication = jaltaRen.EnterpriseServices.Client.Authentication;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime 
{ 
	/// <summary>  This class implements UIProcess controller 
	/// Events that it publishes to / subscribes           
	/// WorkItemEvents                                     
	/// ================                                   
	///  Publish:  none                                    
	///  Subscribe:  none                                  
	/// UIEvents                                           
	/// ================                                  
	///  Publish:  none                                    
	///  Subscribe:  none 
    /// </summary> 
	public class MonitorController : ControllerBase, IMonitorController
    {

		#region Members

		/// <summary>   
		/// This is an example of a strongly typed property,
		/// you may not need it use it, but it is 
		/// left here as an example of how to access 
		/// the custom state class
		/// </summary>	
		public MonitorState MonitorState
		{
			get	{ return State as MonitorState; }
		}


		#endregion

			

		#region Constructor
		public MonitorController(Navigator navigator) : base(navigator)
		{
		}

		#endregion



		#region Public Interfaces

		/// <summary>
		/// Called from the base Controller class to enter the task
		/// at this point the task arguments should have been set, 
		/// so you can get them out using the arguement holder object
		/// </summary>
		/// <param name="taskArguments">TaskArgumentsHolder</param>
		public override void EnterTask(TaskArgumentsHolder taskArguments)
		{
			//make sure you check for NULLS

			if(taskArguments!=null)
			{

				// Parameters and the parent task are only taken from a task opened by another
				// task; an empty originating ID leaves them as they were.
				if(taskArguments.OriginatingTaskID.Equals(Guid.Empty) == false)
				{
					this.MonitorState.Parameters	= taskArguments.TaskArguments as StringDictionary;
					this.MonitorState.ParentTaskID	= taskArguments.OriginatingTaskID;
				}

			}
			//call the base implementation to get the actual work done
			base.EnterTask(taskArguments);
		}

		public void CreateMonitor()
		{
			IRealtimeClient	rtclient = jaltaRen.Realtime.RealtimeFactory.GetRealtimeClient();

			AddListeners(rtclient);

			//Begin the batchmonitor
			this.MonitorState.IsWaitingOnBatchMonitorID = true; 
			rtclient.BeginBatchMonitor();
			foreach (Guid deviceKey in this.MonitorState.SelectedDevices) 
			{
				AddMonitor(deviceKey);
			}
			//End the batchmonitor
			this.MonitorState.BatchMonitorID = rtclient.EndBatchMonitor();
		}

		
		public void DestroyMonitor()
		{
			IRealtimeClient	rtclient = jaltaRen.Realtime.RealtimeFactory.GetRealtimeClient();
			RemoveListeners(rtclient);
			//If the application is closing, let the realtime unmonitor all devices, to avoid error that RT service is unavailable.
			if (CCCObjectModel.IsApplicationClosing == false)
			{
				//Remove all monitored devices.
				if(this.MonitorState.SelectedDevices != null)
				{
					foreach(Guid deviceKey in this.MonitorState.SelectedDevices)
					{
						RemoveMonitor(deviceKey);
					}
				}
			}
		
		}

		protected virtual void AddListeners(IRealtimeClient rtclient)
		{
			rtclient.BatchMonitorCompleted += new BatchMonitorCompletedHandler(this.MonitorState.BatchMonitorCompleted);
		}

		protected virtual void RemoveListeners(IRealtimeClient rtclient)
		{
			rtclient.BatchMonitorCompleted -= new BatchMonitorCompletedHandler(this.MonitorState.BatchMonitorCompleted);
		}

		#region Navigate

		public void ShowMonitor()
		{
			//set the navigate value that you want, this is defined 
			//on the navigation graph to tell the navigator which 
			//direction you want to go, 
			State.NavigateValue	= "monitor";
			//this call sets the value back to null when done...
			Navigate();
		}

		public void ShowDeviceSelection()
		{
			//set the navigate value that you want, this is defined 
			//on the navigation graph to tell the navigator which 
			//direction you want to go, 
			State.NavigateValue	= "deviceselect";
			//this call sets the value back to null when done...
			Navigate();
		}

		/// <summary>
		/// Synchronized locks on this controller, so device list changes and removals run one at a
		/// time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void DeviceListChanged(Guid[] devices, UpdateProgressHandler handler, 
			ref ArrayList addedDevices, ref ArrayList removedDevices)
		{
			ArrayList deviceList = new ArrayList(devices);

			// With nothing selected yet, every device is simply added and no batch is opened.
			if(this.MonitorState.SelectedDevices != null && this.MonitorState.SelectedDevices.Length > 0)
			{
				ArrayList selectedDeviceList = new ArrayList(this.MonitorState.SelectedDevices);
				ArrayList addedDeviceList = new ArrayList();
				ArrayList removedDeviceList = new ArrayList();

				foreach(Guid device in deviceList)
				{
					if(selectedDeviceList.Contains(device) == false)
						addedDeviceList.Add(device);
				}

				foreach(Guid device in selectedDeviceList)
				{
					if(deviceList.Contains(device) == false)
						removedDeviceList.Add(device);
				}

				int n = 0;

				IRealtimeClient rtclient = jaltaRen.Realtime.RealtimeFactory.GetRealtimeClient();
				// A batch is opened only when something changes, so an unchanged list never waits
				// on a completion.
				if(addedDeviceList.Count+removedDeviceList.Count > 0)
				{
					//Begin the batchmonitor
					this.MonitorState.IsWaitingOnBatchMonitorID = true; 
					rtclient.BeginBatchMonitor();
				}
				for(n=0;n<removedDeviceList.Count;n++)
				{
					Guid pKey = (Guid)removedDeviceList[n];
					RemoveMonitor(pKey);
					if(handler != null)
					{
						// Progress counts removals first, then additions, over the total; with 2
						// removed and 3 added, the first removal reports 20 and the last addition
						// 100.
						handler(Convert.ToInt32(((Convert.ToDecimal(n+1))/(removedDeviceList.Count+addedDeviceList.Count))*100));
					}
				}
				for(n=0;n<addedDeviceList.Count;n++)
				{
					Guid pKey = (Guid)addedDeviceList[n];
					AddMonitor(pKey);
					if(handler != null)
					{
						handler(Convert.ToInt32(((Convert.ToDecimal(removedDeviceList.Count+n+1))/(removedDeviceList.Count+addedDeviceList.Count))*100));
					}
				}

				if(addedDeviceList.Count+removedDeviceList.Count > 0)
				{
					//End the batchmonitor
					this.MonitorState.BatchMonitorID = rtclient.EndBatchMonitor();
				}

				addedDevices = addedDeviceList;
				removedDevices = removedDeviceList;
			}
			else
			{
				int n;
				for(n=0;n<deviceList.Count;n++)
				{
					Guid pKey = (Guid)deviceList[n];
					AddMonitor(pKey);
					if(handler != null)
					{
						// Divides by the list length, but this runs only inside the loop, so an
						// empty list never divides by zero.
						handler(Convert.ToInt32(((Convert.ToDecimal(n+1))/deviceList.Count)*100));
					}
				}

				addedDevices = deviceList;
				removedDevices = new ArrayList();

			}
		}

		#endregion
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Guid[] RemoveDevices(ArrayList devicesToRemove)
		{
			ArrayList selectedDeviceList = new ArrayList(this.MonitorState.SelectedDevices);
			// Each key must be a Guid; anything else throws at the cast after it was taken out of
			// the list.
			foreach(object key in devicesToRemove)
			{
				selectedDeviceList.Remove(key);
				Guid pKey = (Guid)key;
				RemoveMonitor(pKey);
			}
			// Returns the remaining selection; the state itself is left unchanged until the caller
			// applies it.
			return selectedDeviceList.ToArray(typeof(Guid)) as Guid[]; 
		}

		public bool CheckDeviceAccess(Guid device)
		{
			Guid[] devices = new Guid[1];
			devices[0] = device;
			return this.CheckDeviceAccess(devices);
		}

		public bool CheckDeviceAccess(Guid device, eDeviceType deviceType)
		{
			Guid[] devices = new Guid[1];
			devices[0] = device;
			return this.CheckDeviceAccess(devices, deviceType);
		}

		public bool CheckDeviceAccess(Guid[] devices)
		{
			// The state's int DeviceType is cast to the enum, so it has to hold a defined
			// eDeviceType value.
			return CheckDeviceAccess(devices, (eDeviceType)this.MonitorState.DeviceType);
		}

		public bool CheckDeviceAccess(Guid[] devices, eDeviceType deviceType)
		{
			string[] devicesUrn = new string[devices.Length];

			for(int i=0; i < devices.Length; i++)
			{
				devicesUrn[i] = "uuid://DEVICE/" + ((int)deviceType).ToString() + "/" + devices[i].ToString() ;
			}

			ExtendedPrincipal principal = Authentication.Instance.CurrentPrincipal;
			// The operation is set on the shared current principal, so it replaces whatever an
			// earlier check left there.
			principal.AuthorizationParameters["operation"] = devicesUrn;
			return principal.CheckAccess();
		}


		public bool CheckDeviceControlAccess(Guid device)
		{
			Guid[] devices = new Guid[1];
			devices[0] = device;
			return this.CheckDeviceControlAccess(devices);
		}
		public bool CheckDeviceControlAccess(Guid[] devices)
		{
			string[] devicesUrn = new string[devices.Length];

			for(int i=0; i < devices.Length; i++)
			{
				// The int is formatted directly, which gives the same number text as the cast used
				// in the other overloads.
				devicesUrn[i] = "uuid://DEVICE/" + this.MonitorState.DeviceType.ToString() + "/" + devices[i].ToString() ;
			}

			ExtendedPrincipal principal = Authentication.Instance.CurrentPrincipal;
			principal.AuthorizationParameters["operation"] = devicesUrn;
			// All four rule flags are set, so every rule is checked, not only the default ones.
			RuleParameters repsonseRules = new RuleParameters(true, true, true, true); //Intention is to check all rules

			return principal.CheckAccess(repsonseRules);
		}


		public bool CheckDeviceControlAccess(Guid device, eDeviceType deviceType)
		{
			Guid[] devices = new Guid[1];
			devices[0] = device;
			return this.CheckDeviceControlAccess(devices, deviceType);
		}

		public bool CheckDeviceControlAccess(Guid[] devices, eDeviceType deviceType)
		{
			string[] devicesUrn = new string[devices.Length];

			for(int i=0; i < devices.Length; i++)
			{
				devicesUrn[i] = "uuid://DEVICE/" + ((int)deviceType).ToString() + "/" + devices[i].ToString() ;
			}

			ExtendedPrincipal principal = Authentication.Instance.CurrentPrincipal;
			principal.AuthorizationParameters["operation"] = devicesUrn;
			RuleParameters repsonseRules = new RuleParameters(true, true, true, true); //Intention is to check all rules 

			return principal.CheckAccess(repsonseRules); 
		}

		public bool CheckDeviceControlLoggedInUser()
		{

			ExtendedPrincipal principal = Authentication.Instance.CurrentPrincipal;
			principal.AuthorizationParameters["operation"]="uuid://OPERATION/devicecontrolcurrentuser";

			return principal.CheckAccess();
		}


		#region IMonitorController Members - Helpers for dealing with MonitorState members of this class
		/// <summary>
		/// Change return type to object[] because there is no type-safe generic for PrimaryKey.
		/// Assumes that key ordering in DataColumn array defines the key
		/// 
		/// + Added support for returning the primary key for rows in the Deleted state, by using the data's original values.
		/// </summary>
		public object[] getKeyForRow(DataRow row) {

			object[] pKey = new object[row.Table.PrimaryKey.Length];

			// A deleted row has only original values, so the key is read from that version; a
			// detached row yields an array of nulls.
			if(row.RowState == DataRowState.Deleted && row.HasVersion(DataRowVersion.Original)) {
				for (int i = 0; i < row.Table.PrimaryKey.Length; i++) 
				{
					pKey[i] = row[row.Table.PrimaryKey[i],DataRowVersion.Original];
				}
			} else if (row.RowState != DataRowState.Detached) {
				for (int i = 0; i < row.Table.PrimaryKey.Length; i++) 
				{
					pKey[i] = row[row.Table.PrimaryKey[i]];
				}
			}
			return pKey;
		}

		public void AddMonitor(Guid pKey)
		{
			IMonitorHelper devices = this.MonitorState.MonitorHelper;
			devices.AddMonitor(pKey);
		}

		public void RemoveMonitor(Guid pKey)
		{
			IMonitorHelper devices = this.MonitorState.MonitorHelper;
			devices.RemoveMonitor(pKey);
		}

		public int GetInnerMonitorCount(Guid pKey)
		{
			// The helper must implement IInnerMonitorHelper; otherwise the cast gives null and the
			// next call throws.
			IInnerMonitorHelper innerDevices = this.MonitorState.MonitorHelper as IInnerMonitorHelper;
			return innerDevices.GetInnerMonitorCount(pKey);
		}

		public void AddInnerMonitors(Guid pKey, AddRemoveInnerMonitorUpdate updateMethod)
		{
			IInnerMonitorHelper innerDevices = this.MonitorState.MonitorHelper as IInnerMonitorHelper;
			innerDevices.AddInnerMonitors(pKey, updateMethod);
		}

		public void RemoveInnerMonitors(Guid pKey, AddRemoveInnerMonitorUpdate updateMethod)
		{
			IInnerMonitorHelper innerDevices = this.MonitorState.MonitorHelper as IInnerMonitorHelper;
			innerDevices.RemoveInnerMonitors(pKey, updateMethod);
		}
		#endregion

		public static IRealtimeClient GetRealtimeClientInstance(Guid taskId)
		{
			IRealtimeClient retVal = null;

			return retVal;
		}

		/// <summary>
		/// Returns the top-level parent of the last view found, or null when the task has no views
		/// or none of them is a Control.
		/// </summary>
		public static Control GetParentWindow(Guid taskId)
		{
			Control searchIterator = null;
			Hashtable views = WindowsFormViewManager.GetCurrentViews(taskId);
			if(views != null && views.Count > 0)
			{
				IEnumerator viewIterator = views.Values.GetEnumerator();
				while (viewIterator.MoveNext())
				{
					IView view = viewIterator.Current as IView;
					if(view != null)
					{
						searchIterator = view as Control;
						if(searchIterator!= null)
						{
							// Climbs to the outermost container, such as the form that holds the
							// view.
							while (searchIterator.Parent != null)
							{
								searchIterator = searchIterator.Parent;
							}
						}
					}
				}
			}

			return searchIterator;
		}
		#endregion
	} 

	public interface IIMStateProvider
	{
		int GetIMStateForExtension( string extension);
		int GetIMStateForEmployeeID( Guid employeeID);
	
		event EventHandler<IMStateProvider.IMStateChangedEventArgs> IMStateChanged;
	}


} 
