/*
 * A sidebar item for an availability reason code. ApplyChange sends the code to each agent of the
 * current employee through the realtime server, choosing make-busy or do-not-disturb by the
 * entity's runtime type. The item is marked UserSelected when constructed if the entity equals the
 * employee's current availability reason code. Reset is unsupported.
 */
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.ContactCenterManagement;

namespace AgentControlExtension.Models
{
    class AvailabilityCodeDisplayItem : ImplNotifyPropertyChanged, ISidebarPopoverItem
    {
        private readonly IRealtimeServer mRealtimeServer;
        private readonly IEmployeeAssistant mEmployeeAssistant;

        public string Reporting
        {
            get { return Entity != null ? Entity.Reporting : string.Empty; }
        }

        public int ReportingInt
        {
            // int.Parse throws on a non-numeric code, including the empty string returned when
            // Entity is null; "12" gives 12.
            get { return int.Parse(Reporting); }
        }

        public string SelectionKey
        {
            get { return Reporting; }
        }

        public string Name
        {
            get { return Entity != null ? Entity.Name : string.Empty; }
        }

        public string GlyphData
        {
            get { return string.Empty; }
        }

        public bool IsCheckable
        {
            get { return false; }
        }

        public bool IsEnabled { get; set; }

        public bool IsVisible { get; set; }

        public bool UserSelected { get; set; }

        public bool IsChanged
        {
            get { return false; }
        }

        public IReportingEntity Entity { get; private set; }

        public AvailabilityCodeDisplayItem(IReportingEntity code, IRealtimeServer realtimeServer,
            IEmployeeAssistant employeeAssistant)
        {
            mRealtimeServer = realtimeServer;
            mEmployeeAssistant = employeeAssistant;
            Entity = code;
            // Captured once here and not refreshed when the employee's reason code changes later.
            UserSelected = Equals(Entity, mEmployeeAssistant.AvailabilityReasonCode);
            IsVisible = true;
            IsEnabled = true;
        }

        public void ApplyChange()
        {
            // Entities that are neither of these two types cause no server call.
            if (Entity is MakeBusyReason)
            {
                // Each agent gets its own call with the agent's ID and the reason code's ID.
                mEmployeeAssistant.Agents.ToSafeList()
                    .ForEach(agent => mRealtimeServer.SetAgentMakeBusy(agent.ID, Entity.ID));
            }
            else if (Entity is DNDReasonCode)
            {
                mEmployeeAssistant.Agents.ToSafeList()
                    .ForEach(agent => mRealtimeServer.SetAgentDoNotDisturb(agent.ID, Entity.ID));
            }
        }

        public void Reset()
        {
            throw new System.NotSupportedException();
        }
    }
}
