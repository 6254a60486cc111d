/*
 * Holds SecurityRole entities, created empty or filled from an IDataReader through the internal
 * Get factory. Adds a filter for roles tied to a given security list, and supplies the table name
 * and site filter that the EntityCollection base asks for.
 */
using System;
using jaltaRen.Common;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Contains behavior related to everything inside of the SecurityRoleCollection.
    /// </summary>
    [Serializable]
    public class SecurityRoleCollection : EntityCollection<SecurityRoleCollection,SecurityRole>
    {
        internal static SecurityRoleCollection Get(System.Data.IDataReader aDataReader)
        {
            return new SecurityRoleCollection(aDataReader);
        }

        public SecurityRoleCollection()
            : base()
        {
        }

        private SecurityRoleCollection(System.Data.IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        public SecurityRoleCollection WhereContainsSecurityList(Guid securityListId)
        {
            // The three conditions are chained with CombinationOperator.Or, so a role matches when
            // its visible, operation or presence-control device list reference equals
            // securityListId.
            return this.Where(SecurityRole.Properties.RealTimeVisibleDeviceListRefId, securityListId, CombinationOperator.Or)
                .Where(SecurityRole.Properties.RealTimeOperationDeviceListRefId, securityListId, CombinationOperator.Or)
                .Where(SecurityRole.Properties.PresenceControlDeviceListRefId, securityListId, CombinationOperator.Or);
        }

        protected override string TableName
        {
            get { return Entity<SecurityRole>.TableName; }
        }

        protected override SecurityRoleCollection WhereAssociatedToSite()
        {
            // Uses the shared standard site clause, whereas SiteCollection passes its own ID
            // property.
            return Util.Helper.WhereStandardAssociatedToSiteClause<SecurityRoleCollection, SecurityRole>(this);
        }

	}



}
