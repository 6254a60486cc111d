/*
 * Collection of CallbackGlobal entities, created empty or, through the internal Get, filled from
 * an open data reader handed to the base.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks
{
    [Serializable()]
    public class CallbackGlobalCollection : EntityCollection<CallbackGlobalCollection, CallbackGlobal>
    {
        #region Factory Methods
        internal static CallbackGlobalCollection Get(IDataReader aDataReader)
        {
            return new CallbackGlobalCollection(aDataReader);
        }

        public CallbackGlobalCollection() { }

        private CallbackGlobalCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }
        #endregion

        protected override string TableName
        {
            // Uses the table name that CallbackGlobal's static constructor registers.
            get { return Entity<CallbackGlobal>.TableName; }
        }
    }
}
