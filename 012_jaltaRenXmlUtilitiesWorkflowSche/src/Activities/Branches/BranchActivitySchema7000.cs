/*
 * Describes the 7.X Branch activity element and converts eight 6.X branch element kinds into it.
 * The untyped ConvertObsolete tests the obsolete schema's runtime type and forwards to the
 * matching typed overload. Each typed overload creates a fresh Branch node in
 * context.CurrentDocument through GenerateNode and copies ID, Name as SystemName, FriendlyName as
 * DisplayName, the four created/modified values and IsReportable from the old node; only the fault
 * overload also carries a Condition child across. PreProcess copies children of the original that
 * fall outside the generic PFXmlSchema group into the Activities container. ChildrenToProcess adds
 * the Bookmark, Condition and Activities nodes to the nodes the base class selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
{
    /// <summary>
    /// Utility class for serializing BranchActivity.
    /// </summary>
    [PFXmlVersion("7.X")]
    [PFXmlName("Branch", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class BranchActivitySchema7000 : PFXmlSchema, IMakeObsolete<FaultBranchSchema6000>, IMakeObsolete<SuccessBranchSchema6000>, IMakeObsolete<TimeoutBranchSchema6000>, IMakeObsolete<InvalidBranchSchema6000>, IMakeObsolete<BusyBranchSchema6000>, IMakeObsolete<NormalModeBranchSchema6000>, IMakeObsolete<jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000>, IMakeObsolete<ReportableSuccessBranchSchema6000>
    {
        /// <summary>
        /// Initializes a new instance of BranchActivity Schema.
        /// </summary>
        public BranchActivitySchema7000()
        {
            // Passes its own type to Add, the same pattern every schema constructor in these files
            // follows with its own class.
            this.Add<BranchActivitySchema7000>();
        }

        /// <summary>
        /// Properties of the activity.
        /// </summary>
        public static XmlProperty
            ID = Constants7X.Properties.ID,
            SystemName = Constants7X.Properties.SystemName,
            DisplayName = Constants7X.Properties.DisplayName,
            Bookmark = Constants7X.Properties.Bookmark,
            LastModifiedOn = Constants7X.Properties.LastModifiedOn,
            CreatedOn = Constants7X.Properties.CreatedOn,
            LastModifiedBy = Constants7X.Properties.LastModifiedBy,
            CreatedBy = Constants7X.Properties.CreatedBy,
            EnableValidationRule = Constants7X.Properties.EnableValidationRule,
            Condition = Constants7X.Properties.Condition,
            ContinuouslyExecute = Constants7X.Properties.ContinuouslyExecute,
            Activities = Constants7X.Properties.Activities,
            Timeout = Constants7X.Properties.Timeout,
            MediaRecord = Constants7X.Properties.MediaRecord,
            IsReportable = Constants7X.Properties.IsReportable,
            AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Select child nodes to process.
        /// </summary>
        /// <param name="converted">Converted Xaml element.</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Enumerator.</returns>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // The three indexers run right away while the list is built, but the merge runs only
            // when the caller enumerates. Union keeps the base selection first and then appends
            // Bookmark, Condition and Activities. Because XmlNode uses reference equality, a node
            // the base already returned is not listed twice.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> { Bookmark[converted], Condition[converted], Activities[converted] });
        }

        /// <summary>
        /// See PFXmlSchema.PreProcess.
        /// </summary>
        /// <param name="converted">See PFXmlSchema.PreProcess.</param>
        /// <param name="original">See PFXmlSchema.PreProcess.</param>
        /// <param name="context">See PFXmlSchema.PreProcess.</param>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            // Groups the original's children by schema type and keeps only the entry keyed by the
            // generic PFXmlSchema type, which also takes the group whose key was null. Example:
            // child A with a null key and children B and C with specific schema types leave only
            // the group {A} here.
            var schemaNodes = original.ChildNodes
                .OfType<XmlNode>()
                .GroupBySchemaType()
                .ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema))
                .Where(kvp => kvp.Key == typeof(PFXmlSchema));
            // Walks the children again in document order, so the imported nodes keep their
            // original sequence under Activities.
            foreach (var child in original.ChildNodes.OfType<XmlNode>())
            {
                // Dictionary keys are unique, so schemaNodes has at most one entry and this is a
                // single Contains check. In the example, B and C pass the test and A is skipped.
                if (!schemaNodes.Any(p => p.Value.Contains(child)))
                {
                    // A node from the original document cannot be appended to the converted one
                    // directly. ImportNode with deep set to true copies the child and its whole
                    // subtree into the converted document, and the original child stays where it
                    // was.
                    Activities[converted].AppendChild(converted.OwnerDocument.ImportNode(child, true));
                }
            } // foreach
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context)
        {
            // The type tests run in this order and the first match wins. The cast picks the
            // compile-time overload for that schema class, so the call goes to the typed method
            // instead of back into this one.
            if(obsoleteSchema is FaultBranchSchema6000) return ConvertObsolete(obsolete, obsoleteSchema as FaultBranchSchema6000, context);
            if(obsoleteSchema is SuccessBranchSchema6000) return ConvertObsolete(obsolete, obsoleteSchema as SuccessBranchSchema6000, context);
            if(obsoleteSchema is TimeoutBranchSchema6000) return ConvertObsolete(obsolete, obsoleteSchema as TimeoutBranchSchema6000, context);
            if(obsoleteSchema is InvalidBranchSchema6000) return ConvertObsolete(obsolete, obsoleteSchema as InvalidBranchSchema6000, context);
            if(obsoleteSchema is BusyBranchSchema6000) return ConvertObsolete(obsolete, obsoleteSchema as BusyBranchSchema6000, context);
            if(obsoleteSchema is NormalModeBranchSchema6000) return ConvertObsolete(obsolete, obsoleteSchema as NormalModeBranchSchema6000, context);
            if(obsoleteSchema is jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000) return ConvertObsolete(obsolete, obsoleteSchema as jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000, context);
            if(obsoleteSchema is ReportableSuccessBranchSchema6000) return ConvertObsolete(obsolete, obsoleteSchema as ReportableSuccessBranchSchema6000, context);
            // Any other schema, null included, fails every is test and yields null, so callers
            // must handle a conversion that produced nothing.
            return null;
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, FaultBranchSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            // The new node belongs to the conversion's current document, not to the obsolete
            // node's document, which is why the Condition content below is imported rather than
            // moved.
            var converted = GenerateNode(context.CurrentDocument, context);
            // Old Name and FriendlyName become SystemName and DisplayName. Description, IsDirty
            // and MaskBranchResult have no target and are dropped, and Bookmark, Activities and
            // the other 7.X properties keep whatever GenerateNode gave them.
            ID[converted].Value = FaultBranchSchema6000.ID[obsolete].Value;
            SystemName[converted].Value = FaultBranchSchema6000.Name[obsolete].Value;
            DisplayName[converted].Value = FaultBranchSchema6000.FriendlyName[obsolete].Value;
            LastModifiedOn[converted].Value = FaultBranchSchema6000.LastModifiedOn[obsolete].Value;
            CreatedOn[converted].Value = FaultBranchSchema6000.CreatedOn[obsolete].Value;
            LastModifiedBy[converted].Value = FaultBranchSchema6000.LastModifiedBy[obsolete].Value;
            CreatedBy[converted].Value = FaultBranchSchema6000.CreatedBy[obsolete].Value;
            IsReportable[converted].Value = FaultBranchSchema6000.IsReportable[obsolete].Value;
            // This mutates the input: the obsolete node's Condition attribute is removed before
            // Condition[obsolete] is read, and the attribute's text is not copied anywhere.
            obsolete.Attributes.Remove(obsolete.Attributes["Condition"]);
            // When the old Condition yields a node, only its first child is deep-imported under
            // the new Condition, and any further children are not carried over. An old node with
            // no Condition adds nothing.
            if (FaultBranchSchema6000.Condition[obsolete] != null) { Condition[converted].AppendChild(converted.OwnerDocument.ImportNode(FaultBranchSchema6000.Condition[obsolete].FirstChild, true)); }
            return converted;
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, SuccessBranchSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            // A success branch copies the same eight values as the fault overload. Its Condition
            // is never read, so nothing is placed into the new Condition.
            var converted = GenerateNode(context.CurrentDocument, context);
            ID[converted].Value = SuccessBranchSchema6000.ID[obsolete].Value;
            SystemName[converted].Value = SuccessBranchSchema6000.Name[obsolete].Value;
            DisplayName[converted].Value = SuccessBranchSchema6000.FriendlyName[obsolete].Value;
            LastModifiedOn[converted].Value = SuccessBranchSchema6000.LastModifiedOn[obsolete].Value;
            CreatedOn[converted].Value = SuccessBranchSchema6000.CreatedOn[obsolete].Value;
            LastModifiedBy[converted].Value = SuccessBranchSchema6000.LastModifiedBy[obsolete].Value;
            CreatedBy[converted].Value = SuccessBranchSchema6000.CreatedBy[obsolete].Value;
            IsReportable[converted].Value = SuccessBranchSchema6000.IsReportable[obsolete].Value;
            return converted;
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, TimeoutBranchSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            // A timeout branch uses the same eight-value copy. Its Condition and MaskBranchResult
            // are left unread.
            var converted = GenerateNode(context.CurrentDocument, context);
            ID[converted].Value = TimeoutBranchSchema6000.ID[obsolete].Value;
            SystemName[converted].Value = TimeoutBranchSchema6000.Name[obsolete].Value;
            DisplayName[converted].Value = TimeoutBranchSchema6000.FriendlyName[obsolete].Value;
            LastModifiedOn[converted].Value = TimeoutBranchSchema6000.LastModifiedOn[obsolete].Value;
            CreatedOn[converted].Value = TimeoutBranchSchema6000.CreatedOn[obsolete].Value;
            LastModifiedBy[converted].Value = TimeoutBranchSchema6000.LastModifiedBy[obsolete].Value;
            CreatedBy[converted].Value = TimeoutBranchSchema6000.CreatedBy[obsolete].Value;
            IsReportable[converted].Value = TimeoutBranchSchema6000.IsReportable[obsolete].Value;
            return converted;
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, InvalidBranchSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            // An invalid branch maps exactly like the success and timeout branches, with no
            // Condition handling.
            var converted = GenerateNode(context.CurrentDocument, context);
            ID[converted].Value = InvalidBranchSchema6000.ID[obsolete].Value;
            SystemName[converted].Value = InvalidBranchSchema6000.Name[obsolete].Value;
            DisplayName[converted].Value = InvalidBranchSchema6000.FriendlyName[obsolete].Value;
            LastModifiedOn[converted].Value = InvalidBranchSchema6000.LastModifiedOn[obsolete].Value;
            CreatedOn[converted].Value = InvalidBranchSchema6000.CreatedOn[obsolete].Value;
            LastModifiedBy[converted].Value = InvalidBranchSchema6000.LastModifiedBy[obsolete].Value;
            CreatedBy[converted].Value = InvalidBranchSchema6000.CreatedBy[obsolete].Value;
            IsReportable[converted].Value = InvalidBranchSchema6000.IsReportable[obsolete].Value;
            return converted;
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, BusyBranchSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            // A busy branch is converted by the same copy and does not touch the input node.
            var converted = GenerateNode(context.CurrentDocument, context);
            ID[converted].Value = BusyBranchSchema6000.ID[obsolete].Value;
            SystemName[converted].Value = BusyBranchSchema6000.Name[obsolete].Value;
            DisplayName[converted].Value = BusyBranchSchema6000.FriendlyName[obsolete].Value;
            LastModifiedOn[converted].Value = BusyBranchSchema6000.LastModifiedOn[obsolete].Value;
            CreatedOn[converted].Value = BusyBranchSchema6000.CreatedOn[obsolete].Value;
            LastModifiedBy[converted].Value = BusyBranchSchema6000.LastModifiedBy[obsolete].Value;
            CreatedBy[converted].Value = BusyBranchSchema6000.CreatedBy[obsolete].Value;
            IsReportable[converted].Value = BusyBranchSchema6000.IsReportable[obsolete].Value;
            return converted;
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, NormalModeBranchSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            // A normal-mode branch follows the same mapping. Unlike the fault overload, it leaves
            // the obsolete node's attributes unchanged.
            var converted = GenerateNode(context.CurrentDocument, context);
            ID[converted].Value = NormalModeBranchSchema6000.ID[obsolete].Value;
            SystemName[converted].Value = NormalModeBranchSchema6000.Name[obsolete].Value;
            DisplayName[converted].Value = NormalModeBranchSchema6000.FriendlyName[obsolete].Value;
            LastModifiedOn[converted].Value = NormalModeBranchSchema6000.LastModifiedOn[obsolete].Value;
            CreatedOn[converted].Value = NormalModeBranchSchema6000.CreatedOn[obsolete].Value;
            LastModifiedBy[converted].Value = NormalModeBranchSchema6000.LastModifiedBy[obsolete].Value;
            CreatedBy[converted].Value = NormalModeBranchSchema6000.CreatedBy[obsolete].Value;
            IsReportable[converted].Value = NormalModeBranchSchema6000.IsReportable[obsolete].Value;
            return converted;
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            var converted = GenerateNode(context.CurrentDocument, context);
            // The parentheses only group the fully qualified static property, so the lookup works
            // as in the other overloads.
            ID[converted].Value = (jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000.ID)[obsolete].Value;
            SystemName[converted].Value = (jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000.Name)[obsolete].Value;
            DisplayName[converted].Value = (jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000.FriendlyName)[obsolete].Value;
            LastModifiedOn[converted].Value = (jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000.LastModifiedOn)[obsolete].Value;
            CreatedOn[converted].Value = (jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000.CreatedOn)[obsolete].Value;
            LastModifiedBy[converted].Value = (jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000.LastModifiedBy)[obsolete].Value;
            CreatedBy[converted].Value = (jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000.CreatedBy)[obsolete].Value;
            IsReportable[converted].Value = (jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite.ActivityBranchDBSuccessSchema6000.IsReportable)[obsolete].Value;
            return converted;
        }

        /// <summary>
        /// Convert from obsolete schema.
        /// </summary>
        /// <param name="obsolete">Target XmlNode</param>
        /// <param name="obsoleteSchema">Source schema</param>
        /// <param name="context">Context of Xaml conversion.</param>
        /// <returns>Converted Xaml element.</returns>
        public XmlNode ConvertObsolete(XmlNode obsolete, ReportableSuccessBranchSchema6000 obsoleteSchema, XmlConversionContext context)
        {
            // A reportable success branch maps the same way. IsReportable is copied from the old
            // node rather than set on, so the stored value decides.
            var converted = GenerateNode(context.CurrentDocument, context);
            ID[converted].Value = ReportableSuccessBranchSchema6000.ID[obsolete].Value;
            SystemName[converted].Value = ReportableSuccessBranchSchema6000.Name[obsolete].Value;
            DisplayName[converted].Value = ReportableSuccessBranchSchema6000.FriendlyName[obsolete].Value;
            LastModifiedOn[converted].Value = ReportableSuccessBranchSchema6000.LastModifiedOn[obsolete].Value;
            CreatedOn[converted].Value = ReportableSuccessBranchSchema6000.CreatedOn[obsolete].Value;
            LastModifiedBy[converted].Value = ReportableSuccessBranchSchema6000.LastModifiedBy[obsolete].Value;
            CreatedBy[converted].Value = ReportableSuccessBranchSchema6000.CreatedBy[obsolete].Value;
            IsReportable[converted].Value = ReportableSuccessBranchSchema6000.IsReportable[obsolete].Value;
            return converted;
        }
    }
} // jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches
