/*
 * Defines two wire types. DataStreamRecord pairs a record type with a string payload and is marked
 * Serializable. ServiceFault exposes its reason string as the single DataMember of a data
 * contract, set through the constructor or the setter.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Framework.Oranda.Communications.ConnectorContract
{
    [Serializable]
    public class DataStreamRecord
    {
        public jaltaRen.BAL.DataAnalysis.Interfaces.RecordTypes RecordType;
        public string Data;
    }

    [DataContract]
    public class ServiceFault
    {
        private string _reason;

        public ServiceFault(string reason)
        {
            _reason = reason;
        }

        [DataMember]
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
    }
}
