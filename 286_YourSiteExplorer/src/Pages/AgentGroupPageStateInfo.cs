using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Interfaces;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// What an agent group page keeps between visits: the member and non-member collections it
    /// loaded. App clears them when a plug-in is installed, so they are loaded again.
    /// </summary>
    public class AgentGroupPageStateInfo : IPageStateInfo, IUniqueID
    {
        public AgentGroupPageStateInfo(Guid id)
        {
            ID = id;
        }

        public Guid ID { get; private set; }

        public AgentGroupMemberCollection MemberAgentGroupMemberCollection { get; set; }
        public AgentGroupMemberCollection NonMemberAgentGroupMemberCollection { get; set; }
        public EmployeeCollection MemberEmployeeCollection { get; set; }
        public EmployeeCollection NonMemberEmployeeCollection { get; set; }
        public List<Employee> MemberAgentEmployeeList { get; set; }

        public void ResetState()
        {
            MemberAgentGroupMemberCollection = null;
            NonMemberAgentGroupMemberCollection = null;
            MemberEmployeeCollection = null;
            NonMemberEmployeeCollection = null;
            MemberAgentEmployeeList = null;
        }
    }
}
