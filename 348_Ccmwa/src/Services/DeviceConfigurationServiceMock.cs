/*
 * Supplies canned device configuration data: each IDeviceConfiguration look-up builds a fresh list
 * of a few entities with fixed Guids and wraps it through CollectionUtil.ToObservableCollection.
 * The class has no fields and no shared state, so calls can come in any order and any number of
 * times. Most look-ups return an empty collection. Only media servers, employees, queues and the
 * enterprise get entries.
 */
using System;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
namespace Ccmwa.Services
{
    /// <summary>
    /// Because nothing is cached, a caller's changes to a returned entity are not kept by this
    /// class, and the next call builds its own list.
    /// </summary>
    public class DeviceConfigurationServiceMock : IDeviceConfiguration
    {
        public IObservableCollection<BusinessSchedule> GetBusinessSchedules()
        {
            // Empty look-ups still return an observable collection rather than null, so callers
            // can bind or iterate without a null check.
            return CollectionUtil.ToObservableCollection(new List<BusinessSchedule>());
        }

        public IObservableCollection<MediaServerBase> GetMediaServers()
        {
            IList<MediaServerBase> mediaServers = new List<MediaServerBase>();
            // The Guid is hard-coded, so every call yields a server with the same identity. Its
            // family type is set to ChatVirtualServer.
            MediaServerBase chat = Entity<MediaServerBase>.New(new Guid("21493E99-AFEC-4A53-8954-0D6E4DA32686"));
            chat.Name = "ChatServer";
            chat.MediaServerFamilyType = jaltaRen.Lookup.NodeFamilies.ChatVirtualServer;
            mediaServers.Add(chat);

            return CollectionUtil.ToObservableCollection(mediaServers);
        }

        public IObservableCollection<Employee> GetEmployees()
        {
            IList<Employee> employees = new List<Employee>();
            // Two employees, Alex then Sam, each with its own fixed Guid and the same password
            // value. Tests that look up an employee by Guid or Name can rely on these.
            Employee alex = Entity<Employee>.New(new Guid("91A079F9-2B7B-471E-95CD-E98EAA1143C9"));
            alex.Name = "Alex";
            alex.Password = "password";
            employees.Add(alex);
            Employee sam = Entity<Employee>.New(new Guid("692F24C0-D823-463D-BA8F-ADDFFA8CD2D3"));
            sam.Name = "Sam";
            sam.Password = "password";
            employees.Add(sam);

            return CollectionUtil.ToObservableCollection(employees);
        }

        public IObservableCollection<QueueBase> GetMccQueues()
        {
            List<QueueBase> queues = new List<QueueBase>();
            // These two queue Guids are the same ones used in GetMccAndVoiceQueues, so both
            // look-ups yield Sales then Support with matching ids and the Reporting value "1000".
            QueueBase CampaignBase = Entity<QueueBase>.New(new Guid("bc373ade-1195-44be-a9a0-924833dce21d"));
            CampaignBase.Name = "Sales";
            CampaignBase.Reporting = "1000";
            queues.Add(CampaignBase);

            QueueBase QueueBase = Entity<QueueBase>.New(new Guid("5d2f8c1e-7a34-4b6e-9f10-3c8e2a7b4d61"));
            QueueBase.Name = "Support";
            QueueBase.Reporting = "1000";
            queues.Add(QueueBase);
            return CollectionUtil.ToObservableCollection(queues);
        }

        public IObservableCollection<QueueBase> GetMccAndVoiceQueues()
        {
            // No voice queues are added, so this result has the same two entries, in the same
            // order, as GetMccQueues.
            List<QueueBase> queues = new List<QueueBase>();
            QueueBase CampaignBase = Entity<QueueBase>.New(new Guid("bc373ade-1195-44be-a9a0-924833dce21d"));
            CampaignBase.Name = "Sales";
             CampaignBase.Reporting = "1000";
            queues.Add(CampaignBase);

            QueueBase QueueBase = Entity<QueueBase>.New(new Guid("5d2f8c1e-7a34-4b6e-9f10-3c8e2a7b4d61"));
            QueueBase.Name = "Support";
            QueueBase.Reporting = "1000";
            queues.Add(QueueBase);
            return CollectionUtil.ToObservableCollection(queues);
        }

        public IObservableCollection<Enterprise> GetEnterprise()
        {
            IList<Enterprise> enterprises = new List<Enterprise>();
            // A single enterprise, "corp.example", with authentication type DraleLio. Its Guid is
            // the same value given to the chat media server above.
            Enterprise defaultEnterprise = Entity<Enterprise>.New(new Guid("21493E99-AFEC-4A53-8954-0D6E4DA32686"));
            defaultEnterprise.Name = "corp.example";
            defaultEnterprise.AuthenticationType = jaltaRen.Common.AuthenticationType.DraleLio;
            enterprises.Add(defaultEnterprise);

            return CollectionUtil.ToObservableCollection(enterprises);
        }

        // The interface's later look-ups: no agents, supervisors, sites, SMTP servers, call
        // variables, chat/SMS media servers or queues are configured here.
        public IObservableCollection<Agent> GetAgents()
        {
            return CollectionUtil.ToObservableCollection(new List<Agent>());
        }

        public IObservableCollection<Employee> GetEmployeeSupervisors()
        {
            return CollectionUtil.ToObservableCollection(new List<Employee>());
        }

        public IObservableCollection<Sites> GetSites()
        {
            return CollectionUtil.ToObservableCollection(new List<Sites>());
        }

        public IObservableCollection<SMTPServer> GetSmtpServers()
        {
            return CollectionUtil.ToObservableCollection(new List<SMTPServer>());
        }

        public IObservableCollection<CallVariable> GetCallVariables()
        {
            return CollectionUtil.ToObservableCollection(new List<CallVariable>());
        }

        public IObservableCollection<MediaServerBase> GetChatAndSmsMediaServers()
        {
            return CollectionUtil.ToObservableCollection(new List<MediaServerBase>());
        }

        public IObservableCollection<QueueBase> GetChatAndSmsQueues()
        {
            return CollectionUtil.ToObservableCollection(new List<QueueBase>());
        }
    }
}
