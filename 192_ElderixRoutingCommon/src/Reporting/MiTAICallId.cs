/*
 * Holds the global, primary and secondary call IDs as a data contract; the parameterless
 * constructor starts all three as empty strings rather than null.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting
{
    [DataContract( Namespace = "http://www.jaltaren.com/ivr" ), Serializable]
    public class MiTAICallId
    {
        [DataMember]
        public string GlobalCallId { get; set; }

        [DataMember]
        public string PrimaryGlobalCallId { get; set; }

        [DataMember]
        public string SecondaryGlobalCallId { get; set; }

        public MiTAICallId()
            : this( string.Empty, string.Empty, string.Empty )
        {
        }

        public MiTAICallId( string global, string primary, string secondary )
        {
            GlobalCallId = global;
            PrimaryGlobalCallId = primary;
            SecondaryGlobalCallId = secondary;
        }

        /// <summary>
        /// Example: ("g", "p", "s") gives "Global:g Primary:p Secondary:s";
        /// RouterReportingRequestBase uses this text as the global contact ID.
        /// </summary>
        public override string ToString()
        {
            return string.Format( "Global:{0} Primary:{1} Secondary:{2}", GlobalCallId, PrimaryGlobalCallId, SecondaryGlobalCallId );
        }
    }// class MiTAICallId
}// namespace global::Elderix.Routing.Common.Reporting
