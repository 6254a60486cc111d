using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Sms.TestCommon
{
    /// <summary>
    /// Summary description for CustomVariable
    /// </summary>
    [DataContract]
    public class OpenMediaCustomVariable
    {
        /// <summary>
        /// Name of custom variable
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// value of custom variable
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Internal use only.  Not to be used by external partners.
        /// </summary>
        public List<Tuple<string, int>> ValueList { get; set; }
    }
}
