/*
 * Describes the 6.X ExecuteProcessCrm activity element as a schema. The class attributes give its
 * version, element name and namespaces, and the static XmlProperty fields name the element's
 * settings along with their defaults. The constructor registers the schema through Add.
 * ChildrenToProcess widens the set of child nodes visited afterwards so that it includes the two
 * persisted parameter elements. Newer versions derive from this class and reuse these same
 * property objects as both source and target.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("ExecuteProcessCrm", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]	
	[PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
	[PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class CRMProcessSchema6000 : PFXmlSchema
    {

		
        public CRMProcessSchema6000()
        {
            this.Add<CRMProcessSchema6000>();
        }

        /// <summary>
        /// Union keeps the base children first and drops duplicates, so a persisted element that
        /// the base already returns is visited only once. Both indexers are read against the
        /// converted node, not the original.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>()
            {
                OutputMappings_Persisted[converted],
                InputParameters_Persisted[converted]
            });
        }

		/// <summary>
		/// Gets or sets the output mappings.
        /// This is used to persist the output parameters to workflow
		/// </summary>
        public static XmlProperty OutputMappings_Persisted = XmlProperty.Generate("OutputMappings_Persisted", string.Empty, XmlNodeFormat.ParentQualifiedElement);

		/// <summary>
		/// Gets the input parameters.
        ///  This is used to persist the input parameters to workflow
		/// </summary>
        public static XmlProperty InputParameters_Persisted = XmlProperty.Generate("InputParameters_Persisted", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public static XmlProperty EntityName = XmlProperty.Generate("EntityName", "");

        public static XmlProperty Uri = XmlProperty.Generate("Uri", "");

        public static XmlProperty Username = XmlProperty.Generate("Username", "");

        /// <summary>
        /// MSCRMVersion is the only CRM setting here with a non-empty default, Crm2011.
        /// </summary>
        public static XmlProperty MSCRMVersion = XmlProperty.Generate("MSCRMVersion", "Crm2011");
        
        public static XmlProperty Password = XmlProperty.Generate("Password", "");

        public static XmlProperty OrganizationName = XmlProperty.Generate("OrganizationName", "");

        public static XmlProperty DomainName = XmlProperty.Generate("DomainName", "");
    }
	
}
