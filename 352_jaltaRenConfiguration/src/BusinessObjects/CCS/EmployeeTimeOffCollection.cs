using System;
using System.Data;
using System.Security.Permissions;
using Csla;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    /// <summary>
    /// Represents a collection where the entity type is <see cref="jaltaRen.Configuration.BusinessObjects.CCS.EmployeeTimeOff"/>
    /// </summary>
    [Serializable]
    public class EmployeeTimeOffCollection : EntityCollection<EmployeeTimeOffCollection, EmployeeTimeOff> 
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="jaltaRen.Configuration.BusinessObjects.CCS.EmployeeTimeOffCollection"/> class.
        /// </summary>
        public EmployeeTimeOffCollection()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeTimeOffCollection"/> class from a <see cref="IDataReader"/>.
        /// </summary>
        /// <param name="aDataReader">The <see cref="IDataReader"/>.</param>
        /// <remarks>
        /// This constructor is private to prevent long-term coupling to
        /// <see cref="IDataReader"/>. Use type-safe methods like
        /// <see cref="EntityCollection{E}.Get(IDataReader)"/>
        /// </remarks>
        private EmployeeTimeOffCollection(IDataReader aDataReader)
            : base(aDataReader)
        { }
        #endregion
        #region DataAccess

        /// <summary>
        /// Entry point for code in this assembly to build the collection from a reader; the
        /// constructor stays private.
        /// </summary>
        internal static EmployeeTimeOffCollection Get(IDataReader aDataReader) 
        {
            return new EmployeeTimeOffCollection(aDataReader); 
        }
        #endregion
        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        protected override string TableName
        {
            get { return EmployeeTimeOff.TableName; }
        }
        /// <summary>
        /// Filters by the employee's ID; a null aEmployee throws NullReferenceException before any
        /// filtering happens.
        /// </summary>
        public EmployeeTimeOffCollection Where(Employee aEmployee)
        {
            return Where<Guid>(jaltaRen.Configuration.BusinessObjects.CCS.EmployeeTimeOff.Properties.EmployeeID, aEmployee.ID);
        }
    }
}
