using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DeviceMonitor
{
	/// <summary>
	/// Represents a device error or exception.
	/// </summary>
	public class DeviceException
	{
		string extension = string.Empty;
		string pbxIPAddress = string.Empty;
		Exception exception;

		/// <summary>
		/// Gets the Extension of the device that caused the exception.
		/// </summary>
		[DisplayName("Extension")]
		public string Extension
		{
			get { return extension; }
		}

		/// <summary>
		/// Gets the IP Address of the PBX where a device resides.
		/// </summary>
		[DisplayName("PBX")]
		public string PBXIPAddress
		{
			get { return pbxIPAddress; }
		}

		/// <summary>
		/// Gets the message of an exception.
		/// </summary>
		[DisplayName("Exception")]
		public string Exception
		{
			// Only one level of nesting is unwrapped, so an inner exception's own inner message is
			// never shown. A null exception throws here when the value is read.
			get 
			{
				if (exception.InnerException == null)
				{
					return exception.Message;
				}
				else
				{
					return exception.InnerException.Message;
				}
			}
		}

		public DeviceException(string extension, string pbxIPAddress, Exception exception)
		{
			this.extension = extension;
			this.pbxIPAddress = pbxIPAddress;
			this.exception = exception;
		}
	}
}
