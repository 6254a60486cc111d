#region Using Directives

using System;

#endregion

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
	/// <summary>
	/// The monitor controller is the interface responsible for providing the headers
	/// for the associated monitoring controller.
	/// </summary>
	public interface IMonitorController
	{
		/// <summary>
		/// The monitoring state of the specific monitor controller.  
		/// </summary>
		MonitorState MonitorState {get;}
	
		/// <summary>
		/// ShowMonitor performs the event for displaying the associated real-time
		/// monitor.
		/// 
		/// The expectation is that the implementation of this should pull the monitor
		/// controller associated.
		/// </summary>
		void ShowMonitor();

		/// <summary>
		/// AddMonitor will add a specific real-time monitor to the currently 
		/// associated monitor collection.
		/// </summary>
		/// <param name="pKey">The GUID associated to the specific monitor</param>
		void AddMonitor(Guid pKey);

		/// <summary>
		/// RemoveMonitor will remove a specific monitor from the associated monitor 
		/// collection.  The sink which it is listening on will be removed from the 
		/// server, as well.
		/// </summary>
		/// <param name="pKey">The GUID associated to the specific monitor</param>
		void RemoveMonitor(Guid pKey);
	
		/// <summary>
		/// GetInnerMonitorCount retrusn teh total count associated to the total number
		/// of monitors which have been associated to the specific GUID.
		/// </summary>
		/// <param name="pKey">
		/// GUID which the client wishes to count the number of associated inner monitors to.
		/// </param>
		/// 
		/// <returns>
		/// Integer value of how many inner monitors are associated to the specific GUID.
		/// </returns>
		int GetInnerMonitorCount(Guid pKey); 

		/// <summary>
		/// AddInnerMonitors adds a specific GUID to all the monitors which have been added 
		/// to the current controller.  
		/// </summary>
		/// <param name="pKey">GUID which the client wishes to add to each inner monitor.</param>
		void AddInnerMonitors(Guid pKey, AddRemoveInnerMonitorUpdate updateMethod);
	
		/// <summary>
		/// RemoveInnerMonitors removes a specific GUID to all the monitors which have been 
		/// added to the current controller.  
		/// </summary>
		/// <param name="pKey">GUID which the client wishes to remove from each inner monitor.</param>
		void RemoveInnerMonitors(Guid pKey, AddRemoveInnerMonitorUpdate updateMethod);
	
	} // end of interface definition IMonitorController
}
