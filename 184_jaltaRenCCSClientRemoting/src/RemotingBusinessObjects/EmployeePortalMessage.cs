/*
 * Carries one employee-portal event across the boundary as a serializable message: the event type,
 * set by the constructor, plus optional shift, bidder, request and employee ids, each settable on
 * its own.
 */
using System;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable]
    public class EmployeePortalMessage
    {
        #region Member Variables
        private PortalEventType m_portalEventType;
        /// <summary>
        /// These four ids have no constructor parameter, so each stays Guid.Empty until its
        /// property setter is called.
        /// </summary>
        private Guid m_shiftID; // request event
        private Guid m_bidderID; // request event
        private Guid m_requestID; // request event
        private Guid m_employeeID; // request event
        #endregion

        #region Constructor
        /// <summary>
        /// Only the event type is required here; a message that needs ids has them set afterwards
        /// through the properties.
        /// </summary>
        public EmployeePortalMessage(PortalEventType portalEventType)
        {
            this.m_portalEventType = portalEventType;
        }
        #endregion

        #region Properties
        public PortalEventType PortalEventType
        {
            get { return this.m_portalEventType; }
            set { this.m_portalEventType = value; }
        }
        public Guid ShiftID
        {
            get { return this.m_shiftID; }
            set { this.m_shiftID = value; }
        }
        public Guid BidderID
        {
            get { return this.m_bidderID; }
            set { this.m_bidderID = value; }
        }
        public Guid RequestID
        {
            get { return this.m_requestID; }
            set { this.m_requestID = value; }
        }
        public Guid EmployeeID
        {
            get { return this.m_employeeID; }
            set { this.m_employeeID = value; }
        }
        #endregion
    }
}
