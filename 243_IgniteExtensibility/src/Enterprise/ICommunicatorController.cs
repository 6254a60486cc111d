/*
 * Contract for driving an external communicator client alongside the host window. It covers
 * launching and terminating the client, with events around each step. It also covers docking the
 * client against the host window by handle and rectangle, setting presence, starting chats or
 * calls with an agent, answering calls, and minimising or restoring the client.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Ignite.Extensibility.EventArguments;
using Ignite.Extensibility.Models;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Ignite.Extensibility.Enterprise
{
    public interface ICommunicatorController
    {
        string MyUserId { get; set; }

        bool IsCommunicatorInstalled { get; }
        bool IsCommunicatorRunning { get; }

        CommunicatorType Type { get; }

        CommunicatorProcess ClientProcess { get; }

        void EnableToaster(bool set, IEmployeeAssistant employeeAssistant);

        Task Launch();
        event Action OnLaunching;
        event Action OnLaunched;
        event Action<CommunicatorLaunchEventArgs> OnLaunchError;

        Task Terminate();
        event Action OnTerminating;
        event Action OnTerminated;

        event Action OnLoggedIn;

        /// <summary>
        /// igniteRect is passed by reference, so an implementation can hand a changed rectangle
        /// back to the caller.
        /// </summary>
        void Dock(IntPtr igniteHandle, ref Rect igniteRect, bool preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated);
        /// <summary>
        /// Reverse docking has separate start and stop calls and runs on the given interval between
        /// them.
        /// </summary>
        void StartReverseDock(IntPtr igniteHandle, Rect igniteRect, TimeSpan interval, bool SidebarDirectionRight);
        void StopReverseDock();
        void ExpandMaster(IntPtr igniteHandle, ref Rect igniteRect, bool preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated);

        void SetPresenceStatus(string presenceStatus);

        void InitiateChat(Agent agent, string emailAddress);
        void InitiateCall(Agent agent, string emailAddress);

        bool AnswerCall();

        void Minimize();
        void Restore();

        void MonitorConversationWindow(bool closeConversationWindow);
    }
}
