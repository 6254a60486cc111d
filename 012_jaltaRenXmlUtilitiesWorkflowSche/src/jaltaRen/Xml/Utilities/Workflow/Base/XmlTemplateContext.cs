/*
 * Context for template passes: TemplateSource returns the original document, and a reference
 * manager service is published for the schema steps.
 */
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public class XmlTemplateContext
        : XmlProcessContext
    {
        public XmlDocument TemplateSource { get { return OriginalDocument; } }
        public XmlTemplateContext(XmlDocument template)
            : base(template)
        {
            PublishService(new XmlReferenceManagerService());
        }
    }
}
