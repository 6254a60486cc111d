using System;
using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// A plain holder for port call data. It is not a state-data type itself and is carried by
    /// PortStateData.
    /// </summary>
    public class PortDataResponse
    {
        public CallRecord CallRecord { get; set; }
        public Guid PortId { get; set; }
        public int PhoneState { get; set; }
        public string ExecutingCallflowName { get; set; }
        public string ExecutingActivityName { get; set; }
        public LanguagesIQ Language { get; set; }
        public string DTMF { get; set; }
        public string PhoneDisplay { get; set; }
    }

    /// <summary>
    /// Class that handles the data for Port statedata object
    /// </summary>
    public class PortStateData : BaseStateData
    {
        /// <summary>
        /// Initializes a new instance of the PortStateData class.
        /// </summary>
        /// <param name="pKey">Unique key of the port</param>
        public PortStateData(Guid pKey)
            : base(pKey, StateDataType.PortState)
        {
        }

        #region Public Members

        /// <summary>
        /// Null until it is assigned, so readers of PortState must allow for a port with no data.
        /// </summary>
        private PortDataResponse m_portState = null;
        public PortDataResponse PortState
        {
            get { return m_portState; }
            set { m_portState = value;}
        }
        #endregion

    }//Port state data
}//Realtime namespace
