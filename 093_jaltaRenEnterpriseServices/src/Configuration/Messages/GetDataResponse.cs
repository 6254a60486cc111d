using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using System.Data;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Base for typed data-set responses; derived classes hide Data with their own typed DataSet.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetDataResponse")]
    public class GetDataResponse : CachedResponse
    {
        #region Fields
        DataSet m_data;
        bool m_clientCacheInSync;
        string m_cachedDataTagName;
        #endregion
        #region ctor
        public GetDataResponse()
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Left out of XML serialization, so the DataSet does not travel through this property when
        /// the XML serializer is used.
        /// </summary>
        [XmlIgnore]
        public virtual DataSet Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
        /// <summary>
        /// Gets and sets a value indicating if the client's cached version of the data is up-to-date.
        /// </summary>
        /// <remarks>
        /// This is controlled on the service side by the <see cref="GetDataRequest.CachedDataTagName"/> element in the request.
        /// </remarks>
        public bool ClientCacheInSync
        {
            get { return m_clientCacheInSync; }
            set { m_clientCacheInSync = value; }
        }
        /// <summary>
        /// Gets and sets the unique cache ID used by the client to determine if it can use its previously cached data set.
        /// </summary>
        public string CachedDataTagName
        {
            get { return m_cachedDataTagName; }
            set { m_cachedDataTagName = value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Derived responses override this to create their own typed DataSet instead of a plain
        /// one.
        /// </summary>
        public virtual void CreateDataSet()
        {
            m_data = new DataSet();
        }
        public virtual GetDataResponse Copy()
        {
            return Copy( false );
        }
        /// <summary>
        /// A shallow copy shares the same DataSet; a deep copy gives the clone its own copy of the
        /// DataSet, but Data must not be null then, or Copy() throws.
        /// </summary>
        public virtual GetDataResponse Copy( bool deep )
        {
            GetDataResponse r = this.MemberwiseClone() as GetDataResponse;
            if ( deep )
            { r.Data = this.Data.Copy(); }
            return r;
        }
        #endregion
    }
}
