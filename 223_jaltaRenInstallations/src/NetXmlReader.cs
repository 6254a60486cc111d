/*
 * Implements INetXmlReader by handing the path to XmlReader.Create.
 */
using System.Xml;

namespace jaltaRen.Installations
{
    class NetXmlReader : INetXmlReader
    {
        public XmlReader Create(string path)
        {
            return XmlReader.Create(path);
        }
    }
}
