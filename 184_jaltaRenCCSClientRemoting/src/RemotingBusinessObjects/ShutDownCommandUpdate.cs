/*
 * Carries a text message inside a data update with a caller-chosen update type. It holds no
 * deleted-event dictionaries, and its conflict marking and parent operations do nothing.
 */
using System;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable]
    public class ShutDownCommandUpdate : DataUpdate
    {
        #region Declarations

        private string m_message;

        #endregion

        #region Constructor

        /// <summary>
        /// The caller supplies the update type; it is not fixed here. Null is passed for both
        /// dictionaries, so base code must tolerate missing collections.
        /// </summary>
        public ShutDownCommandUpdate(Guid clientID, DataUpdateType updateType, string message)
            : base(clientID, updateType, null, null)
        {
            m_message = message;
        }

        #endregion

        #region Properties

        public string Message
        {
            get { return m_message; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A no-op: this update never marks conflicts.
        /// </summary>
        public override void MarkConflicts(DataUpdate update)
        {
            return;
        }

        /// <summary>
        /// Returns null, so callers must check for null before use.
        /// </summary>
        public override DataRowOperation[] GetParentOperations(DataRowOperation operation)
        {
            return null;
        }

        #endregion
    }
}
