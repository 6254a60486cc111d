using System;
using System.Runtime.Serialization;
using Csla;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.DataProviders;


namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Using Data Contract attribute, making the assumption that this Serializable 
    /// lookup value object is being accessing remotely over a WCF service. 
    /// Rather using the default SerializableAttribute is recommended for minimal network and 
    /// XML serialization overhead.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LookupValue : IUniqueID, ILookupValue
    {
        /// <summary>
        /// The parameterless constructor is kept so serializers and binders can create instances
        /// before setting the properties.
        /// </summary>
        public LookupValue()
        {
        }

        public LookupValue(Guid id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// Only members marked DataMember take part in data contract serialization, so a new
        /// property needs this attribute to travel over WCF.
        /// </summary>
        [DataMember]
        public Guid ID { get; set; }
        [DataMember]
        public string Name { get; set; }
    }

}
