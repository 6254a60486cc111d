/*
 * Carries one employee state change. It wraps the base event args built from EmployeeStateData and
 * adds the caller's reporting number, previous available and event states, and a code string. All
 * values are fixed at construction and read-only afterwards.
 */
using jaltaRen.RTClient;
using jaltaRen.Realtime;

namespace jaltaRen.WFM.Controller.Common
{
    public class ExtendedEmployeeStateChangedEventArgs : EmployeeStateChangedEventArgs
    {
        #region Fields

        private string m_EmployeeReporting;
        private sbyte m_PreviousAvailableState;
        private sbyte m_PreviousEventState;
        private string m_MKB_RC;
        private int m_NodeFamily;

        #endregion

        #region Properties

        public string EmployeeReporting
        {
            get { return m_EmployeeReporting; }
        }

        public sbyte PreviousAvailableState
        {
            get { return m_PreviousAvailableState; }
        }

        public sbyte PreviousEventState
        {
            get { return m_PreviousEventState; }
        }

        public string MKB_RC
        {
            get { return m_MKB_RC; }
        }
        public int NodeFamily
        {
            get { return m_NodeFamily; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Unlike the agent variant, mkbCode is the last parameter here, and no node key, node ID
        /// or time offset is passed in.
        /// </summary>
        public ExtendedEmployeeStateChangedEventArgs(EmployeeStateData stats, string employeeReporting, sbyte previousAvailableState, sbyte previousEventState, string mkbCode)
            : base(stats)
        {
            m_EmployeeReporting = employeeReporting;
            m_PreviousAvailableState = previousAvailableState;
            m_PreviousEventState = previousEventState;
            m_MKB_RC = mkbCode;
            // NodeFamily is not a parameter: it is copied from stats when the object is built, so
            // a later change to stats.OverridingAgentNodeFamily does not reach this instance.
            // Because stats is dereferenced here, a null stats throws at the latest on this line.
            m_NodeFamily = stats.OverridingAgentNodeFamily;
        }

        #endregion
    }
}
