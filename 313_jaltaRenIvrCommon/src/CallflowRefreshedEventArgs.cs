/*
 * Serializable event data that names a refreshed callflow, with a constant that holds the event's
 * name.
 */
using System;
using System.Runtime.Serialization;
namespace jaltaRen.Ivr.Common
{
    [Serializable]
    [DataContract(Namespace = "http://www.contactcenter.example/ivr")]
    public class CallflowRefreshedEventArgs : EventArgs
    {
        public const string CallflowRefreshedEventName = "http://www.contactcenter.example/events/callflowrefreshedevent.evt";

        /// <summary>
        /// CallflowName is the only data member; the constant is static and is never serialized.
        /// </summary>
        [DataMember]
        public string CallflowName { get; set; }
    }
}
