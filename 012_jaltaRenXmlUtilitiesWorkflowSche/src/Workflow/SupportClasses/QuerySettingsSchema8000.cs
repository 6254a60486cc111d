/*
 * Defines the 8.X QuerySettings schema on top of the 7.X one, whose constructor runs before this
 * one. Each 6.X query field is registered onto itself with a pass-through transformation, and
 * QueryFormType falls back to "Simple". ParameterVariables and ListVariables go through
 * NamespaceUpdate, which retypes their list to mrwc:VariableColumnMapping.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    /// <summary>
    /// 8.X QuerySettings moves to the Elderix Arguments namespace. The mrwc prefix must be declared
    /// so the retyped lists below can resolve.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("QuerySettings", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaia", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwc", "clr-namespace:Elderix.Routing.Workflow.Common;assembly=jaltaRen.Routing.Workflow.Common")]
    public class QuerySettingsSchema8000 : QuerySettingsSchema7000
    {
        public QuerySettingsSchema8000()
        {
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema6000.WhereClauseNameField, QuerySettingsSchema6000.WhereClauseNameField, Transformations.PassThroughValue);
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema6000.PreDefinedLookUp, QuerySettingsSchema6000.PreDefinedLookUp, Transformations.PassThroughValue);
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema6000.DatabaseProviderID, QuerySettingsSchema6000.DatabaseProviderID, Transformations.PassThroughValue);
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema6000.TableName, QuerySettingsSchema6000.TableName, Transformations.PassThroughValue);
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema6000.SqlStatement, QuerySettingsSchema6000.SqlStatement, Transformations.PassThroughValue);
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema6000.CommandType, QuerySettingsSchema6000.CommandType, Transformations.PassThroughValue);
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema6000.DBCommandType, QuerySettingsSchema6000.DBCommandType, Transformations.PassThroughValue);
            // PassThroughValueOrDefault is given "Simple" as the fallback form type.
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema6000.QueryFormType, QuerySettingsSchema6000.QueryFormType, Transformations.PassThroughValueOrDefault("Simple"));
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema7000.ParameterVariables, QuerySettingsSchema7000.ParameterVariables, NamespaceUpdate);
            this.Update<QuerySettingsSchema8000>(QuerySettingsSchema7000.ListVariables, QuerySettingsSchema7000.ListVariables, NamespaceUpdate);
        }

        /// <summary>
        /// Keeps only the first child of the old node and deep-imports it into the document being
        /// built, so it can be placed there; its x:TypeArguments is then overwritten. When the old
        /// node has no children, BindingListSchema7000 generates a new binding list of that type
        /// instead.
        /// </summary>
        static Func<XmlNode, XmlConversionContext, XmlNode> NamespaceUpdate = (old, context) =>
        {
            if (old.HasChildNodes)
            {
                
                var importedNode = context.CurrentDocument.ImportNode(old.FirstChild, true);
                // The attribute is looked up by its qualified name, so on the imported node it has
                // to carry the x prefix.
                importedNode.Attributes["x:TypeArguments"].Value = "mrwc:VariableColumnMapping";
                return importedNode;
            }
            else
            {
                return PFXmlSchema.GetInstance<BindingListSchema7000>().GenerateNode("mrwc:VariableColumnMapping", context.CurrentDocument, context);
            }
        };
    }
}
