/*
 * Holds the state of one walk: the untouched original, a deep clone that gets edited, the node
 * being visited, and a registry of services keyed by type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public abstract class XmlProcessContext
        : IServiceProvider
    {
        /// <summary>
        /// There is one service per key, and GetService returns null for a type that was not
        /// published.
        /// </summary>
        protected Dictionary<Type, IXmlContextService> Extensions;
        public readonly XmlDocument OriginalDocument;
        public XmlDocument CurrentDocument { get; private set; }
        public XmlNode CurrentNode { get; private set; }
        public XmlProcessContext(XmlDocument original)
        {
            Extensions = new Dictionary<Type, IXmlContextService>();
            OriginalDocument = original;
            // Edits made through CurrentDocument go to this clone and leave the original as it
            // was.
            CurrentDocument = original.CloneNode(true) as XmlDocument;
            CurrentNode = CurrentDocument.DocumentElement;
        }
        public void ProceedToNode(XmlNode node)
        {
            if (node.OwnerDocument == CurrentDocument)
                CurrentNode = node;
            else
                throw new InvalidOperationException("Cannot proceed to an XmlNode in another Document");
        }
        public object GetService(Type serviceType)
        {
            if (Extensions.ContainsKey(serviceType))
                return Extensions[serviceType];                
            return null;
        }
        public S GetService<S>()
            where S : IXmlContextService
        {
            return (S)this.GetService(typeof(S));
        }
        /// <summary>
        /// Publishing the same key twice throws. The generic overload keys by the static type S and
        /// this one by the given type, so a service published under an interface type is not found
        /// by its concrete type.
        /// </summary>
        public void  PublishService(Type serviceType, IXmlContextService service)
        {
            if (!Extensions.ContainsKey(serviceType))
                Extensions.Add(serviceType, service);
            else
                throw new InvalidOperationException(string.Format("Service of Type [{0}] already published on Context", serviceType.FullName));
        }
        public void PublishService<S>(S service)
            where S : IXmlContextService
        {
            this.PublishService(typeof(S), service);
        }
    }
}
