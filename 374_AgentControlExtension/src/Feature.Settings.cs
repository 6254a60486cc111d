using AgentControlExtension.ViewModels;
using Ignite.Extensibility.Enterprise;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace AgentControlExtension
{
    /// <summary>
    /// The agent control feature's settings (part of the Feature written from its callers: App and
    /// the dashboard), apart because the settings view models wait on the multimedia view models.
    /// </summary>
    public partial class Feature
    {
        /// <summary>The agent's settings (sidebar options, statistics, queue selection, agent greetings).</summary>
        internal SettingsViewModel Settings { get; private set; }

        partial void InitializeSettings()
        {
            Settings = new SettingsViewModel(this);
        }

        /// <summary>
        /// Fills the settings once the employee is loaded (the dashboard calls it when it has picked
        /// the communicator): the employee's queues, unified and reporting queue groups and greetings.
        /// </summary>
        public void EnableSettings(bool miCollabEnabled, bool lyncEnabled)
        {
            IEmployeeAssistant employee = Extension.Instance.EmployeeAssistant;
            Settings.EnableSettings(miCollabEnabled, lyncEnabled, employee.Queues, employee.UnifiedQueueGroups, employee.NonUnifiedQueueGroups, employee.AgentGreetings);
        }

        /// <summary>
        /// Rebuilds the individual queue selection from the employee's queues (App, when they change).
        /// </summary>
        public void InitializeQueueSelectSettings()
        {
            IEmployeeAssistant employee = Extension.Instance.EmployeeAssistant;
            Settings.InitializeQueueSelectSettings(employee.Queues, employee.UnifiedQueueGroups, employee.NonUnifiedQueueGroups);
        }

        public void AgentGreetingCallReceived()
        {
            Settings.SettingsAgentGreeting.AgentGreetingCallReceived();
        }

        public void AddQueueForAgentGreeting(QueueBase queue)
        {
            Settings.AddQueueForAgentGreeting(queue);
        }

        public void RemoveQueueForAgentGreeting(QueueBase queue)
        {
            Settings.RemoveQueueForAgentGreeting(queue);
        }

        public void ResyncAgentGreeting(bool eventCheck)
        {
            Settings.ResyncAgentGreeting(eventCheck);
        }
    }
}
