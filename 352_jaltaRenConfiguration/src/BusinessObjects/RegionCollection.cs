using System;
using Csla;
using System.Data;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// A collection of <see cref="Region"/> objects.
    /// </summary>
    [Serializable]
    public class RegionCollection : EntityCollection<RegionCollection, Region>
    {
        
        /// <summary>
        /// Do not use. CSLA.NET Constructor.
        /// </summary>
        public RegionCollection()
            : base()
        {
        }
        /// <summary>
        /// Do not use. CSLA.NET Constructor.
        /// </summary>
        internal RegionCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Routes the collection's queries to the same table the Region static constructor
        /// registered.
        /// </summary>
        protected override string TableName
        {
            get { return Region.TableName; }
        }
    }
}
