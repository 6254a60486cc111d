/*
 * Recognises and builds the root Activity element of workflow XAML in two schema versions, and
 * converts three 6.X telephony roots into it. RootActivitySchema7000 and RootActivitySchema8000
 * share the element name and namespace. Only IsMatch tells them apart: 8.X needs some attribute
 * value containing Elderix.Routing.Workflow and 7.X needs none, so a root with a matching name
 * fits exactly one of them. The 8.X class inherits the 7.X properties and replaces the Ignorable,
 * Class and Members entries in its constructor. Its PreProcess copies over the child elements that
 * the 7.X property table does not name. Each ConvertObsolete overload generates an empty root and
 * a canvas node, copies identity and type fields from the 6.X node, imports the canvas children
 * and nests the canvas under the root.
 */
using System;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using static jaltaRen.Xml.Utilities.Workflow.Schemas.Constants7X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    /// <summary>
    /// The 8.X root is distinguished from 7.X only by an attribute value naming
    /// Elderix.Routing.Workflow, usually a namespace declaration such as mrwcm or mrwai.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("Activity", "http://schemas.microsoft.com/netfx/2009/xaml/activities"), PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"), PFXmlNamespace("pfIgnorable", "http://schemas.openxmlformats.org/markup-compatibility/2006"), PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation"), PFXmlNamespace("sap", "http://schemas.microsoft.com/netfx/2009/xaml/activities/presentation"), PFXmlNamespace("sads", "http://schemas.microsoft.com/netfx/2010/xaml/activities/debugger"), PFXmlNamespace("mrwcm", "clr-namespace:Elderix.Routing.Workflow.Common.Media;assembly=jaltaRen.Framework.ContactCenterManagement"), PFXmlNamespace("mrwai", "clr-namespace:Elderix.Routing.Workflow.Activities.Interfaces;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class RootActivitySchema8000 : RootActivitySchema7000
    {
        /// <summary>
        /// Add runs first and the three Update calls follow; each Update names
        /// RootActivitySchema8000 as the type whose entries it changes.
        /// </summary>
        public RootActivitySchema8000()
        {
            Add<RootActivitySchema8000>();
            Update<RootActivitySchema8000>(RootActivitySchema7000.Class, RootActivitySchema7000.Class, Transformations.PassThroughValue);
            // Ignorable holds a space-separated list of prefixes, as markup compatibility expects.
            // The 8.X value names the three designer prefixes declared on this class, where 7.X
            // declares only sap. The lambda ignores its argument and returns the same string every
            // time.
            Update<RootActivitySchema8000>(Ignoreable, c => "sap sap2010 sads ");
            // Members keeps its name but takes MembersDefaultValue8000, whose MediaRecord property
            // type uses the mrwcm prefix instead of prwcm.
            Update<RootActivitySchema8000>(Members, Members, MembersDefaultValue8000);
        }

        /// <summary>
        /// Works from the original node, not the processed one, and adds to processed the children
        /// of the original that the 7.X property table does not name.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // mXmlProperties is keyed by schema type and then by property local name. Because this
            // reads the 7.X table rather than this class's own, only names known to 7.X are
            // filtered out.
            var baseProperties = mXmlProperties[typeof(RootActivitySchema7000)];
            // A property element such as Activity.Members splits to Members, which is a 7.X key,
            // so it is skipped. A child such as WorkflowCanvas has no dot, keeps its whole name
            // and is copied unless that name is a key. Text and comment nodes are XmlNode too and
            // go through the same test.
            foreach (var node in original.ChildNodes.OfType<XmlNode>().Where(n => n != null && baseProperties.ContainsKey(n.LocalName.Split('.').Last()) == false))
            {
                // The deep clone carries the whole subtree, attributes and descendants included,
                // and leaves the original tree unchanged.
                processed.AppendChild(node.CloneNode(true));
            }
        }
        /// <summary>
        /// Example: an Activity root declaring xmlns:mrwcm with a clr-namespace value containing
        /// Elderix.Routing.Workflow matches here. The same root declaring only prwcm matches the
        /// 7.X class instead, because namespace declarations appear in the DOM attribute
        /// collection.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node))
                return node.Attributes.OfType<XmlAttribute>().Any(a => a.Value.Contains("Elderix.Routing.Workflow"));

            return false;
        }

        /// <summary>
        /// Builds x:Property with Name MediaRecord and Type InArgument(mrwcm:IMediaRecord) in the
        /// owner document of the given node, so it can be appended there without an import.
        /// </summary>
        private static Func<XmlNode, XmlProcessContext, XmlNode> MembersDefaultValue8000 = (property, context) =>
        {
            var media = property.OwnerDocument.CreateElement("x", "Property", "http://schemas.microsoft.com/winfx/2006/xaml");
            media.SetAttribute("Name", "MediaRecord");
            media.SetAttribute("Type", "InArgument(mrwcm:IMediaRecord)");
            return media;
        };
    }

    /// <summary>
    /// Implements IMakeObsolete for each of the three 6.X telephony roots; the ConvertObsolete
    /// overloads below turn those nodes into this root.
    /// </summary>
    [PFXmlVersion("7.X")]
    [PFXmlName("Activity", "http://schemas.microsoft.com/netfx/2009/xaml/activities"), PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"), PFXmlNamespace("pfIgnorable", "http://schemas.openxmlformats.org/markup-compatibility/2006"), PFXmlNamespace("sap", "http://schemas.microsoft.com/netfx/2009/xaml/activities/presentation"), PFXmlNamespace("prwcm", "clr-namespace:jaltaRen.Routing.Workflow.Common.Media;assembly=jaltaRen.Routing.Workflow.Common"), PFXmlNamespace("prwai", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Interfaces;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class RootActivitySchema7000 : PFXmlSchema, IMakeObsolete<TelephonyCallflowSchema6000>, IMakeObsolete, IMakeObsolete<TelephonySubroutineSchema6000>, IMakeObsolete<TelephonyOutboundSchema6000>
    {
        public RootActivitySchema7000()
        {
            Add<RootActivitySchema7000>();
        }
        /// <summary>
        /// A root with no attributes also matches here, since All over an empty set is true. This
        /// keeps the 7.X and 8.X tests exact complements for a matching name.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node))
                return node.Attributes.OfType<XmlAttribute>().All(a => !a.Value.Contains("Elderix.Routing.Workflow"));

            return false;
        }
        /// <summary>
        /// Does nothing, so unlike the 8.X override, no children of the original are copied at this
        /// stage.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
        }

        /// <summary>
        /// The root and canvas are created in context.CurrentDocument. Children are brought in with
        /// a deep ImportNode so that they are owned by that document, as AppendChild requires when
        /// the source belongs to another document.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, TelephonyCallflowSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            XmlNode result = null;
            result = GenerateNode(context.CurrentDocument, context);

            var innerNode = PFXmlSchema.GetInstance<WorkflowCanvasSchema7005>().GenerateNode(context.CurrentDocument, context);
            // Field mapping: WorkflowID becomes ID, x:Name becomes SystemName and WorkflowName
            // becomes DisplayName.
            WorkflowCanvasSchema7005.ID[innerNode].Value = TelephonyCallflowSchema6000.WorkflowID[obsolete].Value;
            WorkflowCanvasSchema7005.SystemName[innerNode].Value = TelephonyCallflowSchema6000.Name[obsolete].Value;
            WorkflowCanvasSchema7005.DisplayName[innerNode].Value = TelephonyCallflowSchema6000.WorkflowName[obsolete].Value;
            var type = TelephonyCallflowSchema6000.Type[obsolete].Value;
            // Adds the WorkflowType_ prefix that WorkflowCanvasSchema7005.IsMatch looks for, and
            // folds Management into Voice. Management gives WorkflowType_Voice, and Outbound gives
            // WorkflowType_Outbound.
            WorkflowCanvasSchema7005.Type[innerNode].Value = $"WorkflowType_{(type == "Management" ? "Voice" : type)}";
            WorkflowCanvasSchema7005.EnableValidationRule[innerNode].Value = TelephonyCallflowSchema6000.EnableValidationRule[obsolete].Value;

            // ProcessCanvasChildren picks which children of the 6.X node become canvas activities;
            // each is imported deep and appended under Activities in the order returned.
            foreach (var childNode in Constants7X.Transformations.ProcessCanvasChildren(obsolete))
                WorkflowCanvasSchema7005.Activities[innerNode].AppendChild(context.CurrentDocument.ImportNode(childNode, deep: true));

            result.AppendChild(innerNode);
            return result;
        }
        /// <summary>
        /// Chooses the canvas schema by the subroutine's Type: Outbound gets an
        /// OutboundWorkflowCanvasSchema7000 canvas, and Voice or any other value gets a
        /// WorkflowCanvasSchema7005 canvas. Type is only prefixed, never remapped, so Management
        /// gives WorkflowType_Management here.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, TelephonySubroutineSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            XmlNode result = null;
            result = GenerateNode(context.CurrentDocument, context);

            var type = TelephonySubroutineSchema6000.Type[obsolete].Value;
            // The comparison is case-sensitive, so a value such as voice goes to the final branch,
            // which builds the same 7005 canvas as this one.
            if (type == "Voice")
            {
                var innerNode = PFXmlSchema.GetInstance<WorkflowCanvasSchema7005>().GenerateNode(context.CurrentDocument, context);
                WorkflowCanvasSchema7005.ID[innerNode].Value = TelephonySubroutineSchema6000.WorkflowID[obsolete].Value;
                WorkflowCanvasSchema7005.SystemName[innerNode].Value = TelephonySubroutineSchema6000.Name[obsolete].Value;
                WorkflowCanvasSchema7005.DisplayName[innerNode].Value = TelephonySubroutineSchema6000.WorkflowName[obsolete].Value;
                WorkflowCanvasSchema7005.Type[innerNode].Value = $"WorkflowType_{TelephonySubroutineSchema6000.Type[obsolete].Value}";
                WorkflowCanvasSchema7005.EnableValidationRule[innerNode].Value = TelephonySubroutineSchema6000.EnableValidationRule[obsolete].Value;

                foreach (var childNode in Constants7X.Transformations.ProcessCanvasChildren(obsolete))
                    WorkflowCanvasSchema7005.Activities[innerNode].AppendChild(context.CurrentDocument.ImportNode(childNode, true));

                result.AppendChild(innerNode);
            }
            else if (type == "Outbound")
            {
                // Same field mapping as the other branches, applied to the outbound canvas
                // schema's properties; ContinuouslyExecute is not copied in this overload.
                var innerNode = PFXmlSchema.GetInstance<OutboundWorkflowCanvasSchema7000>().GenerateNode(context.CurrentDocument, context);
                OutboundWorkflowCanvasSchema7000.ID[innerNode].Value = TelephonySubroutineSchema6000.WorkflowID[obsolete].Value;
                OutboundWorkflowCanvasSchema7000.SystemName[innerNode].Value = TelephonySubroutineSchema6000.Name[obsolete].Value;
                OutboundWorkflowCanvasSchema7000.DisplayName[innerNode].Value = TelephonySubroutineSchema6000.WorkflowName[obsolete].Value;
                OutboundWorkflowCanvasSchema7000.Type[innerNode].Value = $"WorkflowType_{TelephonySubroutineSchema6000.Type[obsolete].Value}";
                OutboundWorkflowCanvasSchema7000.EnableValidationRule[innerNode].Value = TelephonySubroutineSchema6000.EnableValidationRule[obsolete].Value;

                foreach (var childNode in Constants7X.Transformations.ProcessCanvasChildren(obsolete))
                    OutboundWorkflowCanvasSchema7000.Activities[innerNode].AppendChild(context.CurrentDocument.ImportNode(childNode, deep: true));

                result.AppendChild(innerNode);
            }
            else
            {
                var innerNode = PFXmlSchema.GetInstance<WorkflowCanvasSchema7005>().GenerateNode(context.CurrentDocument, context);
                WorkflowCanvasSchema7005.ID[innerNode].Value = TelephonySubroutineSchema6000.WorkflowID[obsolete].Value;
                WorkflowCanvasSchema7005.SystemName[innerNode].Value = TelephonySubroutineSchema6000.Name[obsolete].Value;
                WorkflowCanvasSchema7005.DisplayName[innerNode].Value = TelephonySubroutineSchema6000.WorkflowName[obsolete].Value;
                WorkflowCanvasSchema7005.Type[innerNode].Value = $"WorkflowType_{TelephonySubroutineSchema6000.Type[obsolete].Value}";
                WorkflowCanvasSchema7005.EnableValidationRule[innerNode].Value = TelephonySubroutineSchema6000.EnableValidationRule[obsolete].Value;

                foreach (var childNode in Constants7X.Transformations.ProcessCanvasChildren(obsolete))
                    WorkflowCanvasSchema7005.Activities[innerNode].AppendChild(context.CurrentDocument.ImportNode(childNode, deep: true));

                result.AppendChild(innerNode);
            }

            return result;
        }
        /// <summary>
        /// Takes the base schema type and dispatches on its runtime type to the matching typed
        /// overload. Any other schema yields a bare generated root with no canvas and no data from
        /// the obsolete node.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context) 
        {
            if (obsoleteSchema is TelephonyCallflowSchema6000)
                return ConvertObsolete(obsolete, obsoleteSchema as TelephonyCallflowSchema6000, context);

            if (obsoleteSchema is TelephonySubroutineSchema6000)
                return ConvertObsolete(obsolete, obsoleteSchema as TelephonySubroutineSchema6000, context);

            if (obsoleteSchema is TelephonyOutboundSchema6000)
                return ConvertObsolete(obsolete, obsoleteSchema as TelephonyOutboundSchema6000, context);

            return GenerateNode(context.CurrentDocument, context);
        }

        /// <summary>
        /// Builds an outbound canvas and copies Type as it stands, with no WorkflowType_ prefix
        /// added. It also carries over ContinuouslyExecute, which the subroutine overload does not.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, TelephonyOutboundSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            XmlNode result = null;
            result = GenerateNode(context.CurrentDocument, context);

            var innerNode = PFXmlSchema.GetInstance<OutboundWorkflowCanvasSchema7000>().GenerateNode(context.CurrentDocument, context);
            OutboundWorkflowCanvasSchema7000.ID[innerNode].Value = TelephonyOutboundSchema6000.WorkflowID[obsolete].Value;
            OutboundWorkflowCanvasSchema7000.SystemName[innerNode].Value = TelephonyOutboundSchema6000.Name[obsolete].Value;
            OutboundWorkflowCanvasSchema7000.DisplayName[innerNode].Value = TelephonyOutboundSchema6000.WorkflowName[obsolete].Value;
            OutboundWorkflowCanvasSchema7000.Type[innerNode].Value = TelephonyOutboundSchema6000.Type[obsolete].Value;
            OutboundWorkflowCanvasSchema7000.EnableValidationRule[innerNode].Value = TelephonyOutboundSchema6000.EnableValidationRule[obsolete].Value;
            OutboundWorkflowCanvasSchema7000.ContinuouslyExecute[innerNode].Value = TelephonyOutboundSchema6000.ContinuouslyExecute[obsolete].Value;

            foreach (var childNode in Constants7X.Transformations.ProcessCanvasChildren(obsolete))
                OutboundWorkflowCanvasSchema7000.Activities[innerNode].AppendChild(context.CurrentDocument.ImportNode(childNode, deep: true));

            result.AppendChild(innerNode);

            return result;
        }

        /// <summary>
        /// 7.X Members default: x:Property MediaRecord typed InArgument(prwcm:IMediaRecord), where
        /// prwcm is the prefix declared on this class.
        /// </summary>
        private static Func<XmlNode, XmlProcessContext, object> MembersDefaultValue = (property, context) =>
        {
            var media = property.OwnerDocument.CreateElement("x", "Property", "http://schemas.microsoft.com/winfx/2006/xaml");
            media.SetAttribute("Name", "MediaRecord");
            media.SetAttribute("Type", "InArgument(prwcm:IMediaRecord)");
            return media;
        };

        /// <summary>
        /// The default Ignorable lists only sap, the one designer prefix declared on the 7.X class;
        /// the trailing space is part of the value.
        /// </summary>
        public static XmlProperty Ignoreable = XmlProperty.Generate("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006", "sap ");
        /// <summary>
        /// A static initialiser runs once per type, so this Guid is computed a single time and
        /// shared by every root generated from this default, not made fresh for each document.
        /// </summary>
        public static XmlProperty Class = XmlProperty.Generate("Class", Constants7X.Namespaces.x.NamespaceUri, Guid.NewGuid().ToString());
        /// <summary>
        /// Written as a child element, per XmlNodeFormat.Element, whose default comes from
        /// MembersDefaultValue.
        /// </summary>
        public static XmlProperty Members = XmlProperty.Generate("Members", Constants7X.Namespaces.x.NamespaceUri, MembersDefaultValue, XmlNodeFormat.Element);
    }


    /// <summary>
    /// 6.X TelephonyCallflow root. PFXmlMadeObsoleteBy links it to RootActivitySchema7000, whose
    /// ConvertObsolete overload for this type rebuilds it as an Activity root with a canvas.
    /// </summary>
    [PFXmlMadeObsoleteBy(typeof(RootActivitySchema7000))]
    [PFXmlVersion("6.X")]
    [PFXmlName("TelephonyCallflow", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow"), PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow"), PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml"), PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities"), PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Branch;Assembly=jaltaRen.Ivr.Workflow")]
    public class TelephonyCallflowSchema6000 : PFXmlSchema
    {
        public TelephonyCallflowSchema6000()
        {
            Add<TelephonyCallflowSchema6000>();
        }

        public override bool IsMatch(XmlNode node)
        {
            return base.IsMatch(node);
        }

        /// <summary>
        /// Name is the only property here given the x namespace, and ConvertObsolete reads it as
        /// SystemName; the others are generated without a namespace argument.
        /// </summary>
        public static XmlProperty Name = XmlProperty.Generate("Name", Constants7X.Namespaces.x.NamespaceUri, string.Empty);
        public static XmlProperty SystemName = XmlProperty.Generate("SystemName", "TelephonyCallflow");
        public static XmlProperty Type = XmlProperty.Generate("Type", "Voice");
        public static XmlProperty WorkflowName = XmlProperty.Generate("WorkflowName", string.Empty);
        public static XmlProperty Description = XmlProperty.Generate("Description", string.Empty);
        /// <summary>
        /// WorkflowID and the two timestamp defaults are evaluated once, when the type's static
        /// fields initialise, so every node generated from these defaults shares the same values.
        /// </summary>
        public static XmlProperty WorkflowID = XmlProperty.Generate("WorkflowID", Guid.NewGuid().ToString());
        public static XmlProperty LastModifiedOn = XmlProperty.Generate("LastModifiedOn", DateTime.Now.ToString());
        public static XmlProperty CreatedOn = XmlProperty.Generate("CreatedOn", DateTime.Now.ToString());
        public static XmlProperty LastModifiedBy = XmlProperty.Generate("LastModifiedBy", string.Empty);
        public static XmlProperty CreatedBy = XmlProperty.Generate("CreatedBy", string.Empty);
        public static XmlProperty Enabled = XmlProperty.Generate("Enabled", false.ToString());
        public static XmlProperty EnableValidationRule = XmlProperty.Generate("EnableValidationRule", true.ToString());
        public static XmlProperty Publish = XmlProperty.Generate("Publish", false.ToString());
    }
}
