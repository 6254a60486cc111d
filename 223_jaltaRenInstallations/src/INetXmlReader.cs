using System.Xml;

namespace jaltaRen.Installations
{
    /// <summary>
    /// To provide a wrapper for System.Xml.XmlReader class so we are able to
    /// create a test mock for testing.
    /// </summary>
    interface INetXmlReader
    {
        /// <summary>
        /// Wraps around the System.Xml.XmlReader.Create function.
        /// </summary>
        /// <param name="path">The url to the Xml file.</param>
        /// <returns>XmlReader object.</returns>
        XmlReader Create(string path);
    }
}
