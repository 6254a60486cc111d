/*
 * Declares a client form that exposes its error states and raises events asking for it to be
 * brought to front or for a new navigation task to start.
 */
using System;


namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public delegate void BringToFrontHanlder(IClientForm aClientForm);
    public delegate void StartNewTaskHandler(object sender, String navGraph, object args);

    public interface IClientForm
    {
        ClientFormErrorStateCollection ErrorStates { get; }
        event BringToFrontHanlder BringClientFormToFront;
        void FireBringClientToFront();
        event StartNewTaskHandler OnStartNewTask;
        void FireOnStartNewTask(object sender, String navGraph, object args);
    }
}
