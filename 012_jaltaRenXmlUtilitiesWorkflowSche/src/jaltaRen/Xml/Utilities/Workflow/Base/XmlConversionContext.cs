/*
 * Sets up the context for one conversion pass. It reads the document's version, derives the
 * version the pass upgrades to, and publishes the namespace, x-reference and templating services
 * before any services the caller supplies.
 */
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public class XmlConversionContext
        : XmlProcessContext
    {
        public readonly Version OriginalVersion;
        public Version NextVersion
        {
            get { return WorkflowXmlServices.Next(OriginalVersion); }
        }

        public XmlConversionContext(XmlDocument original, Version originalVersion)
            : base(original)
        {
            // The version comes from the document itself through WorkflowXmlServices.GetVersion,
            // and a null result or a null successor aborts construction.
            OriginalVersion = WorkflowXmlServices.GetVersion(original);
            if (OriginalVersion == null || NextVersion == null)
            {
                throw new InvalidOperationException("XmlDocument is of an Unknown Version");
            }
            else
            {
                PublishService<XmlNamespaceService>(new XmlNamespaceService());
                PublishService<XamlXReferenceService>(new XamlXReferenceService());
                PublishService<XmlTemplatingService>(new XmlTemplatingService());
            }
        }
        public XmlConversionContext(XmlDocument original, Version originalVersion, params IXmlContextService[] services)
            : this(original, originalVersion)
        {
            // Each extra service is keyed by its runtime type, so passing another
            // XmlNamespaceService throws, since that type is already published.
            foreach (IXmlContextService service in services)
                PublishService(service.GetType(), service);
        }
    }
}
