/*
 * Hands out filtered configuration collections for agents, employees, queues, media servers,
 * enterprises, SMTP servers, sites, call variables and business schedules. Each public getter
 * returns the Value of one private Lazy field. The backing collection is built by its factory only
 * on the first call, and the same object is returned on every later call to that instance. The
 * fields are instance members, so two service instances build separate collections. No getter
 * depends on another, so they may be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Ccmwa.Services
{
    /// <summary>
    /// Defines a device configuration service that provides live configuration collections
    /// </summary>
    public class DeviceConfigurationService : IDeviceConfiguration
    {
        /// <summary>
        /// Gets the business schedules.
        /// </summary>
        public IObservableCollection<BusinessSchedule> GetBusinessSchedules()
        {
            return mBusinessSchedules.Value;
        }

        /// <summary>
        /// Gets the sites.
        /// </summary>
        public IObservableCollection<Sites> GetSites()
        {
            return mSites.Value;
        }

        /// <summary>
        /// Gets the call variables.
        /// </summary>
        public IObservableCollection<CallVariable> GetCallVariables()
        {
            return mCallVariables.Value;
        }

        /// <summary>
        /// Gets the active MCC queues.
        /// </summary>
        public IObservableCollection<QueueBase> GetMccQueues()
        {
            return mMccQueues.Value;
        }
        /// <summary>
        /// The backing list adds three more server types to the four used for GetMccQueues, so the
        /// result is a superset of the MCC queues.
        /// </summary>
        public IObservableCollection<QueueBase> GetMccAndVoiceQueues()
        {
            return mQueuesMCCandVoice.Value;
        }
        /// <summary>
        /// The backing list holds only MessageCenter and CoreUMContactCenter, so every queue
        /// returned here also appears in GetMccQueues and GetMccAndVoiceQueues.
        /// </summary>
        public IObservableCollection<QueueBase> GetChatAndSmsQueues()
        {
            return mChatAndSmsQueues.Value;
        }

        /// <summary>
        /// Gets the non-historical MCC media servers.
        /// </summary>
        public IObservableCollection<MediaServerBase> GetMediaServers()
        {
            return mMedias.Value;
        }
        /// <summary>
        /// Media-server counterpart of GetChatAndSmsQueues: it uses the same two server types and
        /// keeps only non-historical servers.
        /// </summary>
        public IObservableCollection<MediaServerBase> GetChatAndSmsMediaServers()
        {
            return mChatSmsMedias.Value;
        }

        /// <summary>
        /// Gets the agents.
        /// </summary>
        public IObservableCollection<Agent> GetAgents()
        {
            return mAgents.Value;
        }

        /// <summary>
        /// Gets all the active employees in the enterprise.
        /// </summary>
        public IObservableCollection<Employee> GetEmployees()
        {
            return mEmployees.Value;
        }

        /// <summary>
        /// Gets the active supervisor employees.
        /// </summary>
        public IObservableCollection<Employee> GetEmployeeSupervisors()
        {
            return mSupervisorsEmployees.Value;
        }

        /// <summary>
        /// Despite the singular name, it returns the whole collection built from
        /// EnterpriseCollection, with no filter applied.
        /// </summary>
        public IObservableCollection<Enterprise> GetEnterprise()
        {
            return mEnterprise.Value;
        }

        /// <summary>
        /// Unlike agents and employees, no WhereIsActive filter is applied to SMTP servers.
        /// </summary>
        public IObservableCollection<SMTPServer> GetSmtpServers()
        {
            return mSmtp.Value;
        }

        /// <summary>
        /// A Lazy given only a factory runs in the thread-safe ExecutionAndPublication mode, so
        /// concurrent first calls to GetAgents run the query once. If the factory throws, the
        /// exception is cached and rethrown on every later access.
        /// </summary>
        Lazy<IObservableCollection<Agent>> mAgents = new Lazy<IObservableCollection<Agent>>(() => new AgentCollection().WhereIsActive().ToLiveObservable());

        /// <summary>
        /// Keeps active queues whose MediaServerType is one of four node types. For example, a
        /// queue on a MessageCenter server passes, while one on MidrangeACD does not.
        /// </summary>
        Lazy<IObservableCollection<QueueBase>> mMccQueues = new Lazy<IObservableCollection<QueueBase>>(() => new QueueCollection().WhereIn(QueueBase.Properties.MediaServerType, new List<NodeTypes> { NodeTypes.MessageCenter, NodeTypes.CoreUMContactCenter, NodeTypes.upOneCTM, NodeTypes.MediaClassUMImessage }).WhereIsActive().ToLiveObservable());
        /// <summary>
        /// Uses the same four types plus MidrangeACD, CoreUMAvaya and MediaClassRealtimeTelephony,
        /// so a MidrangeACD queue appears only here. Each field builds its own QueueCollection and
        /// type list, so editing one list leaves the others unchanged.
        /// </summary>
        Lazy<IObservableCollection<QueueBase>> mQueuesMCCandVoice = new Lazy<IObservableCollection<QueueBase>>(() => new QueueCollection().WhereIn(QueueBase.Properties.MediaServerType, new List<NodeTypes> { NodeTypes.MessageCenter, NodeTypes.CoreUMContactCenter, NodeTypes.upOneCTM, NodeTypes.MediaClassUMImessage, NodeTypes.MidrangeACD, NodeTypes.CoreUMAvaya, NodeTypes.MediaClassRealtimeTelephony }).WhereIsActive().ToLiveObservable());
        Lazy<IObservableCollection<QueueBase>> mChatAndSmsQueues = new Lazy<IObservableCollection<QueueBase>>(() => new QueueCollection().WhereIn(QueueBase.Properties.MediaServerType, new List<NodeTypes> { NodeTypes.MessageCenter, NodeTypes.CoreUMContactCenter }).WhereIsActive().ToLiveObservable());
        /// <summary>
        /// Media servers are filtered with WhereIsNotHistorical instead of WhereIsActive, over the
        /// same four types as mMccQueues.
        /// </summary>
        Lazy<IObservableCollection<MediaServerBase>> mMedias = new Lazy<IObservableCollection<MediaServerBase>>(() => new MediaServerCollection().WhereIn(MediaServerBase.Properties.MediaServerType, new List<NodeTypes> { NodeTypes.MessageCenter, NodeTypes.CoreUMContactCenter, NodeTypes.upOneCTM, NodeTypes.MediaClassUMImessage }).WhereIsNotHistorical().ToLiveObservable());
        Lazy<IObservableCollection<MediaServerBase>> mChatSmsMedias = new Lazy<IObservableCollection<MediaServerBase>>(() => new MediaServerCollection().WhereIn(MediaServerBase.Properties.MediaServerType, new List<NodeTypes> { NodeTypes.MessageCenter, NodeTypes.CoreUMContactCenter }).WhereIsNotHistorical().ToLiveObservable());

        Lazy<IObservableCollection<Employee>> mEmployees = new Lazy<IObservableCollection<Employee>>(() => new EmployeeCollection().WhereIsActive().ToLiveObservable());
        /// <summary>
        /// Applies the active filter and then the supervisor filter to a fresh EmployeeCollection.
        /// The result is a separate object from mEmployees, although every member also passes
        /// mEmployees' filter.
        /// </summary>
        Lazy<IObservableCollection<Employee>> mSupervisorsEmployees = new Lazy<IObservableCollection<Employee>>(() => new EmployeeCollection().WhereIsActive().WhereIsSupervisor().ToLiveObservable());

        /// <summary>
        /// The enterprise, SMTP, site, call variable and business schedule collections take no
        /// filter, so each getter exposes every record its collection yields.
        /// </summary>
        Lazy<IObservableCollection<Enterprise>> mEnterprise = new Lazy<IObservableCollection<Enterprise>>(() => new EnterpriseCollection().ToLiveObservable());

        Lazy<IObservableCollection<SMTPServer>> mSmtp = new Lazy<IObservableCollection<SMTPServer>>(() => new SMTPServerCollection().ToLiveObservable());

        Lazy<IObservableCollection<Sites>> mSites = new Lazy<IObservableCollection<Sites>>(() => new SiteCollection().ToLiveObservable());

        Lazy<IObservableCollection<CallVariable>> mCallVariables = new Lazy<IObservableCollection<CallVariable>>(() => new CallVariableCollection().ToLiveObservable());

        Lazy<IObservableCollection<BusinessSchedule>> mBusinessSchedules = new Lazy<IObservableCollection<BusinessSchedule>>(() => new BusinessScheduleCollection().ToLiveObservable());
    }
}
