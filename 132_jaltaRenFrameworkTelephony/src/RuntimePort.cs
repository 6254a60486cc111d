using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
	/// <summary>
	/// This is the meat of the Port class. 
	/// This class implements the base methods required to create a telephony port.
	/// </summary>
	[Obsolete("Contains all the runtime code used in the first pass of the Drag & Drop IQ re-write. No longer in use.")]
	internal abstract class RuntimePort: Port
	{
		#region Public Methods and Properties
		private MessageBuffer<TelephonyEvent> m_msgBuffer;

		private object m_syncLockControllers = new object();

		/// <summary>
		/// Gets and sets the object used to synchronize access to the controllers.
		/// </summary>
		public object SyncLockControllers
		{
			get { return m_syncLockControllers; }
			set { m_syncLockControllers = value; }
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public RuntimePort()
			: this(new DeviceID())
		{
		}

		/// <summary>
		/// Construct a port with line identifications
		/// </summary>
		/// <param name="deviceID">Identifies the device this port represents.</param>
		public RuntimePort(IDeviceID deviceID)
			: base(deviceID)
		{
			m_controllerList = new Dictionary<string, IController>();
		}

		/// <summary>
		/// Starts a telephony port by spinning up its message buffer.
		/// </summary>
		public override void Start()
		{
			try
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), eLogLevel.Event, eLogType.PORT, DeviceID, String.Format("Attemping to connect port [{0}] ...", DeviceID.DN)));
				//controllers are starting up.. spin up the messageBuffer properly also
				m_msgBuffer = new MessageBuffer<TelephonyEvent>(10, 500, true, 5000);

				m_msgBuffer.ProcessMessageEvent += new EventHandler<MessageBufferEventArgs<TelephonyEvent>>(MessageBuffer_ProcessMessageEvent);

				m_msgBuffer.Start();
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), eLogLevel.Event, eLogType.PORT, DeviceID, String.Format("Done connecting port [{0}].", DeviceID.DN)));
			}
			catch (Exception e)
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, e.Message, e.StackTrace));
			}
		}

		/// <summary>
		/// Stops a telephony port by stopping its message buffer.
		/// </summary>
		public override void Stop()
		{

			try
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), eLogLevel.Event, eLogType.PORT, DeviceID, String.Format("Attemping to diconnect port [{0}] ...", DeviceID.DN)));

				// Stop before Start throws on the null buffer; the exception is caught and logged.
				m_msgBuffer.Stop();
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), eLogLevel.Event, eLogType.PORT, DeviceID, String.Format("Done disconnecting port [{0}] ...", DeviceID.DN)));
			}
			catch (Exception e)
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, e.Message, e.StackTrace));
			}
		}
		#region Controller Methods

		#region Passed Controller Methods

		/// <summary>
		/// Add the controllers in controllerList parameter. 
		/// This method will not parse an ini file for additional controllers.
		/// </summary>
		/// <param name="controllerList"></param>
		public void AddInitControllerList(List<IController> controllerList, List<IDriver> driverList, Dictionary<string, List<string>> controllerConfiguration)
		{
			// Assumes the concrete subclass implements IControlHandler; otherwise the cast throws
			// before any controller is added.
			IControlHandler host = (IControlHandler)this;

			if (controllerList != null)
			{
				foreach (IController controller in controllerList)
				{
					try
					{
						// Skips controllers already present, so this method can be called again
						// with an overlapping list.
						if (!host.ControllerList.ContainsValue(controller))
						{
							host.AddController(controller);
							if (!host.ControllerList.ContainsValue(controller))
							{
								continue;
							}
							// this is a private caller, used only during initailization..
							// so this initialize must occur locally.
							controller.Initialize(driverList, controllerConfiguration);

							// Connect runs on a pool thread with TimeSpan.MaxValue, so a slow
							// switch connection does not block the other controllers in the loop.
							ThreadPoolSingleton.GetInstance.QueueWorkItem(
								String.Format("[{0}] - {1} Connection Thread", DeviceID, controller.ControllerID),
								new WaitCallback(StartController), TimeSpan.MaxValue, controller);
						}
					}
					catch (Exception e)
					{
						FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, e.Message, e.StackTrace));
					}
				}
			}
		}

		/// <summary>
		/// Adds the controller to the collection of controllers. 
		/// It does not start a new controller.  
		/// The port has to be restarted for this to take effect.
		/// </summary>
		/// <param name="controller">Controller to add to this driver.</param>
		public virtual void AddController(IController controller)
		{
			try
			{
				lock (m_syncLockControllers)
				{
					// Keyed by ControllerID. A second controller with the same ID is logged and
					// left unsubscribed, so its events never reach this port.
					if (!m_controllerList.ContainsKey(controller.ControllerID))
					{
						controller.SubscribeControllerEvent(new EventHandler<TelephonyEventArgs>(Controller_ControllerEvent));
						controller.SubscribeLogEvent(new EventHandler<TelephonyLogEventArgs>(Controller_LogEvent));
						controller.SubscribeDriverLogEventHandler(new EventHandler<TelephonyLogEventArgs>(Controller_LogEvent));
						controller.SubscribeDriverDeviceLogEventHandler(new EventHandler<TelephonyLogEventArgs>(Controller_LogEvent));

						m_controllerList.Add(controller.ControllerID, controller);
						FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), eLogLevel.Event, eLogType.PORT, this.DeviceID, String.Format("Successfully added [{0}]", controller)));
					}
					else
					{
						FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), eLogLevel.Event, eLogType.PORT, DeviceID, String.Format("FAILED to add [{0}]. This controller already exists.", controller)));
					}
				}
			}
			catch (Exception e)
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, e.Message, e.StackTrace));
			}
		}

		/// <summary>
		/// Adds the controllers to the collection of controllers. 
		/// It does not start a new controller.  
		/// The port has to be restarted for this to take effect.
		/// </summary>
		/// <param name="controllerList">List of controllers to add to this driver.</param>
		public void AddController(List<IController> controllerList)
		{
			if (controllerList != null)
			{
				foreach (IController controller in controllerList)
				{
					AddController(controller);
				}
			}
		}

		/// <summary>
		/// Removes the controller from the driver and disconnects the controller.
		/// </summary>
		/// <param name="controller">Controller to remove from the driver.</param>
		public virtual void RemoveController(IController controller)
		{
			try
			{
				lock (m_syncLockControllers)
				{
					// Disconnects before unsubscribing, so events raised during the disconnect are
					// still relayed.
					controller.Disconnect(DeviceID);
					// Each unsubscribe uses a fresh delegate; it finds the earlier subscription
					// only if EventHelper compares handlers by target and method, as delegate
					// equality does.
					controller.UnsubscribeControllerEvent(new EventHandler<TelephonyEventArgs>(Controller_ControllerEvent));
					controller.UnsubscribeLogEvent(new EventHandler<TelephonyLogEventArgs>(Controller_LogEvent));
					controller.UnsubscribeDriverLogEventHandler(new EventHandler<TelephonyLogEventArgs>(Controller_LogEvent));
					controller.UnsubscribeDriverDeviceLogEventHandler(new EventHandler<TelephonyLogEventArgs>(Controller_LogEvent));
					m_controllerList.Remove(controller.ControllerID);
				}
			}
			catch (InvalidOperationException e)
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, String.Format("Controller [{0}] could not be removed. [{1}]", controller, e.Message), e.StackTrace));
			}
		}

		/// <summary>
		/// Removes all of the controllers from the driver and disconnects them
		/// </summary>
		public void RemoveAllControllers()
		{
			//copy the list so we aren't modifying it as we enumerate it
			Dictionary<String, IController> tempDictionary = new Dictionary<String, IController>();
			// The lock is held across every removal. RemoveController takes the same lock again,
			// which a Monitor allows on one thread.
			lock (m_syncLockControllers)
			{
				//loop and add the keys
				foreach (String key in m_controllerList.Keys)
				{
					tempDictionary.Add(key, m_controllerList[key]);
				}

				//iterate over values in duplicate dictionary and remove from original
				foreach (IController controller in tempDictionary.Values)
				{
					RemoveController(controller);
				}
			}
		}

		public bool ControllerExists(string controllerID)
		{
			controllerID = string.Empty;
			throw new Exception("The method or operation is not implemented.  " + controllerID);
		}

		public bool ControllerExists(List<string> controllerIDList)
		{
			throw new Exception("The method or operation is not implemented.  " + controllerIDList.ToString());
		}

		private Dictionary<String, IController> m_controllerList;
		/// <summary>
		/// Gets and sets the collection of controllers for this driver.
		/// </summary>
		public Dictionary<String, IController> ControllerList
		{
			get { return m_controllerList; }
			protected set { m_controllerList = value; }
		}

		#endregion

		#region Private Controller Helper Methods

		/// <summary>
		/// Find the controller within the drivers controller collection.
		/// </summary>
		/// <param name="command">Telephony command to process.</param>
		/// <returns>Controller assigned from collection based on the command parameter.</returns>
		private IController TargetController(TelephonyEvent command)
		{
			IController targetController = null;

			try
			{
				if (command != null)
				{
					targetController = TargetController(command.ControllerID);
				}
			}
			catch (Exception e)
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, e.Message, e.StackTrace));
			}

			return targetController;
		}

		/// <summary>
		/// Finds the controller within the controllerList based on the name property of the controller.
		/// </summary>
		/// <param name="controllerID">Name of the controller to find</param>
		/// <returns>Controller found in the controllerList or null if not found.</returns>
		private IController TargetController(string controllerID)
		{
			IController targetController = null;

			lock (m_syncLockControllers)
			{
				if (m_controllerList != null && m_controllerList.ContainsKey(controllerID))
				{
					targetController = m_controllerList[controllerID];
				}
			}

			return targetController;
		}
		#endregion

		#region Controller Methods

		/// <summary>
		/// Starts a controller that connects it to the src
		/// Used only for public controllers..
		/// </summary>
		/// <param name="parameter"></param>
		private void StartController(object parameter)
		{
			if (parameter is IController)
			{
				IController controller = (IController)parameter;
				IDeviceID deviceID = DeviceID;

				// private controller, so the portid is known
				controller.Connect(deviceID);
			}
		}
		#endregion

		#endregion
		#endregion

		#region Message Buffer Event Handler
		/// <summary>
		/// Message buffer Process message 
		/// This method handles the messages receiveed in the buffer
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void MessageBuffer_ProcessMessageEvent(object sender, MessageBufferEventArgs<TelephonyEvent> e)
		{
			try
			{
				// A null message means the buffer timed out with no message, so a TelephonyPulse
				// is sent to subscribers as a heartbeat.
				if (e.Msg == null)
				{
					// there are 2 times this can be called from here...
					// 1. If the buffer timed out.. (no msg in a certain amount of time)
					// 2. A msg called arrived in the qbuffer
					//  make a empty msg if this is a timeout
					e.Msg = new TelephonyPulse();
				}

				// Only async requests go to a controller, chosen by the request's ControllerID;
				// every other message, pulses included, is raised as a controller event.
				if (e.Msg is TelephonyRequestAsync) //Asynchronous request
				{
					IController tempController = TargetController(e.Msg);

					if (tempController != null)
					{
						//notify that we are sending a request
						FireControllerAsyncRequestEvent(new ControllerRequestEventArgs((TelephonyRequest)e.Msg));
						tempController.ExecuteCommandAsync((TelephonyRequestAsync)e.Msg);
					}
					else
					{
						FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), eLogLevel.Warning, eLogType.PORT, DeviceID, String.Format("A target controller could not be found for requst [{0}]", e.Msg.ToString())));
					}
				}
				else
				{
					FireControllerEvent(new TelephonyEventArgs(e.Msg));
				}
			}
			catch (Exception ea)
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, ea.Message, ea.StackTrace));
			}
		}
		#endregion

		#region Controller Event Handlers
		private void Controller_ControllerEvent(object sender, TelephonyEventArgs e)
		{
			try
			{
				// pass the event to the message buffer so it can be queued
				m_msgBuffer.Enqueue(e.TelephonyEvent);
			}
			catch (Exception ee)
			{
				FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, ee.Message, ee.StackTrace));
			}
		}

		private void Controller_LogEvent(object sender, TelephonyLogEventArgs e)
		{
			FireLogEvent(e);
		}
		#endregion
	}
}
