using System;
using System.Data;

using Csla;
using Csla.Core;
using Csla.Data;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Represents a collection of Clusters
    /// </summary>
    [Serializable()]
    public class ClusterCollection : EntityCollection<ClusterCollection, Cluster>
    {     
        #region factory methods
        /// <summary>
        /// Gets an instance of this class
        /// </summary>
        /// <param name="aDataReader"></param>
        internal static ClusterCollection Get(IDataReader aDataReader)
        {
            // Builds the collection from the reader's current result set.
            return new ClusterCollection(aDataReader);
        }

        /// <summary>
        /// Create ClusterCollection
        /// </summary>
        public ClusterCollection() { }

        private ClusterCollection(IDataReader aDataReader) : base(aDataReader) { }
        #endregion

        #region OVERRIDES
        /// <summary>
        /// OVERRIDE: This property holds the table name of this collection of entities
        /// </summary>
        protected override string TableName { get { return Entity<Cluster>.TableName; } }
        #endregion

        #region methods needed by the consolidated controls to work correctly
        /// <summary>
        /// Checks to see if this collection of Cluster contain the named Cluster
        /// </summary>
        public bool Contains(string clusterName)
        {
            // Returns true on the first cluster whose name matches, ignoring case through ToUpper
            // in the current culture. A null clusterName throws NullReferenceException.
            return Find(delegate(Cluster type)
                {
                    return type.Name.ToUpper() == clusterName.ToUpper();
                }) != null;
        }
        #endregion
    }
}
