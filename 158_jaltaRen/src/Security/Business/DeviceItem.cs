using System;
using System.Data.SqlClient;

using jaltaRen.Lookup;

namespace jaltaRen.Security.Business
{
    /// <summary>
    /// A device to be added to a security device list.
    /// </summary>
	public class DeviceItem
	{
#region "Declaration"
        /// <summary>
        /// Defines the device type
        /// </summary>
		protected DeviceTypes _DeviceType;

        /// <summary>
        /// Defines the device id
        /// </summary>
		protected Guid _DeviceID;
#endregion

         /// <summary>
         /// creates a device item for use within the security system.
         /// </summary>
         /// <param name="eDeviceType">the type of device being used</param>
        /// <param name="iDeviceID">the ID of the device (person)</param>
		public DeviceItem(DeviceTypes eDeviceType, Guid iDeviceID)
		{
			// The values are set once here; the class offers no setters.
			_DeviceType = eDeviceType;
			_DeviceID = iDeviceID;
		}


		public DeviceTypes DeviceType
		{
			get
			{
				return _DeviceType;
			}
		}


		public Guid DeviceID 
		{
			get
			{
				return _DeviceID;
			}
		}
	}
}
