/*
 * Serializable data contract carrying the display lines for a directory number and PBX. Display
 * has a private setter and DN and PBX have public ones, so the data contract serializer can fill
 * all three. The constructor stores the array reference it is given.
 */
using System;
using jaltaRen.IQFramework;
using System.Runtime.Serialization;

namespace jaltaRen.MiAudioLib
{
    [Serializable]
    [DataContract]
    public class DisplayChangedEventArgs : EventArgs
    {
        string[] m_strDisplay;
        
        public DisplayChangedEventArgs(string dn, string ipPBX, string[] strDisplay)
        {
            m_strDisplay = strDisplay;
            DN = dn;
            PBX = ipPBX;            
        }

      

        [DataMember]
        public string[] Display       
        {
            get { return m_strDisplay; }
            private set { m_strDisplay = value; }
        }

        [DataMember]
        public string DN{ get; set; }

        [DataMember]
        public string PBX { get; set; }

    }
}
