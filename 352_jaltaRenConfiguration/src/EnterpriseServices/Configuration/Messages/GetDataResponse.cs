/*
 * Base response for the typed data calls: it holds one DataSet plus cache flags and extends
 * CachedResponse. Subclasses expose the DataSet as their own typed class and override
 * CreateDataSet to build it, while Copy clones the response either sharing or duplicating that
 * DataSet.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    using System;
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using System.Data;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetDataResponse"), DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    public class GetDataResponse : CachedResponse
    {
        private DataSet m_data;

        private bool m_clientCacheInSync;

        private String m_cachedDataTagName;


        public GetDataResponse()
        {
        }

        [XmlIgnore]
        public virtual DataSet Data
        {
            get
            {
                return m_data;
            }
                
            set
            {
                m_data = value;
            }
        }

        [DataMember]
        public bool ClientCacheInSync
        {
            get { return m_clientCacheInSync; }
            set { m_clientCacheInSync = value; }
        }

        [DataMember]
        public String CachedDataTagName
        {
            get { return m_cachedDataTagName; }
            set { m_cachedDataTagName = value; }
        }

        public virtual void CreateDataSet()
        {
            m_data = new DataSet();    
        }

        public virtual GetDataResponse Copy()
        {
            return Copy(false);
        }

        public virtual GetDataResponse Copy(Boolean deep)
        {
            // MemberwiseClone keeps the runtime type, so copying a subclass yields that subclass,
            // and every field, the DataSet included, is shared by reference.
            GetDataResponse copy = MemberwiseClone() as GetDataResponse;
            // A deep copy replaces only the DataSet, using DataSet.Copy for schema and rows; it
            // throws if Data is null.
            if (deep) copy.Data = Data.Copy();
            return copy;
        }
    }

}
