using System.Xml;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.CCS6120Helper
{
    /// <summary>
    /// Class to handle modifications to services (The 'servers' that make the 6120 operate)
    /// </summary>
    /// <remarks></remarks>
    public class ServiceChange : Notify6120
    {
        /// <summary>
        /// Each ServerChange call appends its own Server6120 element, so one notice can describe
        /// several servers.
        /// </summary>
        public ServiceChange() : base("ConfigurationChange")
        {
        }

        /// <summary>
        /// The IP Address, Service Name, Computer and port number of the server being changed
        /// </summary>
        /// <param name="IpAddress"></param>
        /// <param name="Name"></param>
        /// <param name="ComputerName"></param>
        /// <param name="Port"></param>
        /// <remarks></remarks>
        public void ServerChange(string IpAddress, string Name, string ComputerName, int Port)
        {
            // The Server6120 element is attached to the root first. Its children are added to it
            // afterwards, and the order IP, ServiceName, ComputerName, Port fixes their order in
            // the XML.
            XmlElement Server6120Element;
            Server6120Element = _DOM.CreateElement("Server6120");
            _rootElement.AppendChild(Server6120Element);
            XmlElement tempElement = _DOM.CreateElement("IP");
            tempElement.SetAttribute("value", IpAddress);
            Server6120Element.AppendChild(tempElement);
            tempElement = _DOM.CreateElement("ServiceName");
            tempElement.SetAttribute("value", Name);
            Server6120Element.AppendChild(tempElement);
            tempElement = _DOM.CreateElement("ComputerName");
            tempElement.SetAttribute("value", ComputerName);
            Server6120Element.AppendChild(tempElement);
            tempElement = _DOM.CreateElement("Port");
            // The port is stored as text in a value attribute, the same as the other fields. For
            // example, 8080 becomes "8080".
            tempElement.SetAttribute("value", Conversions.ToString(Port));
            Server6120Element.AppendChild(tempElement);
        }
    }
}
