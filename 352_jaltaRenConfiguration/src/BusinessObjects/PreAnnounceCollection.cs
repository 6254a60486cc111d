using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using jaltaRen.Configuration.BusinessObjects.MediaSync;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class PreAnnounceCollection : EntityCollection<PreAnnounceCollection, PreAnnounce>
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PreAnnounceCollection()
        {

        }

		private PreAnnounceCollection(IDataReader aDataReader) : base(aDataReader) { }
		internal static PreAnnounceCollection Get(IDataReader aDataReader) { return new PreAnnounceCollection(aDataReader); }
        #endregion

        /// <summary>
        /// Return all Agent PreAnnounces per provided Agent ID
        /// </summary>
        /// <param name="agentID">Agent ID</param>
        /// <returns>Return Agent PreAnnounces</returns>
        public PreAnnounceCollection GetAgentPreAnnounces(Guid agentID)
        {
            // Adds a filter to this collection and returns the same instance, so calls chain and
            // filters add up; nothing is loaded until Load runs.
            this.Where(PreAnnounce.Properties.EmployeeId, agentID);
            return this;
        }

        /// <summary>
        /// Return all Queue PreAnnounces per provided Queue ID
        /// </summary>
        /// <param name="queueID">Queue ID</param>
        /// <returns>Return Queue PreAnnounces</returns>
        public PreAnnounceCollection GetQueuePreAnnounces(Guid queueID)
        {
            // Same chaining as the agent filter; using both on one instance keeps both conditions.
            this.Where(PreAnnounce.Properties.QueueId, queueID);
            return this;
        }

        #region Overrides
        protected  override string TableName => Entity<PreAnnounce>.TableName;
        #endregion
    }
}
