using System;
using System.Linq;
using System.Xml;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("WorkflowCanvas", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WorkflowCanvasSchema7006 : WorkflowCanvasSchema7005, IMakeObsolete<LanguageBuggedWorkflowCanvasSchema7006>
    {
        /// <summary>
        /// Text containing lync in any case throws first, so WorkflowType_Lync fails as unsupported
        /// rather than being stripped. Otherwise the text must start with WorkflowType_ exactly
        /// (case-sensitive), or it throws as unrecognised. Split then keeps the last piece:
        /// WorkflowType_Voice splits into an empty piece and Voice, so Voice is returned.
        /// </summary>
        private static String TransformWorkflowType(String oldWorkflowType)
        {
            if (oldWorkflowType.ToLower().Contains("lync"))
                throw new InvalidOperationException("WorkflowType unsupported");

            if (oldWorkflowType.StartsWith("WorkflowType_"))
            {
                return oldWorkflowType.Split(new String[] { "WorkflowType_" }, StringSplitOptions.None).Last();
            }
            else
            {
                throw new InvalidOperationException("WorkflowType unrecognised");
            }
        }
        public WorkflowCanvasSchema7006()
            : base()
        {
            Update<WorkflowCanvasSchema7006>(ID, ID, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema7006>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema7006>(DisplayName, DisplayName, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema7006>(Bookmark, Bookmark, Transformations.PassThroughNode);
            Update<WorkflowCanvasSchema7006>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema7006>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema7006>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema7006>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            // A type that cannot be converted throws out of TransformWorkflowType rather than
            // falling back to a default.
            Update<WorkflowCanvasSchema7006>(Type, Type, (v, c) =>
            {
                return TransformWorkflowType(v);
            });
            // PassThroughBool is given true and false, the same defaults these properties were
            // generated with in WorkflowCanvasSchema7005.
            Update<WorkflowCanvasSchema7006>(EnableValidationRule, EnableValidationRule, Transformations.PassThroughBool(true));
            Update<WorkflowCanvasSchema7006>(ContinuouslyExecute, ContinuouslyExecute, Transformations.PassThroughBool(false));
            Update<WorkflowCanvasSchema7006>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema7006>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema7006>(Activities, Activities, Transformations.PassThroughNodes);
            Update<WorkflowCanvasSchema7006>(AnnotationText, AnnotationText, Transformations.PassThroughValue);

        }

        public override bool IsMatch(XmlNode node)
        {
            WorkflowType wt;
            // Both the element name and the Type value must match. Enum.TryParse is case-sensitive
            // here because ignoreCase is false, so a name that differs only in case is rejected;
            // numeric text is also accepted by TryParse.
            return XmlName.IsMatch(node) && Enum.TryParse<WorkflowType>(WorkflowCanvasSchema7005.Type[node].Value, false, out wt);
        }

        /// <summary>
        /// Walks the Languages enum in declaration order, builds a CultureInfo from each language's
        /// string value and reads the localized WorkflowType table for that culture. The first
        /// entry whose text equals the input, ignoring case, returns its enum key's name. If no
        /// language matches, the input is returned unchanged.
        /// </summary>
        private static Func<String, XmlConversionContext, String> WorkflowCanvasTransform = (old, context) =>
        {
                foreach (var lang in Enum.GetValues(typeof(Languages)).Cast<Languages>().Select(l => l.GetStringValue()))
            {
                foreach (var item in LocalizableEnumConverter<WorkflowType>.GetLocalizedLookupTable(new System.Globalization.CultureInfo(lang), jaltaRen.Framework.ContactCenterManagement.Properties.Resources.ResourceManager))
                {
                    if (old.ToLower() == item.Value.ToLower())
                    {
                        return item.Key.ToString();
                    }
                }
            }
            return old;
        };

        /// <summary>
        /// Builds a fresh default canvas in the current document, then overwrites its fields from
        /// the obsolete node through the LanguageBuggedWorkflowCanvasSchema7006 properties.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, LanguageBuggedWorkflowCanvasSchema7006 obsoleteSchema, XmlConversionContext context)
        {
            XmlNode converted = null;

            //Generate default
            converted = GenerateNode(context.CurrentDocument, context);
            ID[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.ID[obsolete].Value;
            SystemName[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.SystemName[obsolete].Value;
            DisplayName[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.DisplayName[obsolete].Value;
            // The lync check runs on the translated type, so a localized name whose translation
            // contains lync is refused as well.
            String wkType = WorkflowCanvasTransform(LanguageBuggedWorkflowCanvasSchema7006.Type[obsolete].Value, context);
            if (wkType.ToLower().Contains("lync"))
                throw new InvalidOperationException(String.Format("WorkflowType unsupported: {0}", wkType));
            Type[converted].Value = wkType;
            EnableValidationRule[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.EnableValidationRule[obsolete].Value;
            ContinuouslyExecute[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.ContinuouslyExecute[obsolete].Value;
            Timeout[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.Timeout[obsolete].Value;
            MediaRecord[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.MediaRecord[obsolete].Value;
            CreatedOn[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.CreatedOn[obsolete].Value;
            LastModifiedOn[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.LastModifiedOn[obsolete].Value;
            AnnotationText[converted].Value = LanguageBuggedWorkflowCanvasSchema7006.AnnotationText[obsolete].Value;
            // The default bookmark's first child is kept so it can be swapped for the obsolete
            // bookmark's first child. That child is deep-imported first, because a node from
            // another XmlDocument cannot be inserted directly. With no obsolete bookmark, the
            // default stays.
            XmlNode oldBookmark = Bookmark[converted].FirstChild;
            if (LanguageBuggedWorkflowCanvasSchema7006.Bookmark[obsolete] != null)
            {
                XmlNode schemaBkm = converted.OwnerDocument.ImportNode(LanguageBuggedWorkflowCanvasSchema7006.Bookmark[obsolete].FirstChild, true);
                Bookmark[converted].ReplaceChild(schemaBkm, oldBookmark);
            }
            // Nodes returned by ProcessCanvasChildren are imported into the current document and
            // appended to Activities in the order they are returned.
            foreach (XmlNode node in Constants7X.Transformations.ProcessCanvasChildren(obsolete))
            {
                Activities[converted].AppendChild(context.CurrentDocument.ImportNode(node, true));
            }
            return converted;
        }

        public XmlNode ConvertObsolete(XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context)
        {
            if (obsoleteSchema is LanguageBuggedWorkflowCanvasSchema7006)
            {
                // The as cast gives the argument the more specific static type, so overload
                // resolution picks the typed ConvertObsolete above instead of calling this method
                // again. Any other schema throws.
                return ConvertObsolete(obsolete, obsoleteSchema as LanguageBuggedWorkflowCanvasSchema7006, context);
            }
            else
                throw new Exception("Unknown Obsolete Conversion Path");
        }
    }
}
