using System;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// The data members of MinimumCalendarDate (its constructor is in MinimumCalendarDate.cs): the
    /// earliest date the API and the VoiceXML side accept.
    /// </summary>
    public partial class MinimumCalendarDate
    {
        [DataMember]
        public DateTime API_MINDATE { get; set; }

        [DataMember]
        public DateTime VXML_MINDATE { get; set; }
    }
}
