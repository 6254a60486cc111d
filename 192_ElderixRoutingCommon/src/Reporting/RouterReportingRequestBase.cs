/*
 * Adds a global contact ID to the reporting base; the shorter constructors default to
 * DateTime.Now, node -1 and an empty contact ID.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting
{
    [Serializable, DataContract( Namespace = "http://www.jaltaren.com/ivr" ), KnownType( typeof( RouterReportingRequestBase ) )]
    public abstract class RouterReportingRequestBase : ReportingRequestBase
    {
        public RouterReportingRequestBase()
            : this( string.Empty )
        {
        }

        public RouterReportingRequestBase( string globalContactID )
            : this( DateTime.Now, globalContactID, -1 )
        {
            
        }

        [DataMember(Order = 0)]
        public string GlobalContactID
        {
            get
            {
                // When a call-ID object is present, its ToString replaces the stored text, e.g.
                // "Global:g Primary:p Secondary:s", overriding any value set earlier.
                if ( GlobalCallID != null )
                {
                    mGlobalContactID = GlobalCallID.ToString( );
                }

                return mGlobalContactID;
            }
            set
            {
                mGlobalContactID = value;
            }
        }

        /// <summary>
        /// Nothing in this class assigns this property, so outside deserialization it stays null.
        /// </summary>
        [DataMember(Order = 0)]
        public MiTAICallId GlobalCallID { get; private set; }

        /// <summary>
        /// Starts as an empty string; a null passed to a constructor or to the setter is stored as
        /// is.
        /// </summary>
        private string mGlobalContactID = string.Empty;

        public RouterReportingRequestBase( DateTime dateTime, string globalContactID, int nodeId )
            : base( dateTime, nodeId )
        {
            GlobalContactID = globalContactID;
        }
    }// class RouterReportingRequestBase
}// namespace global::Elderix.Routing.Common.Reporting
