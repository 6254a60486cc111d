/*
 * Builds one employee's status record as pipe-separated text ending in a comma, for the employee
 * change and download messages. The change message also reads EventStartedAt to choose its header
 * time.
 */
using System;
using jaltaRen.Realtime;
using ContactCenterMgmt = jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class RennovanEmployeeStateInfo
    {
        private Guid m_Pkey;
        private string m_EmployeeReporting;
        private EmployeeStateData m_Data;
        private DateTime m_EventStartedAt;
        private sbyte m_EventState;
        private string m_MKB_RC;
        private int m_NodeFamily;
                

        public DateTime EventStartedAt
        {
            get { return m_EventStartedAt; }
        }

        public RennovanEmployeeStateInfo(Guid pkey, string employeeReporting, EmployeeStateData data, DateTime eventStartedAt,sbyte eventState, string MKB_RC, int nodeFamily)
        {
            m_Pkey = pkey;
            m_EmployeeReporting = employeeReporting;
            m_Data = data;
            m_EventStartedAt = eventStartedAt;
            m_EventState = eventState;
            m_MKB_RC = MKB_RC;
            m_NodeFamily = nodeFamily;
        }

        /// <summary>
        /// When data is present, the state written is the constructor's eventState, not a value
        /// taken from data. Data only decides between that state with the event start time, and 0
        /// with the current time.
        /// </summary>
        public string Serialize()
        {
            int eventType = 0;
            DateTime timestamp = System.DateTime.Now.ToUniversalTime();
            if (m_Data != null)
            {
                eventType = m_EventState;
                timestamp = m_EventStartedAt.ToUniversalTime();
            }

            string s = "";
            // A non-empty MKB_RC adds an RC-prefixed field before the node family:
            // "E1|2|140509|03072024|RC15|7," compared with "E1|2|140509|03072024|7,". MKB_RC must
            // not be null.
            if (m_MKB_RC.Length > 0)
            {
                 s = string.Format("{0}|{1}|{2}|{3}|RC{4}|{5},",
                    m_EmployeeReporting,
                    eventType.ToString(),
                    timestamp.ToString("HHmmss"),
                    timestamp.ToString("MMddyyyy"),
                    m_MKB_RC,
                    m_NodeFamily
                    );
            }
            else
            {
                s = string.Format("{0}|{1}|{2}|{3}|{4},",
                    m_EmployeeReporting,
                    eventType.ToString(),
                    timestamp.ToString("HHmmss"),
                    timestamp.ToString("MMddyyyy"),
                    m_NodeFamily
                    );
            }
            return s;
        }

    }

}
