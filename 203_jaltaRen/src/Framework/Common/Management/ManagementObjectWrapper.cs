/*
 * Adapts a WMI ManagementObject, either passed in or built from a path, to IManagementObject by
 * forwarding InvokeMethod calls to it unchanged.
 */
using System.Management;

namespace jaltaRen.Framework.Common.Management
{
	public class ManagementObjectWrapper : IManagementObject
	{
		private readonly ManagementObject mManagementObject;

		public ManagementObjectWrapper(
			ManagementObject @object )
		{
			this.mManagementObject = @object;
		}

		public ManagementObjectWrapper(
			string path )
		{
			this.mManagementObject = new ManagementObject( path );
		}

		public object InvokeMethod(
			string methodName,
			object[] args )
		{
			return this.mManagementObject.InvokeMethod( methodName,
				args );
		}
	}
}
