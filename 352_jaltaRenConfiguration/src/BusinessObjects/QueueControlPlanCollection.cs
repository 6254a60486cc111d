/*
 * A collection of QueueControlPlan entities built on EntityCollection. It takes its table name
 * from QueueControlPlan, can be filled from a data reader through the internal Get, and delegates
 * its site-association filter to the shared Helper clause builder.
 */
using System;
using System.Data;

using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;

using Csla;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class QueueControlPlanCollection : EntityCollection<QueueControlPlanCollection, QueueControlPlan>
    {
        public QueueControlPlanCollection() { }

        private QueueControlPlanCollection(IDataReader aDataReader) : base(aDataReader) { }

        internal static QueueControlPlanCollection Get(IDataReader aDataReader) { return new QueueControlPlanCollection(aDataReader); }

        protected override String TableName { get { return QueueControlPlan.TableName; } }

        protected override QueueControlPlanCollection WhereAssociatedToSite() { return Helper.WhereStandardAssociatedToSiteClause<QueueControlPlanCollection, QueueControlPlan>(this); }
    }
}
