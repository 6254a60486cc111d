using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Provserver Plugin...Not to be used...
    /// </summary>
    [Serializable]
    public class ProservePlugin : Entity<ProservePlugin>
    {
        #region Constructor
        /// <summary>
        /// Protected so that instances come only through the id or query-result constructors.
        /// </summary>
        protected ProservePlugin() { // Prevent direct creation
        }

        internal ProservePlugin(Guid id) : base(id) { }
        public ProservePlugin(IQueryResult aResult, bool isChild) : base(aResult, isChild) { }
        #endregion

        #region Overrides

        /// <summary>
        /// No constraint values, so queries for this entity add no extra conditions.
        /// </summary>
        protected override string[] ConstraintValues() { return new string[]{}; }
        protected override void LoadFields(IQueryResult aQueryResult)
        {

        }
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        /// A boolean indicating if this instance is dirty
        /// </value>
        public override bool IsDirty => false;


        [PropertyMetadata("")]
        public override string Name { get => base.Name; set => base.Name = value; }
        #endregion

        #region Override Methods

        /// <summary>
        /// Returns TableName
        /// </summary>
        /// <returns>TableName</returns>
        protected override string GetTableName()
        {
            // No backing table name is returned, so nothing here maps to stored rows.
            return string.Empty;
        }

        #endregion
    }
}
