/*
 * Defines an XML record rooted at a Data element, with a version attribute and User, Token, Expiry
 * and ClockSkew elements. Token's content is kept as a raw XmlNode, while Expiry and ClockSkew
 * stay unparsed strings.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace Microsoft.Crm.Services.Utility
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("Data")]
    public sealed class LiveDevice
    {
        [XmlAttribute("version")]
        public int Version { get; set; }

        [XmlElement("User")] 
        public DeviceUserName User { get; set; }

        [XmlElement("Token")]
        public XmlNode Token { get; set; }

        [XmlElement("Expiry")]
        public string Expiry { get; set; }

        [XmlElement("ClockSkew")]
        public string ClockSkew { get; set; }
    }

}
