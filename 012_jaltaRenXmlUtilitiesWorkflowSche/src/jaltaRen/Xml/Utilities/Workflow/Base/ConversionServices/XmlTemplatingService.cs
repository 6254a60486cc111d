/*
 * Loads XML templates embedded in the assembly once, during type initialization, and gives each
 * service instance one XmlDocumentTemplater per template. Every public static XmlDocument field
 * declared here is found by reflection. Adding such a field is therefore enough to register a new
 * template.
 */
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices
{
    public class XmlTemplatingService : Interfaces.IXmlContextService, ICloneable
    {
        public static String AssemblySourcePath = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
        /// <summary>
        /// Builds the manifest resource name from the assembly name, then "Schemas.Templates", then
        /// the file name. GetManifestResourceStream returns null when no such resource exists. This
        /// field must stay above the template fields, because static initializers run in textual
        /// order.
        /// </summary>
        private static Func<String, Stream> GetTemplate = new Func<string, Stream>(filepath =>
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("{0}.{1}.{2}", Assembly.GetExecutingAssembly().GetName().Name, "Schemas.Templates", filepath));
        });

        public static XmlDocument Record_DiscardBranch7000 = WorkflowXmlServices.LoadFromStream(GetTemplate("Record.DiscardBranch.xml"));
        public static XmlDocument Record_ReviewBranch7000 = WorkflowXmlServices.LoadFromStream(GetTemplate("Record.ReviewBranch.xml"));
        public static XmlDocument Record_SaveBranch7000 = WorkflowXmlServices.LoadFromStream(GetTemplate("Record.SaveBranch.xml"));
        public static XmlDocument Menu_AnyDigitBranch7000 = WorkflowXmlServices.LoadFromStream(GetTemplate("Menu.AnyDigitBranch.xml"));

        private Dictionary<XmlDocument, XmlDocumentTemplater> mTemplaters;

        /// <summary>
        /// Keys are the static template documents themselves, compared by reference, so only those
        /// instances are found. Any other document throws KeyNotFoundException.
        /// </summary>
        public XmlDocumentTemplater this[XmlDocument template]
        {
            get
            {
                return this.mTemplaters[template];
            }
        }

        public XmlTemplatingService()
        {
            this.mTemplaters = new Dictionary<XmlDocument, XmlDocumentTemplater>();
            foreach (var document in GetStaticTemplates())
            {
                this.mTemplaters.Add(document, new XmlDocumentTemplater(document));
            }
        }

        private IEnumerable<XmlDocument> GetStaticTemplates()
        {
            return typeof(XmlTemplatingService).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(f => f.FieldType == typeof(XmlDocument) && f.DeclaringType == typeof(XmlTemplatingService))
                .Select(fi => fi.GetValue(this) as XmlDocument);
        }

        /// <summary>
        /// The copy gets new templaters over the same shared static documents.
        /// </summary>
        public Object Clone()
        {
            return new XmlTemplatingService();
        }
    }
}
