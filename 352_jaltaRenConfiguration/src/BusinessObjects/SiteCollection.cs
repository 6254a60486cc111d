/*
 * Holds Sites entities, filled from an IDataReader through the internal Get factory. Each row
 * becomes a Sites with its extended attributes loaded, and the site filter matches on the site's
 * own ID.
 */
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Contains behavior related to everything inside of the SiteCollection.
    /// </summary>
    [System.Serializable]
    public class SiteCollection : EntityCollection<SiteCollection,Sites>
    {
        public SiteCollection()
            : base()
        {

        }

        private SiteCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        internal static SiteCollection Get(IDataReader aDataReader)
        {
            return new SiteCollection(aDataReader);
        }

        protected override string TableName
        {
            get { return Entity<Sites>.TableName; }
        }

        protected override Sites CreateEntity(IQueryResult aQueryResult)
        {
            var entity = new Sites(aQueryResult, true);
            // Sites built by this override carry extended attributes before the caller receives
            // them.
            entity.LoadExtendedAttributes();
            return entity;
        }

        protected override SiteCollection WhereAssociatedToSite()
        {
            // A site is its own association target, so the filter compares Sites.Properties.ID.
            return Util.Helper.WhereAssociatedToSiteClause<SiteCollection, Sites>(this, Sites.Properties.ID);
        }
    }



}
