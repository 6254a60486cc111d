/*
 * Base response adding two flags that say whether the result came from a cache and, separately,
 * from an in-memory cache.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Messages
{
    [XmlType( Namespace = NamespaceConstants.Messages, TypeName = "cachedresponse")]
    public class CachedResponse : Response
    {
        #region Fields
        bool m_loadedFromCache = false;
        /// <summary>
        /// Both start false and are set independently; nothing here keeps LoadedFromMemoryCache
        /// from being true while LoadedFromCache is false.
        /// </summary>
        bool m_loadedFromMemoryCache = false;
        #endregion
        #region Properties
        public bool LoadedFromCache
        {
            get { return m_loadedFromCache; }
            set { m_loadedFromCache = value; }
        }
        public bool LoadedFromMemoryCache
        {
            get { return m_loadedFromMemoryCache; }
            set { m_loadedFromMemoryCache = value; }
        }
        #endregion
    }
}
