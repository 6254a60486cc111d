/*
 * Wraps the deleted primary time events from a collision cleanup in a data update of type
 * TimeEventCollisionsDelete. Its conflict marking and parent operations do nothing.
 */
using System;
using System.Collections.Generic;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable]
    public class TimeEventCollisionsDeleteUpdate : DataUpdate
    {
        #region Constructor

        /// <summary>
        /// Passes null for the embedded time events, so only primary events travel with this
        /// update.
        /// </summary>
        public TimeEventCollisionsDeleteUpdate(Guid clientID, Dictionary<Guid, object> deletedPrimaryTimeEvents)
            : base(clientID, DataUpdateType.TimeEventCollisionsDelete, deletedPrimaryTimeEvents, null)
        {
        }

        #endregion

        #region Methods

        public override void MarkConflicts(DataUpdate update)
        {
            return;
        }

        /// <summary>
        /// Returns null rather than an empty array.
        /// </summary>
        public override DataRowOperation[] GetParentOperations(DataRowOperation operation)
        {
            return null;
        }

        #endregion
    }
}
