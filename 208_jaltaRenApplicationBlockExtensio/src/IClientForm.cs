using System;


namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Raised through IClientForm.FireOnStartNewTask so a state can launch another task by
    /// navigation graph name.
    /// </summary>
    public delegate void StartNewTaskDelegate(object sender, string navGraph, object args);
	
    /// <summary>
	/// IClientForm is the interface for all windows (ViewState) to expose functions and properties to a client window.  These are generic items
    /// that all client windows should expose.
	/// </summary>
	public interface IClientForm
	{
		/// <summary>
		/// Client code receives a BringClientFormToFront event from a task in a state.  Client must subscribe to this event to bring the client form in front
		/// of all the existing forms.
		/// </summary>
		event System.EventHandler BringClientFormToFront;

		/// <summary>
		/// This event is fired from a task in a client.  The states in that task will fire
		/// this event to launch a new tasks.
		/// </summary>
		event StartNewTaskDelegate OnStartNewTask;

        /// <summary>
        /// This method fires the BringClientFormToFront event.
        /// </summary>
        void FireBringClientToFront();

        /// <summary>
        /// This method fires the OnStartNewTask event.
        /// </summary>
        /// <param name="sender">Object that is firing the event.</param>
        /// <param name="navGraph">Navigation Graph Used to create a new task.</param>
        /// <param name="args">Arguments that are passed to the new task.</param>
        void FireOnStartNewTask(object sender, string navGraph, object args);
		
		/// <summary>
		/// This property holds a collection of client form error states.
		/// </summary>
		ClientFormErrorStateCollection ErrorStates { get; }
	}
	
}	
