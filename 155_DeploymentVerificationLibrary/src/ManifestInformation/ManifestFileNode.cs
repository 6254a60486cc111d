using System.Xml.Serialization;

namespace DeploymentVerificationLibrary.ManifestInformation
{
    /// <summary>
    /// A object that stores information on a file
    /// </summary>
    public class ManifestFileNode
    {
        /// <summary>
        /// Name is the file name only. Location is its folder's full path, or the parent folder's
        /// name when relative.
        /// </summary>
        [XmlAttribute("Name")]
        public string name { get; set; }
        [XmlAttribute("Location")]
        public string location { get; set; }
        [XmlAttribute("Checksum")]
        public string checksum { get; set; }
    }
}
