/*
 * Generic response that carries a configuration DataSet as compressed bytes along with a
 * timestamp. ConvertToDataSet rebuilds a typed set of type T from Data through the shared
 * Serializer.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SyncResponse<T> : Response where T : System.Data.DataSet, new()
    {
        public SyncResponse()
        {
        }

        public SyncResponse(byte[] aData, DateTime aTimeStamp)
        {
            Data = aData;
            TimeStamp = aTimeStamp;
        }

        public byte[] Data { get; set; }

        public DateTime TimeStamp { get; set; }

        public T ConvertToDataSet()
        {
            // Data must hold bytes in the compressed form that Serializer reads back; the
            // parameterless constructor leaves Data null.
            return Serializer.FromCompressedBytes<T>(Data);
        }
    }
}
