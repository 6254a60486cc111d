using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// A named cluster of media servers (table tblEnterprise_ClusterName: Pkey, Name); media servers
    /// point at it by ClusterNameRefId. Its ID, name and audit fields are the Entity's own.
    /// </summary>
    [Serializable]
    public class Cluster : Entity<Cluster>
    {
        static Cluster()
        {
            SetTableName("tblEnterprise_ClusterName");
        }

        private Cluster()
        {
        }

        /// <summary>
        /// A new blank cluster on every read, for the lists that offer no cluster.
        /// </summary>
        public static Cluster EmptyCluster
        {
            get { return new Cluster(); }
        }

        internal Cluster(Guid id)
            : base(id)
        {
        }

        public Cluster(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        /// <summary>
        /// A cluster is unique by its name.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// The cluster has no columns beside the Entity's own.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }
    }
}
