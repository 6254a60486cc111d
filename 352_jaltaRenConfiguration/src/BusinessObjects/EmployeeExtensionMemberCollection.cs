/*
 * Collection of employee-extension member records that uses the entity's table. Callers in the
 * assembly can build one from a data reader only through the internal Get factory, because that
 * constructor is private.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class EmployeeExtensionMemberCollection : EntityCollection<EmployeeExtensionMemberCollection, EmployeeExtensionMember>
    {
        public EmployeeExtensionMemberCollection() { /* Required by Child DataPortal */ }

        private EmployeeExtensionMemberCollection(IDataReader aDataReader) : base(aDataReader) { }

        #region Overrides

        /// <summary>
        /// Wraps the reader in a new collection through the private constructor.
        /// </summary>
        internal static EmployeeExtensionMemberCollection Get(IDataReader aDataReader)
        {
            return new EmployeeExtensionMemberCollection(aDataReader);
        }

        protected override string TableName
        {
            get { return EmployeeExtensionMember.TableName; }
        }
        #endregion
    }
}
