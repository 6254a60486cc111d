using System;

namespace jaltaRen.Xml.Utilities.Workflow.Interfaces
{
    /// <summary>
    /// A service published on an XmlProcessContext for one conversion pass; each pass works on
    /// its own clone of the caller's services.
    /// </summary>
    public interface IXmlContextService : ICloneable
    {
    }
}
