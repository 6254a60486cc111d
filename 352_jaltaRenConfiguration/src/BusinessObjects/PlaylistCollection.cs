/*
 * Holds the Playlist entities read from the tblConfig_PlayList table. It can be created empty or
 * filled from an open data reader. Narrowing to one site uses the base class's standard
 * site-association clause.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System.Data;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class PlaylistCollection : EntityCollection<PlaylistCollection, Playlist>
    {
        #region Factory Methods

        internal static PlaylistCollection Get(IDataReader dataReader)
        {
            // Hands the reader straight to the base constructor, which holds the loading logic.
            return new PlaylistCollection(dataReader);
        }

        #endregion

        #region Constructors

        public PlaylistCollection() { }

        public PlaylistCollection(IDataReader dataReader) : base(dataReader) { }

        #endregion

        #region Overrides

        protected override string TableName
        {
            get { return "tblConfig_PlayList"; }
        }

        protected override PlaylistCollection WhereAssociatedToSite()
        {
            return this.WhereStandardAssociatedToSiteClause();
        }

        #endregion
    }
}
