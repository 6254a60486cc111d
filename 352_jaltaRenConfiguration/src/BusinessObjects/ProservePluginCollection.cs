/*
 * Entity collection whose items are SyncPreview objects and whose table name is empty. It adds no
 * query, loading or filtering of its own to the EntityCollection base.
 */
using System;
using System.Linq.Expressions;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class ProservePluginCollection : EntityCollection<ProservePluginCollection, SyncPreview>
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ProservePluginCollection()
        {

        }
        #endregion

        #region Overrides
        protected override string TableName => string.Empty;
        #endregion
    }
}
