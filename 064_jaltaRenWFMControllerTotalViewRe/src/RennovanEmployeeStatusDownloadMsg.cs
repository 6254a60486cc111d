/*
 * Batches employee status records into one EMPSTATS message. Callers add states and serialize, and
 * they can clear the list, which also logs a verbose entry, to reuse the instance.
 */
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class RennovanEmployeeStatusDownloadMsg : MsgHeader
    {
        List<RennovanEmployeeStateInfo> m_EmployeeStates;

        public RennovanEmployeeStatusDownloadMsg()
        {
            MsgType = MsgTypes.EmpStats;
            m_EmployeeStates = new List<RennovanEmployeeStateInfo>();
        }

        public void AddEmployeeState(RennovanEmployeeStateInfo employeeState)
        {
            m_EmployeeStates.Add(employeeState);
        }

        public void Clear()
        {
            m_EmployeeStates.Clear();
            Logger.Log(Level.Verbose, "Clearing Employee States");
        }

        public override string Serialize()
        {
            // The count is set again on every call, so the header always matches the records
            // appended below. An empty list gives "UT|EMPSTATS|0|".
            RecordCount = m_EmployeeStates.Count;

            string serializedMsg = base.Serialize();

            foreach (RennovanEmployeeStateInfo msg in m_EmployeeStates)
            {
                serializedMsg += msg.Serialize();
            }
            return serializedMsg;
        }

    }

}
