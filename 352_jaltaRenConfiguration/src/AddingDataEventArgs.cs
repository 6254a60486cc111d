/*
 * Event data that carries one device type string, set at construction and read-only afterward.
 */
using System;

public class AddingDataEventArgs : EventArgs
{
	string m_strDeviceType;

	public string DeviceType
	{
		get { return m_strDeviceType; }
	}


	public AddingDataEventArgs(string strDeviceType)
	{
		m_strDeviceType = strDeviceType;
	}
}
