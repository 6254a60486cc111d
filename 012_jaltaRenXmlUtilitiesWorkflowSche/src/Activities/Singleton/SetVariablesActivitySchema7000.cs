/*
 * Describes the 7.X set-variables activity over the 6.X schema. The constructor removes the
 * RemovedIn7X properties, calls Add for this type and pairs each 7.X property with a 6.X source.
 * Name and FriendlyName feed SystemName and DisplayName, Variables is carried as a node, and ID
 * and the audit fields pass through as values. ChildrenToProcess adds the Bookmark and Variables
 * nodes. PreProcess is overridden with an empty body, so the base PreProcess does not run for this
 * type or for its 8.X subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("SetVariablesActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SetVariablesActivitySchema7000 : SetVariablesActivitySchema6000
    {
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        /// <summary>
        /// Bookmark and MediaRecord come from Constants7X; only Bookmark is listed in
        /// ChildrenToProcess, and neither gets an Update pairing at 7.X, while the 8.X schema maps
        /// both.
        /// </summary>
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        public new static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Variables is read through the 6.X field because 7.X does not redeclare it; Union
            // leaves out any node that the base has already returned.
            return base.ChildrenToProcess(converted, context)
                .Union(new List<XmlNode>() { 
                    Bookmark[converted],
                    SetVariablesActivitySchema6000.Variables[converted]
                });
        }

        /// <summary>
        /// The empty body replaces the base PreProcess, and the 8.X subclass inherits it unchanged
        /// because it has no override of its own.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }

        public SetVariablesActivitySchema7000()
            : base()
        {
            // Only 6.X properties that RemovedIn7X lists are removed; Variables and the audit
            // properties are then paired by the Update calls below.
            this.Remove<SetVariablesActivitySchema7000>(XmlProperty.GetStaticXmlProperties<SetVariablesActivitySchema6000>(this)
                .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            this.Add<SetVariablesActivitySchema7000>();

            this.Update<SetVariablesActivitySchema7000>(
                SetVariablesActivitySchema6000.ID,
                SetVariablesActivitySchema6000.ID,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema7000>(
                SystemName,
                SetVariablesActivitySchema6000.Name,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema7000>(
                DisplayName,
                SetVariablesActivitySchema6000.FriendlyName,
                Transformations.PassThroughValue);
            // Variables alone uses PassThroughNode, matching the ParentQualifiedElement format it
            // was generated with; the other pairings use PassThroughValue.
            this.Update<SetVariablesActivitySchema7000>(
                SetVariablesActivitySchema6000.Variables,
                SetVariablesActivitySchema6000.Variables,
                Transformations.PassThroughNode);

            this.Update<SetVariablesActivitySchema7000>(
                SetVariablesActivitySchema6000.LastModifiedOn,
                SetVariablesActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema7000>(
                SetVariablesActivitySchema6000.LastModifiedBy,
                SetVariablesActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema7000>(
                SetVariablesActivitySchema6000.CreatedOn,
                SetVariablesActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);
            this.Update<SetVariablesActivitySchema7000>(
                SetVariablesActivitySchema6000.CreatedBy,
                SetVariablesActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);
        }
    }
}
