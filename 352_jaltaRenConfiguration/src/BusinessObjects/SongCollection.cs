using System;
using System.Linq;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Util;
    
namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// A collection of Song items.
    /// </summary>
    [Serializable]
    public class SongCollection : EntityCollection<SongCollection, Song>
    {
        #region Factory Methods
        /// <summary>
        /// Gets the specified the data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns></returns>
        internal static SongCollection Get(IDataReader dataReader)
        {
            return new SongCollection(dataReader);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SongCollection"/> class.
        /// </summary>
        public SongCollection() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SongCollection"/> class.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        public SongCollection(IDataReader dataReader) : base(dataReader) { }
        #endregion

        #region Methods
        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public SongCollection Copy()
        {

            // Builds a new collection of item copies.
            SongCollection lCollection = new SongCollection();

            // Make a copy of this collection in the new collection.
            foreach (Song lItem in this)
            {
                IEntity lSong;
                Guid lID = lItem.ID;
                
                // The copy gets a new identity, so the original ID and Name are put back to keep
                // the copies pointing at the same records.
                lSong = lItem.Copy();
                lSong.Name = lItem.Name;
                (lSong as Song).SetId(lID);
                lCollection.Add(lSong);
            }

            return lCollection;
        }

        /// <summary>
        /// Gets the total bytes.
        /// </summary>
        /// <returns></returns>
        public long GetTotalBytes()
        {
            // Sums the sizes of the in-memory file payloads only; songs without loaded data add
            // zero, and compressed payloads count at their compressed size.
            long lBytes = 0;

            foreach (Song lSong in this)
            {
                if (lSong.FileData != null)
                {
                    lBytes += (long)lSong.FileData.Count();
                }
            }

            return lBytes;
        }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        protected override string TableName { get { return "tblConfig_Song"; } }

		/// <summary>
		/// Wheres the associated to site.
		/// </summary>
		/// <returns></returns>
		protected override SongCollection WhereAssociatedToSite()
		{
			return Helper.WhereStandardAssociatedToSiteClause<SongCollection, Song>(this);
		}

		#endregion
	}
}
