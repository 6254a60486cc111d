/*
 * Read access to device configuration as observable collections: queues filtered by media (MCC,
 * chat and SMS, MCC and voice), employees and their supervisors, enterprise, media servers with a
 * chat-and-SMS subset, agents, SMTP servers, sites, call variables and business schedules.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;

namespace Ccmwa.Services {
    public interface IDeviceConfiguration {
        IObservableCollection<QueueBase> GetMccQueues();
        IObservableCollection<QueueBase> GetChatAndSmsQueues();
        IObservableCollection<QueueBase> GetMccAndVoiceQueues();
        IObservableCollection<Employee> GetEmployees();
        IObservableCollection<Employee> GetEmployeeSupervisors();
        /// <summary>
        /// Returns a collection, not a single Enterprise.
        /// </summary>
        IObservableCollection<Enterprise> GetEnterprise();
        IObservableCollection<MediaServerBase> GetMediaServers();

        IObservableCollection<Agent> GetAgents();
        IObservableCollection<SMTPServer> GetSmtpServers();
        IObservableCollection<MediaServerBase> GetChatAndSmsMediaServers();
        IObservableCollection<Sites> GetSites();
        IObservableCollection<CallVariable> GetCallVariables();
        IObservableCollection<BusinessSchedule> GetBusinessSchedules();
    }
}
