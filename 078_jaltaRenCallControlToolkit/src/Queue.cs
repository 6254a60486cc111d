using System;

namespace jaltaRen.CallControl.Toolkit
{
	/// <summary>
	/// Queue device. Only the Realtime monitor type is supported, and it covers the NOW, TOTALS and
	/// visual-queue feeds together.
	/// </summary>
	public class Queue : Device
	{
		#region Properties - public

		/// <summary>
		/// Gets the type of device represented by this instance.
		/// </summary>
		public override DeviceType DeviceType
		{
			get
			{
				return DeviceType.Queue;
			}
		}

		/// <summary>Gets a boolean to indicate whether the queue has been set for monitoring.</summary>
		public override bool IsMonitored
		{
			get
			{
				return (this.IsMonitorSet(MonitorTypes.Realtime));
			}
		}

		/// <summary>
		/// Gets the device name of this instance.
		/// </summary>
		/// <returns>
		/// A string representing the device's name.
		/// </returns>
		public override string Name
		{
			get
			{
				if (_name == null)
				{
					// Name, Dialable and Pkey each run their own lookup, and each keeps retrying
					// until a matching row exists.
					System.Data.DataRow[] rs = DeviceManager.Instance.YourSite.tblConfig_Queue.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
					if (rs.Length > 0) _name = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow)rs[0]).Name;
				}
				return _name == null ? string.Empty : _name;
			}
		}

		public override string Dialable
		{
			get
			{
				if (_dialable == null)
				{
					System.Data.DataRow[] rs = DeviceManager.Instance.YourSite.tblConfig_Queue.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
					if (rs.Length > 0) _dialable = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow)rs[0]).Dialable;
				}
				return _dialable == null ? string.Empty : _dialable;
			}
		}

		public override bool CanSetMonitor(MonitorTypes monitorTypes)
		{
			// True only when the requested flags add nothing beyond Realtime, so None also passes.
			return ((monitorTypes | MonitorTypes.Realtime) == MonitorTypes.Realtime);
		}

		#endregion

		#region Properties - internal

		internal override Guid Pkey
		{
			get
			{
				if (_pkey == Guid.Empty)
				{
					System.Data.DataRow[] rs = DeviceManager.Instance.YourSite.tblConfig_Queue.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
					if (rs.Length > 0) _pkey = ((jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow)rs[0]).Pkey;
				}
				return _pkey;
			}
		}

		#endregion

		#region Events - public

		/// <summary>
		/// Event raised when a NOW message is emitted for this queue.
		/// </summary>
		public event EventHandler<QueueNowEventArgs> QueueNow;

		/// <summary>
		/// Event raised when a TOTALS messages is received for this queue.
		/// </summary>
		public event EventHandler<QueueTotalsEventArgs> QueueTotals;

		/// <summary>
		/// Event notification when a SNAPSHOT messages is received for this queue.
		/// </summary>
		public event EventHandler<VisualQueueSnapshotEventArgs> VisualQueueSnapshot;

		/// <summary>
		/// Event notification when a delta data message is received for this queue.
		/// </summary>
		public event EventHandler<VisualQueueDeltaEventArgs> VisualQueueDelta;

		#endregion

		#region Fields

		/// <summary>
		/// The last known state of this queue.
		/// </summary>
		private DeviceState lastKnownState = DeviceState.QUEUE_BASE;

		private Guid _pkey = Guid.Empty;
		private string _name,
			_dialable;

		#endregion

		#region Constructor

		internal Queue(Node node, string deviceID)
			: base(node, deviceID, DeviceType.Queue)
		{ }

		#endregion

		#region Methods - internal (call backs for managers)

		/// <summary>
		/// Handlers see every NOW message, but a state change is raised only when the state differs
		/// from the last one seen. Any state other than ACD or DND is reported as QUEUE_BASE.
		/// </summary>
		internal void OnQueueNow(QueueNowEventArgs args)
		{
			// Raise the QueueNow event
			EventHandler<QueueNowEventArgs> handler = this.QueueNow;
			if (handler != null) handler(this, args);

			if (args.State != this.lastKnownState)
			{
				// Raise the QueueDeviceStateChanged event
				switch (args.State)
				{
					case Toolkit.DeviceState.QUEUE_ACD:
						this.OnDeviceStateChanged(new DeviceStateChangedEventArgs(this, DeviceState.QUEUE_ACD, this.Node.MediaTime));
						break;
					case Toolkit.DeviceState.QUEUE_DND:
						this.OnDeviceStateChanged(new DeviceStateChangedEventArgs(this, DeviceState.QUEUE_DND, this.Node.MediaTime));
						break;
					default:
						this.OnDeviceStateChanged(new DeviceStateChangedEventArgs(this, DeviceState.QUEUE_BASE, this.Node.MediaTime));
						break;
				}

				// Update the last know state
				this.lastKnownState = args.State;
			}
		}

		internal void OnQueueTotals(QueueTotalsEventArgs args)
		{
			EventHandler<QueueTotalsEventArgs> handler = this.QueueTotals;
			if (handler != null) handler(this, args);
		}

		internal void OnVisualQueueSnapshot(VisualQueueSnapshotEventArgs args)
		{
			EventHandler<VisualQueueSnapshotEventArgs> handler = this.VisualQueueSnapshot;
			if (handler != null) handler(this, args);
		}

		internal void OnVisualQueueDelta(VisualQueueDeltaEventArgs args)
		{
			EventHandler<VisualQueueDeltaEventArgs> handler = this.VisualQueueDelta;
			if (handler != null) handler(this, args);
		}

		#endregion
		
		#region Methods - public

		/// <summary>Sets the attached CTI Server to monitor activity for this queue.</summary>
		/// <returns>A boolean indicating if the individual monitors were requested.</returns>
		public override bool SetMonitor()
		{
			// All includes Realtime, which is the only type that has any effect here.
			return this.SetMonitor(MonitorTypes.All);
		}

		public override bool SetMonitor(MonitorTypes monitorTypes)
		{
			// The guard prevents duplicate server monitors. Requests without the Realtime flag do
			// nothing and report only the current state.
			if (((monitorTypes & MonitorTypes.Realtime) == MonitorTypes.Realtime) && !this.IsMonitorSet(MonitorTypes.Realtime))
			{
				DeviceManager.Instance.ClientWrapper.Monitor.AddQueueNowMonitor(this.Pkey);
				DeviceManager.Instance.ClientWrapper.Monitor.AddQueueTotalsMonitor(this.Pkey);
				DeviceManager.Instance.ClientWrapper.Monitor.AddVisualQueueMonitor(this.Pkey);

				// Set the monitor types
				this.SetMonitorTypes(MonitorTypes.Realtime);

				this.OnDeviceControlStatus(new DeviceControlStatusEventArgs(CommandType.SetMonitor));
			}

			// Asking for All returns false unless IsMonitorSet treats All as satisfied by Realtime
			// alone.
			return this.IsMonitorSet(monitorTypes);
		}

		/// <summary>Unsets the CTI Server activity monitor for this queue.</summary>
		/// <returns>A boolean indicating if the monitor was successfully removed.</returns>
		public override bool RemoveMonitor()
		{
			return this.RemoveMonitor(MonitorTypes.All);
		}

		public override bool RemoveMonitor(MonitorTypes monitorTypes)
		{
			if (((monitorTypes & MonitorTypes.Realtime) == MonitorTypes.Realtime) && this.IsMonitorSet(MonitorTypes.Realtime))
			{
				DeviceManager.Instance.ClientWrapper.Monitor.RemoveQueueNowMonitor(this.Pkey);
				DeviceManager.Instance.ClientWrapper.Monitor.RemoveQueueTotalsMonitor(this.Pkey);
				DeviceManager.Instance.ClientWrapper.Monitor.RemoveVisualQueueMonitor(this.Pkey);

				// Clear the agent monitor types
				this.ClearMonitorTypes(MonitorTypes.Realtime);

				this.OnDeviceControlStatus(new DeviceControlStatusEventArgs(CommandType.RemoveMonitor));
				this.OnDeviceStateChanged(new DeviceStateChangedEventArgs(DeviceState.UNMONITORED));

				// Reset last known state
				lastKnownState = DeviceState.QUEUE_BASE;
			}

			return (!this.IsMonitorSet(monitorTypes));
		}

		#endregion

		#region Methods - call control

		/// <summary>
		/// The call-control methods wrap any failure in CallControlException. EndAction runs only
		/// on success, so a throw skips it.
		/// </summary>
		public bool SetDND()
		{
			try
			{
				this.BeginAction();
				DeviceManager.Instance.ClientWrapper.DeviceCtrl.QueueSetDND(this.Pkey);
				return this.EndAction(CommandType.SetDND);
			}
			catch (System.Exception ex)
			{
				throw new CallControlException(ex);
			}
		}

		public bool RemoveDND()
		{
			try
			{
				this.BeginAction();
				DeviceManager.Instance.ClientWrapper.DeviceCtrl.QueueRemDND(this.Pkey);
				return this.EndAction(CommandType.RemoveDND);
			}
			catch (System.Exception ex)
			{
				throw new CallControlException(ex);
			}
		}

		public bool RedirectCall(string callID, string toDN)
		{
			try
			{
				this.BeginAction();
				DeviceManager.Instance.ClientWrapper.DeviceCtrl.RedirectCall(callID, this.Pkey, toDN);
				return this.EndAction(CommandType.RedirectCall);
			}
			catch (Exception ex)
			{
				throw new CallControlException(ex);
			}
		}

		public bool RemoveCall(string callID)
		{
			try
			{
				BeginAction();
				DeviceManager.Instance.ClientWrapper.DeviceCtrl.RemoveCall(callID, this.Pkey);
				return EndAction(CommandType.RemoveCall);
			}
			catch (Exception ex)
			{
				throw new CallControlException(ex);
			}
		}

		#endregion
	}
}
