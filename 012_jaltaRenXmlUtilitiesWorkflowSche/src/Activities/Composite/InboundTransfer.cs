using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// Schema for the 7.X activity with dynamic child branches, built only from shared 6X and 7X
    /// property definitions and not part of the transfer inheritance chain.
    /// </summary>
    [PFXmlVersion("7.X")]
    [PFXmlName("ToActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ToActivitySchema7000 : PFXmlSchema
    {
        /// <summary>
        /// The static XmlProperty fields are the property set that
        /// Add&lt;ToActivitySchema7000&gt;() registers in the constructor, so a new field here
        /// becomes part of the schema.
        /// </summary>
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
        public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Registers the static properties above once the base constructor has run.
        /// </summary>
        public ToActivitySchema7000() : base()
        {
            Add<ToActivitySchema7000>();
        }

        /// <summary>
        /// Adds the bookmark, child branch and no-match branch nodes of the converted element to
        /// the children the base would process, so those nested activities are visited too. Union
        /// drops a node that the base list already holds.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted], ChildBranches[converted], NoMatchBranch[converted] });
        }
    }

    [PFXmlVersion("8.X")]
    [PFXmlName("TransferActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class TransferActivitySchema8000 : TransferActivitySchema7006
    {
        public TransferActivitySchema8000() : base()
        {
            // Each Update takes the property twice, as the target and as the source, so the value
            // is carried across unchanged in name and passed through the given transformation.
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.ID,
                TransferActivitySchema6000.ID,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.SystemName,
                TransferActivitySchema7005.SystemName,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.DisplayName,
                TransferActivitySchema7005.DisplayName,
                Transformations.PassThroughValue);
            // The one mapping that differs in kind from 7006: the bookmark goes through the 8X
            // reference transform instead of being passed through as a whole node.
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.Bookmark,
                TransferActivitySchema7005.Bookmark,
                Constants8X.Transformations.BookmarkReferenceTransform);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.MediaRecord,
                TransferActivitySchema7005.MediaRecord,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.LastModifiedOn,
                TransferActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.LastModifiedBy,
                TransferActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.CreatedOn,
                TransferActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.CreatedBy,
                TransferActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);
            // ExternalTransfer and CampOnBusy are kept as booleans, with false given to the
            // boolean transform.
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.ExternalTransfer,
                TransferActivitySchema6000.ExternalTransfer,
                Transformations.PassThroughBool(false));
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.DestinationType,
                TransferActivitySchema6000.DestinationType,
                Transformations.PassThroughValueOrDefault("String"));
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.Destination,
                TransferActivitySchema6000.Destination,
                Transformations.PassThroughValue);
            // DestinationRefId goes through the Guid transform, which is given a fallback
            // function.
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.DestinationRefId,
                TransferActivitySchema6000.DestinationRefId,
                Transformations.PassThroughGuid(c => Guid.Empty));
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.TransferType,
                TransferActivitySchema6000.TransferType,
                Transformations.PassThroughValueOrDefault("Blind"));
            Update<TransferActivitySchema8000>(
                TransferActivitySchema6000.CampOnBusy,
                TransferActivitySchema6000.CampOnBusy,
                Transformations.PassThroughBool(false));
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.SwitchTimeout,
                TransferActivitySchema7005.SwitchTimeout,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.ChildReportingEnabled,
                TransferActivitySchema7005.ChildReportingEnabled,
                Transformations.PassThroughBool(false));
            // The three branch properties are passed through as nodes, so their nested activity
            // trees are carried over rather than rebuilt.
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.AbandonedBranch,
                TransferActivitySchema7005.AbandonedBranch,
                Transformations.PassThroughNode);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.SuccessBranch,
                TransferActivitySchema7005.SuccessBranch,
                Transformations.PassThroughNode);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.FailureBranch,
                TransferActivitySchema7005.FailureBranch,
                Transformations.PassThroughNode);
            Update<TransferActivitySchema8000>(
                TransferActivitySchema7005.AnnotationText,
                TransferActivitySchema7005.AnnotationText,
                Transformations.PassThroughValue);
        }

        public XmlNode ConvertObsolete(XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context)
        {
            return null;
        }
    }
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("TransferActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class TransferActivitySchema7006 : TransferActivitySchema7005
    {
        public TransferActivitySchema7006() : base()
        {
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.ID,
                TransferActivitySchema6000.ID,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.SystemName,
                TransferActivitySchema7005.SystemName,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.DisplayName,
                TransferActivitySchema7005.DisplayName,
                Transformations.PassThroughValue);
            // Bookmark is carried as a whole node here, and the 8.X schema later swaps in a
            // reference transform.
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.Bookmark,
                TransferActivitySchema7005.Bookmark,
                Transformations.PassThroughNode);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.MediaRecord,
                TransferActivitySchema7005.MediaRecord,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.LastModifiedOn,
                TransferActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.LastModifiedBy,
                TransferActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.CreatedOn,
                TransferActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.CreatedBy,
                TransferActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.ExternalTransfer,
                TransferActivitySchema6000.ExternalTransfer,
                Transformations.PassThroughBool(false));
            // DestinationType and TransferType are passed through with the fallbacks "String" and
            // "Blind".
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.DestinationType,
                TransferActivitySchema6000.DestinationType,
                Transformations.PassThroughValueOrDefault("String"));
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.Destination,
                TransferActivitySchema6000.Destination,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.DestinationRefId,
                TransferActivitySchema6000.DestinationRefId,
                Transformations.PassThroughGuid(c => Guid.Empty));
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.TransferType,
                TransferActivitySchema6000.TransferType,
                Transformations.PassThroughValueOrDefault("Blind"));
            Update<TransferActivitySchema7006>(
                TransferActivitySchema6000.CampOnBusy,
                TransferActivitySchema6000.CampOnBusy,
                Transformations.PassThroughBool(false));
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.SwitchTimeout,
                TransferActivitySchema7005.SwitchTimeout,
                Transformations.IntToTimeSpan(
                    TimeSpan.FromSeconds(10),
                    n => TimeSpan.FromSeconds(n)));
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.ChildReportingEnabled,
                TransferActivitySchema7005.ChildReportingEnabled,
                Transformations.PassThroughBool(false));
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.AbandonedBranch,
                TransferActivitySchema7005.AbandonedBranch,
                Transformations.PassThroughNode);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.SuccessBranch,
                TransferActivitySchema7005.SuccessBranch,
                Transformations.PassThroughNode);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.FailureBranch,
                TransferActivitySchema7005.FailureBranch,
                Transformations.PassThroughNode);
            Update<TransferActivitySchema7006>(
                TransferActivitySchema7005.AnnotationText,
                TransferActivitySchema7005.AnnotationText,
                Transformations.PassThroughValue);
        }

        /// <summary>
        /// Matches only a TransferActivity whose SwitchTimeout is not a plain integer but does
        /// parse as a TimeSpan.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            int _int;
            TimeSpan _timeSpan;
            if (XmlName.IsMatch(node) &&
                !int.TryParse(SwitchTimeout[node].Value, out _int) &&
                TimeSpan.TryParse(SwitchTimeout[node].Value, out _timeSpan))
            {
                return true;
            }
            return false;
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {

        }
    }
    /// <summary>
    /// First 7.X form of the transfer activity. It renames the 6X name properties, swaps the
    /// millisecond-free integer SwitchTimeout in for Timeout, and adds the three branch containers.
    /// </summary>
    [PFXmlVersion("7.0.0.5")]
    [PFXmlName("TransferActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class TransferActivitySchema7005 : TransferActivitySchema6000
    {
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty ChildReportingEnabled = Constants7X.Properties.ChildReportingEnabled;
        /// <summary>
        /// Unlike the shared 7X definitions, SwitchTimeout is generated here with "10" as its value
        /// when created.
        /// </summary>
        public static XmlProperty SwitchTimeout = XmlProperty.Generate("SwitchTimeout", "10");
        public static XmlProperty AbandonedBranch = Constants7X.Properties.AbandonedBranch;
        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Order matters in this constructor: the 6X properties dropped in 7X are removed first,
        /// then the static fields above are added, and only then does each Update link a new
        /// property to its 6X source.
        /// </summary>
        public TransferActivitySchema7005() : base()
        {
            // Remove properties not in the 7X schema.
            Remove<TransferActivitySchema7005>(
                XmlProperty.GetStaticXmlProperties<TransferActivitySchema6000>(this)
                    .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            // TransferPromptRefID, IsReportable and Timeout are removed by hand on top of the
            // shared removal list; IsReportable and Timeout still act as sources for the updates
            // below.
            Remove<TransferActivitySchema7005>(
                TransferActivitySchema6000.TransferPromptRefID);
            Remove<TransferActivitySchema7005>(
                TransferActivitySchema6000.IsReportable);
            Remove<TransferActivitySchema7005>(
                TransferActivitySchema6000.Timeout);

            // Add new or changed properties.
            Add<TransferActivitySchema7005>();

            // The first argument of Update is the 7X property and the second is the 6X property it
            // is read from.
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.ID,
                TransferActivitySchema6000.ID,
                Transformations.PassThroughValue);
            // SystemName and DisplayName take the values of the 6X Name and FriendlyName
            // properties.
            Update<TransferActivitySchema7005>(
                SystemName,
                TransferActivitySchema6000.Name,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7005>(
                DisplayName,
                TransferActivitySchema6000.FriendlyName,
                Transformations.PassThroughValue);
            // The old Timeout is divided by 1000 with integer division, so 30000 becomes 30 and
            // 1500 becomes 1; 10 is given as the first argument, the same as the SwitchTimeout
            // generated value.
            Update<TransferActivitySchema7005>(
                SwitchTimeout,
                TransferActivitySchema6000.Timeout,
                Transformations.PassThroughInt(10, i => i / 1000));
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.LastModifiedOn,
                TransferActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.LastModifiedBy,
                TransferActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.CreatedOn,
                TransferActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.CreatedBy,
                TransferActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);
            // The remaining transfer settings pass through as raw values, and only TransferType
            // and CampOnBusy get fallbacks here.
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.ExternalTransfer,
                TransferActivitySchema6000.ExternalTransfer,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.DestinationType,
                TransferActivitySchema6000.DestinationType,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.Destination,
                TransferActivitySchema6000.Destination,
                Transformations.PassThroughValue);
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.DestinationRefId,
                TransferActivitySchema6000.DestinationRefId,
                Transformations.PassThroughValue);
            // TransferType takes "Blind" as its fallback.
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.TransferType,
                TransferActivitySchema6000.TransferType,
                Transformations.PassThroughValueOrDefault("Blind"));
            Update<TransferActivitySchema7005>(
                TransferActivitySchema6000.CampOnBusy,
                TransferActivitySchema6000.CampOnBusy,
                Transformations.PassThroughBool(false));
            // ChildReportingEnabled takes its value from the 6X IsReportable flag, read as a
            // boolean with false as the fallback.
            Update<TransferActivitySchema7005>(
                ChildReportingEnabled,
                TransferActivitySchema6000.IsReportable,
                Transformations.PassThroughBool(false));
        }

        /// <summary>
        /// Adds the bookmark and the three branch nodes of the converted element to the base
        /// children, so the activities nested in each branch are processed as well.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>()
            {
                Bookmark[converted], SuccessBranch[converted], FailureBranch[converted], AbandonedBranch[converted]
            });
        }

        /// <summary>
        /// Matches a TransferActivity whose SwitchTimeout parses as an integer, such as "10". A
        /// time span text such as "00:00:10" fails, and that node is left to 7.0.0.6.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            int _int;
            if (XmlName.IsMatch(node) && int.TryParse(SwitchTimeout[node].Value, out _int))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the three 7X branches from the branch children of the 6X original, and appends
        /// each branch to the first child of its container in the processed node.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Groups the original children by the schema type that recognizes them, with
            // unrecognized nodes under PFXmlSchema, so the branch kinds can be looked up by type.
            Dictionary<Type, IGrouping<Type, XmlNode>> dict = original.ChildNodes.OfType<XmlNode>()
                .GroupBySchemaType().ToDictionary(g => g.Key == null ? typeof(PFXmlSchema) : g.Key);
            // One hang up schema and one branch schema are shared by all the nodes generated
            // below.
            PFXmlSchema schema = PFXmlSchema.GetInstance<HangUpActivitySchema7000>();
            PFXmlSchema branchSchema = PFXmlSchema.GetInstance<BranchActivitySchema7000>();

            // Init all three branches.
            XmlNode abandonedBranch = branchSchema.GenerateNode(context.CurrentDocument, context);
            // Branch system names are a bare new Guid string, while hang up system names below are
            // "HangUpActivity" followed by a new Guid, so every generated node gets its own name.
            BranchActivitySchema7000.SystemName[abandonedBranch].Value = Guid.NewGuid().ToString();
            BranchActivitySchema7000.DisplayName[abandonedBranch].Value = "Abandoned";
            // The abandoned branch is always generated, whatever the original holds. Its only
            // activity is a hang up.
            XmlNode abandonedHangup = schema.GenerateNode(context.CurrentDocument, context);
            HangUpActivitySchema7000.SystemName[abandonedHangup].Value = $"HangUpActivity{Guid.NewGuid().ToString()}";
            HangUpActivitySchema7000.DisplayName[abandonedHangup].Value = "Hang Up";
            BranchActivitySchema7000.Activities[abandonedBranch].AppendChild(abandonedHangup);

            // Process Abandoned Branch.
            AbandonedBranch[processed].FirstChild.AppendChild(abandonedBranch);

            // Process Failure Branch.
            if (dict.ContainsKey(typeof(FaultBranchSchema6000)))
            {
                // Only the first fault branch is used. It is deep-cloned, so removing its
                // Condition changes the copy and leaves the original document as it was.
                XmlNode faultBranch = dict[typeof(FaultBranchSchema6000)].First().CloneNode(true);
                // Condition is removed only when present, which keeps RemoveChild from being
                // called with a null node.
                if (FaultBranchSchema6000.Condition[faultBranch] != null)
                {
                    faultBranch.RemoveChild(FaultBranchSchema6000.Condition[faultBranch]);
                }
                // FailureBranch[processed].FirstChild is the container. Its FirstChild, tested
                // below, is the branch just appended if the container started empty, and a hang up
                // is added when that branch holds no element children.
                FailureBranch[processed].FirstChild.AppendChild(faultBranch);
                // Possible hang up if missing due to any lost reporting events.
                if (FailureBranch[processed].FirstChild.FirstChild.ChildNodes.OfType<XmlElement>().Count() == 0)
                {
                    // The fallback hang up is appended inside the cloned branch itself, next to
                    // any non-element children it kept.
                    XmlNode missingHangup = schema.GenerateNode(context.CurrentDocument, context);
                    HangUpActivitySchema7000.SystemName[missingHangup].Value = $"HangUpActivity{Guid.NewGuid().ToString()}";
                    HangUpActivitySchema7000.DisplayName[missingHangup].Value = "Hang Up";
                    FailureBranch[processed].FirstChild.FirstChild.AppendChild(missingHangup);
                }
            }
            else
            {
                // When the original has no fault branch, a "Fault" branch with just a hang up is
                // generated so the failure container is never left empty.
                XmlNode faultBranch = branchSchema.GenerateNode(context.CurrentDocument, context);
                BranchActivitySchema7000.SystemName[faultBranch].Value = Guid.NewGuid().ToString();
                BranchActivitySchema7000.DisplayName[faultBranch].Value = "Fault";
                XmlNode faultHangup = schema.GenerateNode(context.CurrentDocument, context);
                HangUpActivitySchema7000.SystemName[faultHangup].Value = $"HangUpActivity{Guid.NewGuid().ToString()}";
                HangUpActivitySchema7000.DisplayName[faultHangup].Value = "Hang Up";
                // The hang up goes into the branch's Activities node, not directly under the
                // branch, matching the generated branch layout.
                BranchActivitySchema7000.Activities[faultBranch].AppendChild(faultHangup);
                // Setup default hangup behaviour in case there is no fault branch data.
                FailureBranch[processed].FirstChild.AppendChild(faultBranch);
            }

            // Process Success Branch.
            if (dict.ContainsKey(typeof(SuccessBranchSchema6000)))
            {
                // A plain success branch wins over a reportable one. Either is deep-cloned from
                // the first node of its group, and the same empty check then adds a hang up.
                SuccessBranch[processed].FirstChild.AppendChild(dict[typeof(SuccessBranchSchema6000)].First().CloneNode(true));
                // Possible hang up if missing due to any lost reporting events.
                if (SuccessBranch[processed].FirstChild.FirstChild.ChildNodes.OfType<XmlElement>().Count() == 0)
                {
                    // The hang up is added when the first node under the success container has no
                    // element children, for example when a cloned branch held only text or
                    // comments.
                    XmlNode missingHangup = schema.GenerateNode(context.CurrentDocument, context);
                    HangUpActivitySchema7000.SystemName[missingHangup].Value = $"HangUpActivity{Guid.NewGuid().ToString()}";
                    HangUpActivitySchema7000.DisplayName[missingHangup].Value = "Hang Up";
                    SuccessBranch[processed].FirstChild.FirstChild.AppendChild(missingHangup);
                }
            }
            else if (dict.ContainsKey(typeof(ReportableSuccessBranchSchema6000)))
            {
                // The reportable success branch is used only when no plain success branch exists,
                // with the same clone and empty check.
                SuccessBranch[processed].FirstChild.AppendChild(dict[typeof(ReportableSuccessBranchSchema6000)].First().CloneNode(true));
                // Possible hang up if missing due to any lost reporting events.
                if (SuccessBranch[processed].FirstChild.FirstChild.ChildNodes.OfType<XmlElement>().Count() == 0)
                {
                    XmlNode missingHangup = schema.GenerateNode(context.CurrentDocument, context);
                    HangUpActivitySchema7000.SystemName[missingHangup].Value = $"HangUpActivity{Guid.NewGuid().ToString()}";
                    HangUpActivitySchema7000.DisplayName[missingHangup].Value = "Hang Up";
                    SuccessBranch[processed].FirstChild.FirstChild.AppendChild(missingHangup);
                }
            }
            else
            {
                // With neither kind of success branch in the original, a "Success" branch ending
                // in a hang up is generated in their place.
                XmlNode successBranch = branchSchema.GenerateNode(context.CurrentDocument, context);
                BranchActivitySchema7000.SystemName[successBranch].Value = Guid.NewGuid().ToString();
                BranchActivitySchema7000.DisplayName[successBranch].Value = "Success";
                XmlNode successHangUp = schema.GenerateNode(context.CurrentDocument, context);
                HangUpActivitySchema7000.SystemName[successHangUp].Value = $"HangUpActivity{Guid.NewGuid().ToString()}";
                HangUpActivitySchema7000.DisplayName[successHangUp].Value = "Hang Up";
                BranchActivitySchema7000.Activities[successBranch].AppendChild(successHangUp);
                // Unlike the cloned branches, this generated branch already holds its hang up, so
                // it needs no empty check.
                SuccessBranch[processed].FirstChild.AppendChild(successBranch);
            }
        }
    }
}
