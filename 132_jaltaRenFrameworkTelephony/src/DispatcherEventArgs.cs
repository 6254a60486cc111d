using System;

using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
	/// <summary>
	/// Event arguments for the dispatcher events.
	/// </summary>
	public class DispatcherEventArgs : EventArgs
	{
		public jaltaRen.IQInterfaces.IDeviceID DeviceID
		{
			get
			{
				return m_deviceID;
			}
		}
		
	    /// <summary>
	    /// A unqiue identifier for each connection to a port (a service object channel session)
	    /// </summary>
		public string DispatcherID
		{
			get
			{
				return m_dispatcherID;
			}
		}
		

	    /// <summary>
	    /// An event associated with the dispatcher event.
	    /// </summary>
		public TelephonyEvent Event
		{
			get
			{
				return m_telephonyEvent;
			}
		}
		
		/// <summary>
		/// The CallInfo for this Port
		/// </summary>
		public ICallInfo CallInfo
		{
			get
			{
				return m_callInfo;
			}
			set
			{
				m_callInfo = value;
			}
		}
		
		jaltaRen.IQInterfaces.IDeviceID m_deviceID;
		ICallInfo m_callInfo;
		string m_dispatcherID;
		TelephonyEvent m_telephonyEvent;
		
		/// <summary>
		/// Leaves Event null for dispatcher events that carry no telephony event.
		/// </summary>
		public DispatcherEventArgs(jaltaRen.IQInterfaces.IDeviceID deviceID, string dispatcherID)
		:this(deviceID, dispatcherID, null)
		{
		}

		
		
		/// <summary>
		/// DeviceID, DispatcherID and Event are fixed here; only CallInfo can change afterwards.
		/// </summary>
		public DispatcherEventArgs(jaltaRen.IQInterfaces.IDeviceID deviceID, string dispatcherID, TelephonyEvent evt)
		{
			m_deviceID=deviceID;
			m_dispatcherID=dispatcherID;
			m_telephonyEvent=evt;
		}
	}
}
