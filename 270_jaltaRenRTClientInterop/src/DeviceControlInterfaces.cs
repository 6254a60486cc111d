/*
 * Declares the COM contract for agent and queue device control. It has an IDispatch command
 * interface, a matching IDispatch event interface, and delegate types whose parameter lists mirror
 * some of those events. Every command returns void, so a caller learns an outcome only through the
 * event interface. There, each Return event carries the node ID, the reporting string and an Int32
 * return code. Commands come in two addressing forms: a pkey string, or a node ID plus reporting
 * string.
 */
using System;

using System.Runtime.InteropServices;
using jaltaRen.Realtime;
using jaltaRen.RTStream;


namespace jaltaRen.RTClient.Interop
{
	/// <summary>
	/// Same parameter list as IDeviceControlEvents.OnLoginAgentReturn, including the extension the
	/// login applied to.
	/// </summary>
	public delegate void DeviceControlLoginAckHandler(System.Int32 nodeID, System.String reporting, System.String extension, System.Int32 returnCode);
	
	/// <summary>
	/// Matches the shape shared by OnLogoutAgentReturn and the make-busy and do-not-disturb Return
	/// events, none of which carry an extension.
	/// </summary>
	public delegate void DeviceControlAckHandler(System.Int32 nodeID, System.String reporting, System.Int32 returnCode);

	/// <summary>
	/// Mirrors OnAgentStateData parameter for parameter, down to the trailing mediaServerTime.
	/// </summary>
	public delegate void AgentStateDataHandler(System.Int32 nodeID, System.String reporting, System.Int16 AvailableState, System.Int16 EventState, System.Int32 IfMakeBusyThisIsTheReason, System.DateTime EventStartedAt, System.String Extension, System.DateTime mediaServerTime);
	
	/// <summary>
	/// Takes no arguments; WallboardRTClient uses it for its OnConnect and OnDisconnect events.
	/// </summary>
	public delegate void ComEventHandler();

	[Guid("c9fa2f48-37ca-4a4c-9a6f-9d924135b22f"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDeviceControlEvents
	{
		/// <summary>
		/// LW is the only Int32 count here; every other count is Int16.
		/// </summary>
		void OnQueueNowData(System.Int32 nodeID, System.String reporting, System.Int16 AvailableAgents, System.Int16 ACD, System.Int16 CW, System.Int16 Idle, System.Int32 LW, System.Int16 NonACD, System.Int16 Out, System.Int16 State, System.Int16 Unavailable);
		void OnAgentStateData(System.Int32 nodeID, System.String reporting, System.Int16 AvailableState, System.Int16 EventState, System.Int32 IfMakeBusyThisIsTheReason, System.DateTime EventStartedAt, System.String Extension, System.DateTime mediaServerTime);
		void OnLoginAgentReturn(System.Int32 nodeID, System.String reporting, System.String extension, System.Int32 returnCode);
		void OnLogoutAgentReturn(System.Int32 nodeID, System.String reporting, System.Int32 returnCode);
		void OnSetMKBReturn(System.Int32 nodeID, System.String reporting, System.Int32 returnCode);
		void OnRemoveMKBReturn(System.Int32 nodeID, System.String reporting, System.Int32 returnCode);
		void OnSetDNDReturn(System.Int32 nodeID, System.String reporting, System.Int32 returnCode);
		void OnRemoveDNDReturn(System.Int32 nodeID, System.String reporting, System.Int32 returnCode);
	}



	[Guid("2c789e47-5311-49b1-9613-b2ffd0748f9a"),
	 InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDeviceControl
	{
		/// <summary>
		/// In the pkey form, one key string names the device. The block after the separator names
		/// the same devices by node ID and reporting string instead.
		/// </summary>
		void SetQueueMonitorByPkey(System.String queuePkey);
		void RemoveQueueMonitorByPkey(System.String queuePkey);

		void SetAgentMonitorByPkey(System.String agentPkey);
		void RemoveAgentMonitorByPkey(System.String agentPkey);

		void LoginAgentByPkey(System.String extension, System.String agentPkey);
		void LogoutAgentByPkey(System.String extension, System.String agentPkey);

		void SetMKBByPkey(System.String agentPkey, System.String extension, System.String code);
		void RemoveMKBByPkey(System.String agentPkey, System.String extension);

		/// <summary>
		/// Unlike the other ByPkey pairs, the do-not-disturb calls take only an extension, with no
		/// agent or queue key.
		/// </summary>
		void SetDNDByPkey(System.String extension);
		void RemoveDNDByPkey(System.String extension);

		//_____OR_____//

		void SetQueueMonitor(System.Int32 nodeID, System.String reporting);
		void RemoveQueueMonitor(System.Int32 nodeID, System.String reporting);

		void SetAgentMonitor(System.Int32 nodeID, System.String reporting);
		void RemoveAgentMonitor(System.Int32 nodeID, System.String reporting);

		void LoginAgent(System.Int32 nodeID, System.String reporting, System.String extension);
		void LogoutAgent(System.Int32 nodeID, System.String reporting, System.String extension);

		void SetMKB(System.Int32 nodeID, System.String reporting, System.String extension, System.String code);
		void RemoveMKB(System.Int32 nodeID, System.String reporting, System.String extension);

		void SetDND(System.Int32 nodeID, System.String reporting, System.String extension);
		void RemoveDND(System.Int32 nodeID, System.String reporting, System.String extension);

		/// <summary>
		/// Takes nothing and returns nothing, so completing the call is its only observable effect.
		/// </summary>
		void PingWrapper();
	}
}
