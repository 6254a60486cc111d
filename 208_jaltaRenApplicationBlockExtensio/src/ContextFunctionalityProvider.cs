using System;
using System.Windows.Forms;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
	/// <summary>
	/// These values are explicit rather than sequential, so they must not be renumbered.
	/// </summary>
	public enum EDeviceTypes
	{
		eAgent = 2,
		eEmployee = 7,
		eExtension = 9,
		eQueue = 11,
		eQueueGroup = 12
	}

	/// <summary>
	/// Event Handler delegates for all the events.
	/// </summary>
	public delegate System.Nullable<ClickEventReturnData> DeviceClickEventHandler(System.Object sender, EDeviceTypes deviceType, Guid deviceID, MouseButtons buttons);

	/// <summary>
	/// Contextual Functionality - Device Double Click.
	/// </summary>
	public delegate bool DoubleClickEventHandler(System.Object sender, EDeviceTypes deviceType, Guid deviceID, string extension, MouseButtons buttons);

	/// <summary>
	/// Context Menu Strip popup events.
	/// </summary>
	public delegate System.Nullable<ShowContextMenuEventReturnData> ShowDeviceContextMenuEventHandler(System.Object sender, EDeviceTypes deviceType, Guid deviceID, string extension, sbyte deviceState);
	/// <summary>
	/// A null result means this handler has no say over which items are enabled.
	/// </summary>
	public delegate System.Nullable<ShowContextMenuEventReturnData> ShowMonitorContextMenuEventHandler(System.Object sender);
	public delegate System.Nullable<ShowContextMenuEventReturnData> ShowSystemTrayContextMenuEventHandler(System.Object sender, SystemTrayEventArgs e);
	public delegate System.Nullable<ShowContextMenuEventReturnData> ShowChatContactListContextMenuEventHandler(System.Object sender, System.EventArgs e);
	/// <summary>
	/// Returns a class rather than a Nullable struct, so "no result" is a null reference.
	/// </summary>
	public delegate ShowCallItemContextReturnData ShowCallItemContextMenuEventHandler(System.Object sender);

	/// <summary>
	/// Defines the interface(s) for the provider of contextual functionality.  This includes
	/// registering objects to create registers to different events (DeviceClickEvent, ContextMenuStrip popup, etc).
	/// </summary>
	public interface IContextFunctionalityProvider
	{
		/// <summary>
		/// Register to receive a right click or left click event on a device.  We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type DeviceClickEventHandler to be called when a device is right or left clicked.</param>
		/// <param name="buttons">The button(s) that the object will be invoked on (Left, Right, Left/Right, Center, etc).</param>
		void RegisterForDeviceClickEvent(DeviceClickEventHandler handler, MouseButtons buttons);

		/// <summary>
		/// Unregister from receiving a right click or left click event on a device.
		/// </summary>
		/// <param name="handler">A callback function of type DeviceClickEventHandler to be called when a device is right or left clicked.</param>
		/// <param name="buttons">The button(s) that the object will be invoked on (Left, Right, Left/Right, Center, etc).</param>		
        void UnregisterForDeviceClickEvent(DeviceClickEventHandler handler, MouseButtons buttons);

		/// <summary>
		/// Register to receive a DoubleClick event. This returns a boolean true / false if the event was handled.
		/// </summary>
		/// <param name="handler">A callback function of type DoubleClickEventHandler to be called when a device is double clicked.</param>
		void RegisterForDeviceDoubleClickEvent(DoubleClickEventHandler handler);

		/// <summary>
		/// Unregister from receiving a DoubleClick event.
		/// </summary>
		/// <param name="handler">A callback function of type DoubleClickEventHandler to be called when a device is double clicked.</param>
		void UnregisterForDeviceDoubleClickEvent(DoubleClickEventHandler handler);

		/// <summary>
		/// Register to receive the ShowDeviceContextMenuEvent event. We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type ShowDeviceContextMenuEventHandler to be called when a device context popup rises.</param>
		void RegisterForShowDeviceContextMenuEvent(ShowDeviceContextMenuEventHandler handler);

		/// <summary>
		/// Unregister from receiving a ShowDeviceContextMenuEvent event. We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type ShowDeviceContextMenuEventHandler to be called when a device context popup rises.</param>
		void UnregisterForShowDeviceContextMenuEvent(ShowDeviceContextMenuEventHandler handler);

		/// <summary>
		/// Register to receive the ShowMonitorContextMenuEvent event. We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type ShowMonitorContextMenuEventHandler
		/// to be called when the Monitor Control context popup rises.</param>
		void RegisterForShowMonitorContextMenuEvent(ShowMonitorContextMenuEventHandler handler);

		/// <summary>
		/// Unregister from receiving the ShowMonitorContextMenuEvent event. We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type ShowMonitorContextMenuEventHandler
		/// to be called when the Monitor Control context popup rises.</param>
		void UnregisterForShowMonitorContextMenuEvent(ShowMonitorContextMenuEventHandler handler);

		/// <summary>
		/// Register to receive the ShowSystemTrayContextMenuEvent event. We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type ShowSystemTrayContextMenuEventHandler to be called when the SystemTray context popup rises.</param>
		void RegisterForShowSystemTrayContextMenuEvent(ShowSystemTrayContextMenuEventHandler handler);

		/// <summary>
		/// Unregister from receiving the ShowSystemTrayContextMenuEvent event. We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type ShowSystemTrayContextMenuEvent to be called when the SystemTray context popup rises.</param>
		void UnregisterForShowSystemTrayContextMenuEvent(ShowSystemTrayContextMenuEventHandler handler);

		/// <summary>
		/// Register to receive the ShowChatContactListContextMenuEvent event. We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type ShowChatContactListContextMenuHandler to be called when the Chat Contact List context popup rises.</param>
		void RegisterForShowChatContactListContextMenuEvent(ShowChatContactListContextMenuEventHandler handler);

		/// <summary>
		/// Unregister from receiving the ShowChatContactListContextMenuEvent event. We return a nullable struct
		/// that contains a bool array corresponding with what menu items (from the MenuControl) should be
		/// enabled.  If all command handlers return a null value the item will remain disabled in the MenuControl.
		/// </summary>
		/// <param name="handler">A callback function of type ShowChatContactListContextMenuHandler to be called when the Chat Contact List context popup rises.</param>
		void UnregisterForShowChatContactListContextMenuEvent(ShowChatContactListContextMenuEventHandler handler);

		/// <summary>
		/// Register to receive the ShowCallItemContextMenu Event.
		/// This method adds an additional call item to the context menu strip.
		/// </summary>
		/// <param name="handler">A callback function of type ShowCallItemContextMenuHandler to be called when the CallItemControl is right clicked.</param>
		void RegisterForShowCallItemContextMenu(ShowCallItemContextMenuEventHandler handler);

		/// <summary>
		/// Unregister from receiving the ShowCallItemContextMenu Event.
		/// This method removes a call item from being shown in the context menu strip.
		/// </summary>
		/// <param name="handler">A callback function of type ShowCallItemContextMenuHandler to be called when the CallItemControl is right clicked.</param>
		void UnregisterForShowCallItemContextMenu(ShowCallItemContextMenuEventHandler handler);

		/// <summary>
		/// Fires the DeviceClickEventRaised event.  This is called from DeviceSelectorResource2, AgentClientConsole, QueueGroupClientConsole, QueueGroupClientConsole, and 
		/// ExtensionClientConsole if the use does a right mouse click on the agent, extension, queue, queue group, or employee.
		/// </summary>
		/// <param name="sender">Object that invoked this event.</param>
		/// <param name="contextMenuStrip">The ContextMenuStrip from the DeviceSelectorResource2, AgentClientConsole, etc class.</param>
		/// <param name="deviceType">The device type that was clicked.</param>
		/// <param name="deviceID">The device ID that was clicked.</param>
		/// <param name="buttons">The mouse button that invoked the click event.  Left Button, Right Button, Double, Center, etc.</param>
		void FireDeviceClickEvent(object sender, ContextMenuStrip contextMenuStrip, EDeviceTypes deviceType, Guid deviceID, MouseButtons buttons);

		/// <summary>
		/// Fires the DeviceDoubleClickEventRaised Event.  This is called from the DeviceSelectorResource2 object when
		/// a device is double clicked.
		/// </summary>
		/// <param name="sender">Object that invoked this event.</param>
		/// <param name="deviceType">The device type that was clicked.</param>
		/// <param name="deviceID">The device ID that was clicked.</param>
		/// <param name="extension">The extension that was clicked.</param>
		/// <param name="buttons">The mouse button that invoked the click event.  Left Button, Right Button, Double, Center, etc.</param>
		void FireDeviceDoubleClickEvent(object sender, EDeviceTypes deviceType, Guid deviceID, string extension, MouseButtons buttons);

		/// <summary>
		/// Fires the ShowDeviceContextMenuEvent event.  This is called when a device context menuStrip opens up.
		/// </summary>
		/// <param name="sender">Object that invoked this event.</param>
		/// <param name="contextMenuStrip">The ContextMenuStrip from the DeviceSelectorResource2, AgentClientConsole, etc class.</param>
		/// <param name="deviceType">The device type of the context menu.</param>
		/// <param name="deviceID">The device ID of the context menu.</param>
		/// <param name="extension">The extension of the context menu.</param>
		/// <param name="deviceState">The device state of the context menu.  -1 if unknown.</param>
		void FireShowDeviceContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, EDeviceTypes deviceType, Guid deviceID, string extension, sbyte deviceState);

		/// <summary>
		/// Fires the ShowMonitorContextMenuEvent event.  This is called when the monitor context menuStrip opens up.
		/// </summary>
		/// <param name="sender">Object that invoked this event.</param>
		/// <param name="contextMenuStrip">The ContextMenuStrip from the DeviceSelectorResource2, AgentClientConsole, etc class.</param>
		void FireShowMonitorContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip);

		/// <summary>
		/// Fires the ShowSystemTrayContextMenu event.  This is called when the SystemTray context menuStrip opens up.
		/// </summary>
		/// <param name="sender">Object that invoked this event.</param>
		/// <param name="contextMenuStrip">The ContextMenuStrip from the DeviceSelectorResource2, AgentClientConsole, etc class.</param>
		/// <param name="e">EventArgs</param>
		void FireShowSystemTrayContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, SystemTrayEventArgs e);

		/// <summary>
		/// Fires the ShowChatContactListContextMenuEvent event.  This is called when the ChatContactList context menuStrip opens up.
		/// </summary>
		/// <param name="sender">Object that invoked this event.</param>
		/// <param name="contextMenuStrip">The ContextMenuStrip from the DeviceSelectorResource2, AgentClientConsole, etc class.</param>
		/// <param name="e">EventArgs</param>
		void FireShowChatContactListContextMenuEvent(object sender, ContextMenuStrip contextMenuStrip, EventArgs e);

		/// <summary>
		/// Fires the ShowCallItemContextMenu event.
		/// This event is called when the CallItemControl context menu opens
		/// up and enables commands that act on call items.
		/// </summary>
		/// <param name="sender">Object that invoked this event.</param>
		/// <param name="itemCollection">This is the item collection inside the menu strip
		/// that the items in this event are going to be appended to.</param>
		/// <param name="itemClicked">This is the event handler that will be invoked
		/// when a contextual item clicked event is thrown back to the call that implements
		/// this interface.</param>
		/// <param name="e">A call item event args that contains items that need to be acted upon (i.e. hang up, drop, monitor.. etc).</param>
		void FireShowCallItemContextMenu(object sender, ToolStripItemCollection itemCollection, EventHandler<CallItemEventArgs> itemClicked, CallItemEventArgs e);
	}
}
