using System;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
	/// <summary>
	/// IMonitorHelper defines the monitor helper interface. IMonitorHelper
	/// defines the monitor helper interface, which must be implementated by 
	/// all monitor helpers.
	/// </summary>
	/// <remarks>
	/// <para>The Monitor Helper is in charge of the display, as well as how the
	/// Real-Time module which is being monitored operates.  This allows multiple
	/// Controllers to operate with the same base get of underlying modules.</para>
	/// </remarks>
	public interface IMonitorHelper 
	{
		/// <summary>
		/// <para>AddMonitor will handle adding the monitor to the underlying
		/// monitoring module.  The Monitor Helper itself does not maintain a collection
		/// of monitors which have been added to it.  Instead the Monitor Helper acts as a
		/// go between, handling the form controls, and adding the connected monitors to the
		/// underlying Monitoring Engine.  The underlying monitoring engine will store the 
		/// collection of monitors which the GUID is associated to.  The GUID key is the unique
		/// reference which the client can use to access the underlying Monitor.  The GUID will
		/// also be provided back to the client when the update methods are called.</para>
		/// </summary>
		void AddMonitor(Guid pkey);
		
		/// <summary>
		/// This will handle removing the monitor from the associated monitoring module.
		/// The method takes the GUID given as the primary key, which is used to lookup
		/// the associated monitor.
		/// </summary>
		/// <param name="pkey">
		/// Primary GUID which represents the associated monitor.  Processing will fail if the 
		/// key is not found.
		/// </param>
		void RemoveMonitor(Guid pkey);

	} // end of interface definition IMonitorHelper
}
