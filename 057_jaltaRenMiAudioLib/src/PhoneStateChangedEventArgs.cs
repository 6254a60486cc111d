/*
 * Serializable data contract reporting a phone state for a directory number and PBX. The
 * parameterless constructor leaves State at the enum's zero value and DN and PBX null. State's
 * private setter lets deserialization restore it.
 */
using System;
using jaltaRen.IQFramework;
using System.Runtime.Serialization;

namespace jaltaRen.MiAudioLib
{
    [Serializable]
    [DataContract]
    public class PhoneStateChangedEventArgs : EventArgs
    {
        ePhoneState m_state;

        public PhoneStateChangedEventArgs()
        { }

        public PhoneStateChangedEventArgs(ePhoneState state, string dn, string pbx)
        {
            m_state = state;
            DN = dn;
            PBX = pbx;
        }
        
       

        [DataMember]
        public string DN{ get; set; }

        [DataMember]
        public string PBX { get; set; }

        [DataMember]
        public ePhoneState State
        {
            get { return m_state; }
            private set { m_state = value; }
        }       
    }
}
