/*
 * Serializable update of type DummyUpdate that carries two empty dictionaries, keeps the caller's
 * ID, marks no conflicts and reports no parent operations.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable()]
    public class DummyDataUpdate : jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects.DataUpdate
    {
        public DummyDataUpdate(Guid clientID, Guid updateID)
            : base(clientID, DataUpdateType.DummyUpdate, new Dictionary<Guid, object>(),
            new Dictionary<Guid, object>())
        {
            // Set after the base constructor runs, so the updateID passed in is the ID this update
            // keeps.
            this.ID = updateID;
        }
        public override void MarkConflicts(jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects.DataUpdate update)
        {
        }

        public override DataRowOperation[] GetParentOperations(DataRowOperation operation)
        {
            // Callers receive null here, not an empty array.
            return null;
        }

    }
}
