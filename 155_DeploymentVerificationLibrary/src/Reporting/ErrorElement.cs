/*
 * Holds one verification error as XML attributes: kind of item, its name, its location and the
 * error type.
 */
using System.Xml.Serialization;

namespace DeploymentVerificationLibrary.Reporting
{
    public class ErrorElement
    {
        [XmlAttribute] 
        public string Involving { get; set; }

        [XmlAttribute] 
        public string Name { get; set; }

        [XmlAttribute] 
        public string ErrorType { get; set; }

        [XmlAttribute] 
        public string Location { get; set; }
    }
}
