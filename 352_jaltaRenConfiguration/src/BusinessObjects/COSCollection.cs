/*
 * Holds a list of COS entities read from COS's table. It adds a filtered, name-ordered query for
 * one node and a search by default type.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects
{
    using System.Data;

    [Serializable]
    public class COSCollection : EntityCollection<COSCollection, COS>
    {
        internal new static COSCollection Get(IDataReader aDataReader) { return new COSCollection(aDataReader); }

        public COSCollection() { }

        private COSCollection(IDataReader aDataReader) : base(aDataReader) { }

        // This method will get the COS the MediaServer
        public COSCollection GetAllCOSForMediaServer(Guid msID)
        {
            // Wraps the FKNode filter in its own where group, orders by Name, and returns this
            // same instance so the caller can chain more calls.
            this.BeginWhereGroup();

            this.Where(COS.Properties.FKNode, msID);

            this.EndWhereGroup();

            this.OrderBy(COS.Properties.Name);

            return this;
        }

        public COS FindDefaultForType(CosDefaultType aDefaultType)
        {
            return this.Find(aCos => aCos.DefaultType == aDefaultType);
        }

        /// <summary>
        /// Uses the table name registered on Entity&lt;COS&gt;.
        /// </summary>
        protected override string TableName { get { return Entity<COS>.TableName; } }
    }
}
