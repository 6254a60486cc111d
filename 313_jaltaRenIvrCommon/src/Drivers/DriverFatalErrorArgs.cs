/*
 * Event arguments for a fatal driver error: three free-form strings for cause, source and message,
 * carried with the inherited driver ID and given no defaults or checks.
 */
namespace jaltaRen.Ivr.Common.Drivers
{
    public class DriverFatalErrorArgs : GlobalDriverEventArgs
    {
        #region Properties

        [System.Runtime.Serialization.DataMember]
        public string Cause
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string Source
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string Message
        {
            get;
            set;
        }
        #endregion 
    }
}
