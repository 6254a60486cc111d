/*
 * Describes the 7.X RouteActivity element and its XmlProperty fields. Shared identity, audit,
 * timeout, recording, branch and annotation properties come from Constants7X.Properties, and four
 * destination properties are generated locally. RouteActivitySchema8000 inherits these static
 * fields and maps each of them from this schema in its constructor. ChildrenToProcess adds the
 * Bookmark, SuccessBranch and FailureBranch nodes of a converted element to the children the base
 * class picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.X")]
    [PFXmlName("RouteActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", XamlValues.Namespaces.XamlNamespace)]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class RouteActivitySchema7000 : PFXmlSchema
    {
        public RouteActivitySchema7000()
        {
            Add<RouteActivitySchema7000>();
        }

        public static XmlProperty ID = Constants7X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        /// <summary>
        /// Destination and ExternalTransfer are generated here rather than taken from Constants7X.
        /// false.ToString() yields "False", the capitalised .NET form, not "false".
        /// </summary>
        public static XmlProperty Destination = XmlProperty.Generate("Destination", "");
        public static XmlProperty ExternalTransfer = XmlProperty.Generate("ExternalTransfer", false.ToString());

        /// <summary>
        /// DestinationType is generated with "Queue", while the 8.X mapping falls back to "String".
        /// </summary>
        public static XmlProperty DestinationType = XmlProperty.Generate("DestinationType", "Queue");
        public static XmlProperty DestinationRefId = XmlProperty.Generate("DestinationRefId", Guid.Empty.ToString());
 
        public static XmlProperty LastModifiedOn = Constants7X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants7X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants7X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants7X.Properties.CreatedBy;

        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;


        /// <summary>
        /// Only the branch and bookmark nodes are added, because they hold nested content rather
        /// than plain attribute values.
        /// </summary>
        public override IEnumerable<System.Xml.XmlNode> ChildrenToProcess(System.Xml.XmlNode converted, XmlProcessContext context)
        {
            // Union keeps the base order and then appends the three indexed nodes, dropping any
            // that the base already returned, since Union removes duplicates.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() { Bookmark[converted], SuccessBranch[converted], FailureBranch[converted] });
        }

    }

}
