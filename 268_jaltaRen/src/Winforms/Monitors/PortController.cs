/*
 * Runs a port monitor grid. PortController exposes its state as PortState and hooks that state to
 * extension state change events from the real-time client, next to the base listeners. On close it
 * removes the extension monitors it holds, and it can build a properties dialog for the grid. The
 * two IMonitorHelper classes add and remove device monitors in the application's shared monitor
 * manager, one as stateless port monitors and one as extension monitors.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using Xceed.Grid.Collections;
using System;
using jaltaRen.WinForms.Controls;
using System.Reflection;
using System.Resources;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.Realtime;

namespace jaltaRen.WinForms.Monitors
{
	[DesignTimeVisible( false )]
	public class PortController : DeviceControlMonitorController
	{
		/// <summary>
		/// Guids of the extensions whose monitors CloseMonitor removes from the shared monitor
		/// manager.
		/// </summary>
		private readonly List<Guid> m_MonitoredExtensions = new List<Guid>();

		public PortController( Navigator navigator )
			: base( navigator )
		{}

		public PortState PortState
		{
			get
			{
				// This is null when State is not a PortState, and AddListeners and RemoveListeners
				// dereference it, so State must be a PortState before listeners are attached.
				return State as PortState;
			}
		}

		protected override void AddListeners( IRealTimeClient aRealTimeClient )
		{
			// The cast throws InvalidCastException if the client does not also implement
			// IMonitorEvents.
			IMonitorEvents iMonitorEvents = (IMonitorEvents) aRealTimeClient;
			base.AddListeners( aRealTimeClient );
			// The handler is read from PortState at call time, so State should not change between
			// this call and RemoveListeners, or the later unsubscribe will not match.
			iMonitorEvents.ExtensionStateChanged += PortState.OnExtensionStateChanged;
		}

		protected override void RemoveListeners( IRealTimeClient aRealTimeClient )
		{
			IMonitorEvents iMonitorEvents = (IMonitorEvents) aRealTimeClient;
			base.RemoveListeners( aRealTimeClient );
			iMonitorEvents.ExtensionStateChanged -= PortState.OnExtensionStateChanged;
		}

		public void CloseMonitor()
		{

			// Each Guid goes to the application-wide manager, and the list itself is left
			// unchanged.
			m_MonitoredExtensions.ForEach( c=> WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveExtensionMonitor( c ) );
		}

		public void ShowProperties( ColumnList columns, System.Windows.Forms.IWin32Window owner )		
		{
			PropertyBase properties = new PropertyBase();
			// Section titles come from the Strings resource embedded in this controller's
			// assembly.
			System.Resources.ResourceManager r = new System.Resources.ResourceManager( "jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly );
			Properties_GridSettings propMain = new Properties_GridSettings();
			// Each module gets State cast to XceedGridMonitorState, which is null if the state is
			// of another type.
			propMain.XceedGridMonitorState = State as XceedGridMonitorState;	
			properties.AddModule( 
				r.GetString( "PropertyGroup.General" ), propMain );

			Properties_ColumnOrder propColumns = new Properties_ColumnOrder();
			propColumns.XceedGridMonitorState = State as XceedGridMonitorState;
			// These three fields are kept off the column ordering page.
			propColumns.ExcludedColumns = new string[] { "Pkey", "PhoneState", "FKExtensionType" };
			properties.AddModule( 
				r.GetString( "PropertyGroup.Layout" ), propColumns );

			Properties_StyleManager propAppearance = new Properties_StyleManager();
			propAppearance.XceedGridMonitorState = State as XceedGridMonitorState;
			// The Layout group gets three modules: column order, styles and grid size.
			properties.AddModule( 
				r.GetString( "PropertyGroup.Layout" ), propAppearance );       

            // Only the grid size page receives the caller's column list.
            Properties_GridSize propPortMonitor = new Properties_GridSize(columns);
            propPortMonitor.XceedGridMonitorState = State as XceedGridMonitorState;
		    properties.AddModule(
                r.GetString("PropertyGroup.Layout"), propPortMonitor);

			// ShowDialog blocks until the user closes the dialog. The form is disposed afterwards
			// because a modal form is not disposed when it closes.
			properties.ShowDialog( owner );
			properties.Dispose();
		}
	}

	/// <summary>
	/// Registers devices with the shared monitor manager as stateless monitors of the PORT_MONITOR
	/// data type.
	/// </summary>
	public class CallbackGlobalMonitorHelper : IMonitorHelper 
	{
		public void AddMonitor(Guid deviceID)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddStatelessMonitor( eDATA_TYPE.PORT_MONITOR, deviceID );
		}

		public void RemoveMonitor(Guid deviceID)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveStatelessMonitor( eDATA_TYPE.PORT_MONITOR, deviceID );
		}
	}

	/// <summary>
	/// Registers devices as extension monitors, the same kind that PortController.CloseMonitor
	/// removes.
	/// </summary>
	public class PortMonitorHelper : IMonitorHelper 
	{
		public void AddMonitor(Guid deviceID)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddExtensionMonitor( deviceID );
		}

		public void RemoveMonitor(Guid deviceID)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveExtensionMonitor( deviceID );
		}
	}
}
