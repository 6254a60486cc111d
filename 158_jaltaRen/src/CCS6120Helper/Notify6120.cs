using System;
using System.Xml;

namespace jaltaRen.CCS6120Helper
{
    /// <summary>
    /// abstract class used by all derived classes for sending changes to 6120
    /// </summary>
    /// <remarks></remarks>
    public abstract class Notify6120
    {
        /// <summary>
        /// Reference to the base XML Document
        /// </summary>
        /// <remarks></remarks>
        protected XmlDocument _DOM;

        /// <summary>
        /// Reference to the root element of the xmlDocument
        /// </summary>
        /// <remarks></remarks>
        protected XmlElement _rootElement;

        /// <summary>
        /// Constructor for the Notify6120 class
        /// </summary>
        /// <remarks></remarks>
        protected Notify6120(string rootElementName)
        {
            // Each instance owns one XmlDocument, and every element a subclass creates must come
            // from this same document, or AppendChild throws.
            _DOM = new XmlDocument();

            // The root element name is supplied by the subclass, so one notice type maps to
            // exactly one root element.
            _rootElement = _DOM.CreateElement(rootElementName);
            _DOM.AppendChild(_rootElement);
        }

        /// <summary>
        /// Actions applied to objects when notifying the 6120
        /// </summary>
        /// <remarks></remarks>
        public enum Action
        {
            /// <summary>
            /// Add an object of given type
            /// </summary>
            /// <remarks></remarks>
            add = 0,

            /// <summary>
            /// Remove an objet of given type
            /// </summary>
            /// <remarks></remarks>
            remove = 1,

            /// <summary>
            /// Update an object of given type
            /// </summary>
            /// <remarks></remarks>
            update = 2
        }

        /// <summary>
        /// This method has an empty body, so calling it sends nothing and leaves the document
        /// unchanged.
        /// </summary>
        public void SendToMSMQ()
        {
        }
    }
}
