/*
 * Converts the QuerySettings element to the 7.X Routing namespace. The constructor runs the 6.X
 * setup, removes Parameters and Variables, then registers this type and pairs each remaining
 * setting with a converter. Most settings copy their value, CommandType and DBCommandType go
 * through lookup tables, and QueryFormType is given Simple. ParameterVariables and ListVariables
 * have no source property; their converters find the old Parameters and Variables elements
 * themselves. ChildrenToProcess adds both new elements to the nodes visited afterwards, and
 * PreProcess is emptied.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Xml.XPath;
using System.Xml;
using System;
using System.Collections.Generic;
using System.Linq;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    [PFXmlVersion("7.X")]
	[PFXmlName("QuerySettings", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("prwaia", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
	[PFXmlNamespace("prwc", "clr-namespace:jaltaRen.Routing.Workflow.Common;assembly=jaltaRen.Routing.Workflow.Common")]
    public class QuerySettingsSchema7000 : QuerySettingsSchema6000
    {		
        public QuerySettingsSchema7000() : base()
        {
            // Removed before Add, so the two 6.X element properties are dropped from this schema;
            // their content moves into ParameterVariables and ListVariables below.
            this.Remove<QuerySettingsSchema7000>(QuerySettingsSchema6000.Variables);
            this.Remove<QuerySettingsSchema7000>(QuerySettingsSchema6000.Parameters);
            this.Add<QuerySettingsSchema7000>();
            Update<QuerySettingsSchema7000>(QuerySettingsSchema6000.WhereClauseNameField, QuerySettingsSchema6000.WhereClauseNameField, Transformations.PassThroughValue);
            Update<QuerySettingsSchema7000>(QuerySettingsSchema6000.PreDefinedLookUp, QuerySettingsSchema6000.PreDefinedLookUp, Transformations.PassThroughValue);
            Update<QuerySettingsSchema7000>(QuerySettingsSchema6000.DatabaseProviderID, QuerySettingsSchema6000.DatabaseProviderID, Transformations.PassThroughValue);
            Update<QuerySettingsSchema7000>(QuerySettingsSchema6000.TableName, QuerySettingsSchema6000.TableName, Transformations.PassThroughValue);
            Update<QuerySettingsSchema7000>(QuerySettingsSchema6000.SqlStatement, QuerySettingsSchema6000.SqlStatement, Transformations.PassThroughValue);
            // A numeric CommandType is mapped to its 7.X name and a known name is kept; anything
            // else falls back to the first lookup entry.
            Update<QuerySettingsSchema7000>(QuerySettingsSchema6000.CommandType, QuerySettingsSchema6000.CommandType, Convert_CommandType);
            Update<QuerySettingsSchema7000>(QuerySettingsSchema6000.DBCommandType, QuerySettingsSchema6000.DBCommandType, Convert_DBCommandType);
            // Given Simple, the same value the 6.X property declares as its default.
            Update<QuerySettingsSchema7000>(QuerySettingsSchema6000.QueryFormType, QuerySettingsSchema6000.QueryFormType, Transformations.PassThroughValueOrDefault("Simple"));
            // These two-argument overloads name only the target property. The converter looks up
            // the old Parameters or Variables element inside its first argument.
            Update<QuerySettingsSchema7000>(ParameterVariables, Convert_ParameterVariables);
            Update<QuerySettingsSchema7000>(ListVariables, Convert_ListVariables);
            
        }

        public static XmlProperty ParameterVariables = XmlProperty.Generate("ParameterVariables", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        public static XmlProperty ListVariables = XmlProperty.Generate("ListVariables", string.Empty, XmlNodeFormat.ParentQualifiedElement);

        /// <summary>
        /// Maps the numbers a 6.X DBCommandType may hold to names. The 6.X default 0 is not a key.
        /// </summary>
        public static Dictionary<int, string> DBCommandTypeLookup = new Dictionary<int,string>()
        {
            {1, "Text" }, {4, "StoredProcedure"}, {512, "TableDirect"}
        };

        /// <summary>
        /// 0 and 1 are the only numeric CommandType values mapped; the 6.X default Write is already
        /// one of the names.
        /// </summary>
        public static Dictionary<int, string> CommandTypeLookup = new Dictionary<int, string>()
        {
            {0, "Query"}, {1, "Write"}
        };

        /// <summary>
        /// Parses the old text as an int and returns its name, so 4 gives StoredProcedure and 512
        /// gives TableDirect. Text that does not parse, or a number that is not a key such as the
        /// 6.X default 0, yields the first value the lookup enumerates.
        /// </summary>
        private static Func<string, XmlConversionContext, string> Convert_DBCommandType = (old, context) =>
        {
            int type;

            if (!int.TryParse(old, out type) || !DBCommandTypeLookup.ContainsKey(type))
            {
                return DBCommandTypeLookup.Values.First();
            }

            return DBCommandTypeLookup[type];
        };

        /// <summary>
        /// Worked cases: 1 gives Write. The 6.X default Write fails to parse and is then matched by
        /// name. query matches Query, ignoring case. 5 parses but is not a key and matches no name,
        /// so it falls back to the first value.
        /// </summary>
        private static Func<string, XmlConversionContext, string> Convert_CommandType = (old, context) =>
        {
            int type;

            if (!int.TryParse(old, out type) || !CommandTypeLookup.ContainsKey(type))
            {
                var name = CommandTypeLookup.Values.FirstOrDefault(v => string.Equals(v, old, StringComparison.OrdinalIgnoreCase));
                return name ?? CommandTypeLookup.Values.First();
            }

            return CommandTypeLookup[type];
        };

        /// <summary>
        /// When the old Variables element exists and its first child has children, that list is
        /// converted with BindingListSchema7000.ArrayToList using the ArraySchema6000 instance. In
        /// every other case a prwc:VariableColumnMapping node is built for the current document
        /// instead of returning null: the old settings may be missing or empty, or the Variables
        /// element or its first child may be missing or empty.
        /// </summary>
        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_ListVariables = (oldSettings, newSettings, context) =>
        {
            if (oldSettings != null && oldSettings.HasChildNodes)
            {
                if (QuerySettingsSchema6000.Variables[oldSettings] != null)
                {
                    var variablesNode = QuerySettingsSchema6000.Variables[oldSettings].FirstChild;
                    if (variablesNode != null && variablesNode.HasChildNodes)
                    {
                        return BindingListSchema7000.ArrayToList(variablesNode, PFXmlSchema.GetInstance<ArraySchema6000>(), context);
                    }

                    return PFXmlSchema.GetInstance<BindingListSchema7000>().GenerateNode("prwc:VariableColumnMapping", context.CurrentDocument, context);
                }

                else
                {
                    return PFXmlSchema.GetInstance<BindingListSchema7000>().GenerateNode("prwc:VariableColumnMapping", context.CurrentDocument, context);
                }
            }

            return PFXmlSchema.GetInstance<BindingListSchema7000>().GenerateNode("prwc:VariableColumnMapping", context.CurrentDocument, context);
        };

        /// <summary>
        /// Follows the same path as Convert_ListVariables, but reads the old Parameters element
        /// instead of Variables, and its result fills ParameterVariables.
        /// </summary>
        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_ParameterVariables = (oldSettings, newSettings, context) =>
        {
            if (oldSettings != null && oldSettings.HasChildNodes)
            {
                if (QuerySettingsSchema6000.Parameters[oldSettings] != null)
                {
                    var parametersNode = QuerySettingsSchema6000.Parameters[oldSettings].FirstChild;
                    if (parametersNode != null && parametersNode.HasChildNodes)
                    {
                        return BindingListSchema7000.ArrayToList(parametersNode, PFXmlSchema.GetInstance<ArraySchema6000>(), context);
                    }

                    return PFXmlSchema.GetInstance<BindingListSchema7000>().GenerateNode("prwc:VariableColumnMapping", context.CurrentDocument, context);
                }

                else
                {
                    return PFXmlSchema.GetInstance<BindingListSchema7000>().GenerateNode("prwc:VariableColumnMapping", context.CurrentDocument, context);
                }
            }

            return PFXmlSchema.GetInstance<BindingListSchema7000>().GenerateNode("prwc:VariableColumnMapping", context.CurrentDocument, context);
        };

        /// <summary>
        /// Adds the two new 7.X elements to the base children; Union drops any node already in the
        /// base list.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>()
            {
                ParameterVariables[converted],
                ListVariables[converted]
            });
        }

            /// <summary>
            /// Empty body with no base call, so the base pre-processing is skipped for
            /// QuerySettings at 7.X.
            /// </summary>
            public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            return;
        }
    }
}
