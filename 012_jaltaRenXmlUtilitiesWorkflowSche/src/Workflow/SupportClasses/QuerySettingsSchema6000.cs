/*
 * Describes the 6.X QuerySettings element: its static XmlProperty fields name the query settings
 * and their defaults, and the constructor registers the schema through Add. Parameters and
 * Variables are element-valued settings, while the rest are plain values. The 7.X schema removes
 * those two and rebuilds their content as ParameterVariables and ListVariables.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    [PFXmlVersion("6.X")]
	[PFXmlName("QuerySettings", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]	
	[PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class QuerySettingsSchema6000 : PFXmlSchema
    {		
        public QuerySettingsSchema6000() : base()
        {
            this.Add<QuerySettingsSchema6000>();
        }

        public static XmlProperty WhereClauseNameField = XmlProperty.Generate("WhereClauseNameField", XamlConstants.Null);

        public static XmlProperty PreDefinedLookUp = XmlProperty.Generate("PreDefinedLookUp", XamlConstants.Null);

        public static XmlProperty DatabaseProviderID = XmlProperty.Generate("DatabaseProviderID", System.Guid.Empty.ToString());

        public static XmlProperty TableName = XmlProperty.Generate("TableName", string.Empty);

        public static XmlProperty SqlStatement = XmlProperty.Generate("SqlStatement", string.Empty);

        /// <summary>
        /// CommandType defaults to the name Write, while DBCommandType defaults to the number 0.
        /// The 7.X converters read the first as a name or number and the second as a number.
        /// </summary>
        public static XmlProperty CommandType = XmlProperty.Generate("CommandType", "Write");

        public static XmlProperty DBCommandType = XmlProperty.Generate("DBCommandType", "0");

        public static XmlProperty QueryFormType = XmlProperty.Generate("QueryFormType", "Simple");
        
        /// <summary>
        /// Unlike the plain settings above, Parameters and Variables are ParentQualifiedElement
        /// nodes whose content the 7.X converters read through FirstChild.
        /// </summary>
        public static XmlProperty Parameters = XmlProperty.Generate("Parameters", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public static XmlProperty Variables = XmlProperty.Generate("Variables", string.Empty, XmlNodeFormat.ParentQualifiedElement);
    }
}
