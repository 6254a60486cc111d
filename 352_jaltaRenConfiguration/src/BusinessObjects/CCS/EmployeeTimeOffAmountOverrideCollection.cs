using System;
using System.Data;
using System.Security.Permissions;
using Csla;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    /// <summary>
    /// Represents a collection where the entity type is <see cref="jaltaRen.Configuration.BusinessObjects.CCS.EmployeeTimeOffAmountOverride"/>
    /// </summary>
    [Serializable]
    public class EmployeeTimeOffAmountOverrideCollection : EntityCollection<EmployeeTimeOffAmountOverrideCollection, EmployeeTimeOffAmountOverride>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="jaltaRen.Configuration.BusinessObjects.CCS.EmployeeTimeOffAmountOverrideCollection"/> class.
        /// </summary>
        public EmployeeTimeOffAmountOverrideCollection()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeTimeOffAmountOverrideCollection"/> class from a <see cref="IDataReader"/>.
        /// </summary>
        /// <param name="aDataReader">The <see cref="IDataReader"/>.</param>
        /// <remarks>
        /// This constructor is private to prevent long-term coupling to
        /// <see cref="IDataReader"/>. Use type-safe methods like
        /// <see cref="EntityCollection{E}.Get(IDataReader)"/>
        /// </remarks>
        private EmployeeTimeOffAmountOverrideCollection(IDataReader aDataReader)
            : base(aDataReader)
        { }
        #endregion
        #region DataAccess

        /// <summary>
        /// Entry point for code in this assembly to build the collection from a reader; the
        /// constructor stays private.
        /// </summary>
        internal static EmployeeTimeOffAmountOverrideCollection Get(IDataReader aDataReader)
        {
            return new EmployeeTimeOffAmountOverrideCollection(aDataReader);
        }
        #endregion
        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        protected override string TableName
        {
            // Shares the entity's table name, so the collection and its items always point at the
            // same table.
            get { return EmployeeTimeOffAmountOverride.TableName; }
        }
    }
}
