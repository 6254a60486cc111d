using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    #region Version 8

    /// <summary>
    /// The 8.X layout of the outbound call step. Its element lives under the Elderix routing
    /// namespace while 7.X used the jaltaRen one, so matching depends on the namespace in PFXmlName
    /// as well as the element name.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("MakeCallActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class MakeCallActivitySchema8000 : MakeCallActivitySchema7006
    {
        /// <summary>
        /// Maps each 8.X property from the property of the same name on the 7.X or 6.X schema.
        /// Branches are copied as whole nodes, Bookmark is rewritten by BookmarkReferenceTransform,
        /// and everything else passes through as a value.
        /// </summary>
        public MakeCallActivitySchema8000()
        {
            Add<MakeCallActivitySchema8000>();
            //version 6
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.ID, MakeCallActivitySchema6000.ID, Transformations.PassThroughValue);

            //version 7 static
            Update<MakeCallActivitySchema8000>(Constants7X.Properties.SystemName, Constants7X.Properties.SystemName, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema8000>(Constants7X.Properties.DisplayName, Constants7X.Properties.DisplayName, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema8000>(Constants7X.Properties.Bookmark, Constants7X.Properties.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<MakeCallActivitySchema8000>(Constants7X.Properties.MediaRecord, Constants7X.Properties.MediaRecord, Transformations.PassThroughValue);

            //version 6 static
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.LastModifiedOn, MakeCallActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.LastModifiedBy, MakeCallActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.CreatedOn, MakeCallActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.CreatedBy, MakeCallActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.Destination, MakeCallActivitySchema6000.Destination, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.ExternalCall, MakeCallActivitySchema6000.ExternalCall, Transformations.PassThroughValue);
            // PassThroughGuid receives a delegate that yields Guid.Empty, which is the value the
            // 7.X PreProcess overrides test before forcing DestinationType to "String".
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.DestinationRefId, MakeCallActivitySchema6000.DestinationRefId, Transformations.PassThroughGuid(context => Guid.Empty));
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.IsDestinationVirtualQueue, MakeCallActivitySchema6000.IsDestinationVirtualQueue, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema6000.DestinationType, MakeCallActivitySchema6000.DestinationType, Transformations.PassThroughValue);

            //7 updated
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema7005.SwitchTimeout, MakeCallActivitySchema7005.SwitchTimeout, Transformations.PassThroughValue);
            // Branch properties use PassThroughNode rather than PassThroughValue, because each
            // branch is a node with child content rather than a single attribute value.
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema7005.SuccessBranch, MakeCallActivitySchema7005.SuccessBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema7005.InvalidBranch, MakeCallActivitySchema7005.InvalidBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema7005.FailureBranch, MakeCallActivitySchema7005.FailureBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema7005.TimeoutBranch, MakeCallActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema7005.DestinationBusyBranch, MakeCallActivitySchema7005.DestinationBusyBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema8000>(MakeCallActivitySchema7005.AnnotationText, MakeCallActivitySchema7005.AnnotationText, Transformations.PassThroughValue);
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {

        }
    }

    #endregion //Version 8

    #region Version 7.0.0.6
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlName("MakeCallActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class MakeCallActivitySchema7006 : MakeCallActivitySchema7005
    {
        public MakeCallActivitySchema7006()
        {
            Add<MakeCallActivitySchema7006>();

            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.ID, MakeCallActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.SystemName, MakeCallActivitySchema7005.SystemName, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.DisplayName, MakeCallActivitySchema7005.DisplayName, Transformations.PassThroughValue);
            // Copied as a node here; only the 8.X constructor sends Bookmark through
            // BookmarkReferenceTransform.
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.Bookmark, MakeCallActivitySchema7005.Bookmark, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.MediaRecord, MakeCallActivitySchema7005.MediaRecord, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.LastModifiedOn, MakeCallActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.LastModifiedBy, MakeCallActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.CreatedOn, MakeCallActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.CreatedBy, MakeCallActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.Destination, MakeCallActivitySchema6000.Destination, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.ExternalCall, MakeCallActivitySchema6000.ExternalCall, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.DestinationRefId, MakeCallActivitySchema6000.DestinationRefId, Transformations.PassThroughGuid(context => Guid.Empty));
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.IsDestinationVirtualQueue, MakeCallActivitySchema6000.IsDestinationVirtualQueue, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema6000.DestinationType, MakeCallActivitySchema6000.DestinationType, Transformations.PassThroughValue);
            // SwitchTimeout is built from the integer Timeout, read as milliseconds, with 30
            // seconds also handed to IntToTimeSpan. For example, the 6.X Timeout text "3000"
            // becomes TimeSpan.FromMilliseconds(3000), which is three seconds.
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.SwitchTimeout, MakeCallActivitySchema6000.Timeout, Transformations.IntToTimeSpan(TimeSpan.FromSeconds(30), (i) => TimeSpan.FromMilliseconds(i)));
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.SuccessBranch, MakeCallActivitySchema7005.SuccessBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.InvalidBranch, MakeCallActivitySchema7005.InvalidBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.FailureBranch, MakeCallActivitySchema7005.FailureBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.TimeoutBranch, MakeCallActivitySchema7005.TimeoutBranch, Transformations.PassThroughNode);
            Update<MakeCallActivitySchema7006>(MakeCallActivitySchema7005.DestinationBusyBranch, MakeCallActivitySchema7005.DestinationBusyBranch, Transformations.PassThroughNode);
        }

        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node))
            {
                 int timeout;
                TimeSpan newTimeout;
                // Presence is checked by local name first, so SwitchTimeout[node] is only read
                // when the attribute exists.
                if(node.Attributes.OfType<XmlAttribute>().Any(att => att.LocalName == "SwitchTimeout")
                    && !int.TryParse(SwitchTimeout[node].Value, out timeout)
                    && TimeSpan.TryParse(SwitchTimeout[node].Value, out newTimeout))
                {
                    return true;
                }
            }
            return false;
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            string destinationRefId = DestinationRefId[original].Value;
            if(destinationRefId == Guid.Empty.ToString() && DestinationType[original].Value != "String")
            {
                DestinationType[processed].Value = "String";
            }
        }
    }
    #endregion //Version 7.0.0.6

    #region Version 7

    [PFXmlVersion("7.0.0.5")]
    [PFXmlName("MakeCallActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class MakeCallActivitySchema7005 : MakeCallActivitySchema6000
    {
        /// <summary>
        /// The shared 7.X properties are re-exposed here from Constants7X, so the newer schemas can
        /// name them through this class.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        /// <summary>
        /// The only property generated locally in 7.X. Its default "30" is integer text, which is
        /// the form this class's IsMatch accepts.
        /// </summary>
        public static XmlProperty SwitchTimeout = XmlProperty.Generate("SwitchTimeout", "30");
        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
        public static XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        public static XmlProperty InvalidBranch = Constants7X.Properties.InvalidBranch;
        public static XmlProperty DestinationBusyBranch = Constants7X.Properties.DestinationBusyBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Removes the 6.X properties listed in Constants7X.Properties.RemovedIn7X, plus
        /// DestinationEntityChange, and maps what remains. Name and FriendlyName are renamed to
        /// SystemName and DisplayName; everything else keeps its name and value.
        /// </summary>
        public MakeCallActivitySchema7005()
        {
            Remove<MakeCallActivitySchema7005>(XmlProperty.GetStaticXmlProperties<MakeCallActivitySchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            // DestinationEntityChange is removed separately, on top of the RemovedIn7X list.
            Remove<MakeCallActivitySchema7005>(new[] { MakeCallActivitySchema6000.DestinationEntityChange });

            Add<MakeCallActivitySchema7005>();
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.ID, MakeCallActivitySchema6000.ID, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(SystemName, MakeCallActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(DisplayName, MakeCallActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.Timeout, MakeCallActivitySchema6000.Timeout, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.LastModifiedOn, MakeCallActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.LastModifiedBy, MakeCallActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.CreatedOn, MakeCallActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.CreatedBy, MakeCallActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.Destination, MakeCallActivitySchema6000.Destination, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.ExternalCall, MakeCallActivitySchema6000.ExternalCall, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.DestinationRefId, MakeCallActivitySchema6000.DestinationRefId, Transformations.PassThroughGuid(context => Guid.Empty));
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.IsDestinationVirtualQueue, MakeCallActivitySchema6000.IsDestinationVirtualQueue, Transformations.PassThroughValue);
            Update<MakeCallActivitySchema7005>(MakeCallActivitySchema6000.DestinationType, MakeCallActivitySchema6000.DestinationType, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Adds the bookmark and the five branch nodes of the converted node to what the base
        /// returns. Union drops repeats, so a node the base already lists is processed only once.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new[]
            {
                Bookmark[converted],
                DestinationBusyBranch[converted],
                SuccessBranch[converted],
                FailureBranch[converted],
                TimeoutBranch[converted],
                InvalidBranch[converted],
            });
        }

        /// <summary>
        /// Accepts a matching element only if it has a SwitchTimeout attribute whose text parses as
        /// an int, such as "30". A TimeSpan text such as "00:00:30" fails here and is left to
        /// MakeCallActivitySchema7006.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node))
            {
                int timeout;
                if(node.Attributes.OfType<XmlAttribute>().Any(att => att.LocalName == "SwitchTimeout")
                && int.TryParse(SwitchTimeout[node].Value, out timeout))
                {
                    return true;
                }
            }
            return false;
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Groups the original's child nodes by schema type. A group with a null key is stored
            // under typeof(PFXmlSchema), because a Dictionary does not accept null keys.
            Dictionary<Type, IGrouping<Type,XmlNode>> children = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>())
                .ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema));

            if (children.ContainsKey(typeof(SuccessBranchSchema6000)))
            {
                // Only the first child of each branch type is used: its deep clone is appended to
                // the FirstChild of the matching 7.X branch property. That property node therefore
                // needs a child, or this throws.
                SuccessBranch[processed].FirstChild.AppendChild(children[typeof(SuccessBranchSchema6000)].First().CloneNode(true));
            }

            if (children.ContainsKey(typeof(TimeoutBranchSchema6000)))
            {
                TimeoutBranch[processed].FirstChild.AppendChild(children[typeof(TimeoutBranchSchema6000)].First().CloneNode(true));
            }
            XmlNode failureBranch;
            if (children.ContainsKey(typeof(FaultBranchSchema6000)))
            {
                // Only the clone is edited: the 6.X fault branch loses its Condition child before
                // becoming the 7.X failure branch, and the original node keeps its condition.
                failureBranch = children[typeof(FaultBranchSchema6000)].First().CloneNode(true);
                if (FaultBranchSchema6000.Condition[failureBranch] != null)
                {
                    failureBranch.RemoveChild(FaultBranchSchema6000.Condition[failureBranch]);
                }
                FailureBranch[processed].FirstChild.AppendChild(failureBranch);
            }

            if (children.ContainsKey(typeof(InvalidBranchSchema6000)))
            {
                InvalidBranch[processed].FirstChild.AppendChild(children[typeof(InvalidBranchSchema6000)].First().CloneNode(true));
            }

            if (children.ContainsKey(typeof(BusyBranchSchema6000)))
            {
                DestinationBusyBranch[processed].FirstChild.AppendChild(children[typeof(BusyBranchSchema6000)].First().CloneNode(true));
            }

            string destinationRefId = DestinationRefId[original].Value;
            if (destinationRefId == Guid.Empty.ToString() && DestinationType[original].Value != "String")
            {
                DestinationType[processed].Value = "String";
            }
        }
    }
    #endregion //Version 7

    #region Version 6
    /// <summary>
    /// The 6.X layout uses a different element name, ActivityMakeCall, under the Ivr namespace. Its
    /// static properties are the sources for the 7.X mappings, each generated with the default text
    /// shown.
    /// </summary>
    [PFXmlVersion("6.X")]
    [PFXmlName("ActivityMakeCall", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class MakeCallActivitySchema6000 : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty Name = Constants6X.Properties.Name;
        public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
        public static XmlProperty Description = Constants6X.Properties.Description;
        public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty Destination = XmlProperty.Generate("Destination", "");
        public static XmlProperty ExternalCall = XmlProperty.Generate("ExternalCall", false.ToString());
        public static XmlProperty DestinationRefId = XmlProperty.Generate("DestinationRefId", Guid.Empty.ToString());
        public static XmlProperty IsDestinationVirtualQueue = XmlProperty.Generate("IsDestinationVirtualQueue", false.ToString());
        /// <summary>
        /// Starts as "Extension"; the 7.X PreProcess overrides change it to "String" when
        /// DestinationRefId is empty.
        /// </summary>
        public static XmlProperty DestinationType = XmlProperty.Generate("DestinationType", "Extension");
        public static XmlProperty DestinationEntityChange = XmlProperty.Generate("DestinationEntityChange", "");
        public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");

        public MakeCallActivitySchema6000()
        {
            Add<MakeCallActivitySchema6000>();
        }
    }
    #endregion //Version 6
}
