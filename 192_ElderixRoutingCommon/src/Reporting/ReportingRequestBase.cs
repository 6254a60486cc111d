/*
 * Abstract root of the reporting records, giving each record a message ID, a node ID, and a
 * timestamp split into integer date and time keys alongside a UTC copy. The constructors chain
 * down to one that takes all three values. For any value left out, they fill in a new GUID string,
 * DateTime.Now or node -1. ToString dumps every public property by reflection, and subclasses must
 * supply ToDataFiling.
 */
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Elderix.Routing.Common.Reporting
{
    [DataContract( Namespace = "http://www.jaltaren.com/ivr" ), KnownType( typeof( ReportingRequestBase ) )]
    [Serializable()]
    public abstract class ReportingRequestBase : ServiceBusMessageReporting
    {
        protected ReportingRequestBase( )
            : this( Guid.NewGuid( ).ToString() )
        {

        }
        protected ReportingRequestBase( DateTime datetime, int nodeId )
            : this( Guid.NewGuid( ).ToString(), datetime, nodeId )
        {
        }

        protected ReportingRequestBase( string messageId )
            : this( messageId, DateTime.Now, -1 )
        {
        }

        protected ReportingRequestBase( string messageId, DateTime dateTime, int nodeId )
            : base( messageId )
        {
            // The keys are derived from the timestamp as passed; DateTimeUTC stores its
            // ToUniversalTime conversion.
            DateKey = dateTime.DimDateKey( );
            TimeKey = dateTime.DimTimeKey( );
            NodeId = nodeId;
            DateTimeUTC = dateTime.ToUniversalTime( );
        }

        [DataMember]
        public int NodeId { get; set; }

        [DataMember]
        public int DateKey { get; private set; }

        [DataMember]
        public int TimeKey { get; private set; }

        [DataMember]
        public DateTime DateTimeUTC { get; set; }

        /// <summary>
        /// Updates only the two keys; DateTimeUTC keeps its old value.
        /// </summary>
        public void SetDateTime( DateTimeOffset datetime )
        {
            DateKey = datetime.DimDateKey( );
            TimeKey = datetime.DimTimeKey( );
        }

        public DateTime GetDateTime( )
        {
            return DateTimeUTC.SetDateTimeByDateAndTimeKeys( DateKey, TimeKey );
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder( );

            try
            {
                var type = this.GetType( );

                foreach ( var prop in type.GetProperties( ) )
                {
                    // Each property adds "Name:Value " with a trailing space, e.g. "NodeId:3 ";
                    // the order follows reflection, which is not guaranteed.
                    stringBuilder.Append( string.Format( "{0}:{1} ", prop.Name, prop.GetValue( this, null ) ) );
                }
            }
            catch ( Exception )
            {
                // On any failure, such as a property getter throwing, the text built so far is
                // still returned.
                Logger.Log( Level.INFO, "Failed to output toString() on {0}", this.GetType( ).Name );
            }

            return stringBuilder.ToString( );
        }

        public abstract string ToDataFiling();
    }
}// namespace global::Elderix.Routing.Common.Reporting
