/*
 * Describes the 7.X subroutine activity and how each 6.X subroutine property converts into it. The
 * instance constructor first runs the 6.X constructor through base(). It then removes the 6.X
 * properties that 7.X lacks, adds the 7.X ones, and pairs each 7.X property with a 6.X source and
 * a transformation. The old ActivityName becomes a TargetActivity node: either a generated
 * parent-workflow bookmark element, or the first child of the Bookmark node of the activity with
 * that SystemName.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("SubroutineActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]

    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SubroutineActivitySchema7000 : jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton.SubroutineActivitySchema6000
    {
        public static new readonly XmlProperty SystemName;
        public static new readonly XmlProperty DisplayName;
        public static new readonly XmlProperty Bookmark;
        public static new readonly XmlProperty MediaRecord;
        public static readonly XmlProperty SubroutineId;
        public static readonly XmlProperty TargetActivity;
        public static readonly new XmlProperty AnnotationText;

        private static Func<XmlNode, XmlConversionContext, XmlNode> ConvertGoToTarget;
        private static Func<XmlConversionContext, XmlNode> GenerateGoToParentWorkflow;

        static SubroutineActivitySchema7000()
        {
            SystemName = Constants7X.Properties.SystemName;
            DisplayName = Constants7X.Properties.DisplayName;
            Bookmark = Constants7X.Properties.Bookmark;
            MediaRecord = Constants7X.Properties.MediaRecord;
            SubroutineId = XmlProperty.Generate("SubroutineId", Guid.Empty.ToString());
            // Unlike the other generated properties, TargetActivity gets the
            // ParentQualifiedElement format; its converted value is the XmlNode that
            // ConvertGoToTarget returns.
            TargetActivity = XmlProperty.Generate("TargetActivity", string.Empty, XmlNodeFormat.ParentQualifiedElement);
            AnnotationText = Constants7X.Properties.AnnotationText;

            // GenerateGoToParentWorkflow is assigned below, but the lambda reads that field only
            // when it runs, so the order is harmless. Example: "Parent Call Flow" yields the
            // generated element, and "Menu1" with one matching element yields the first child of
            // that element's Bookmark node.
            ConvertGoToTarget = (old, context) =>
            {
                if (old.Value == ActivityName_GoToParentWorkflow)
                    return GenerateGoToParentWorkflow(context);

                // With no match, the list becomes a single null and gives null. Two or more
                // elements with the same SystemName make SingleOrDefault throw
                // InvalidOperationException.
                XmlNode target = FindBySystemName(context.CurrentDocument, old.Value).DefaultIfEmpty(null).SingleOrDefault();
                if (target != null)
                {
                    XmlNode bookmark = Constants7X.Properties.Bookmark[target];
                    // A matched activity whose Bookmark node has no children gives null, not an
                    // empty target.
                    if (!bookmark.HasChildNodes)
                        return null;
                    return bookmark.FirstChild;
                }

                return null;
            };

            GenerateGoToParentWorkflow = (context) =>
            {
                // CreateElement makes a new element on each call, so every converted activity gets
                // its own node with the fixed BookmarkID and BookmarkOptions "None".
                XmlElement element = context.CurrentDocument.CreateElement("prwae", "ParentWorkflowBookmark", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities");
                element.SetAttribute("BookmarkID", "540617cb-bbaf-4046-a2d7-1e924d64dd0d");
                element.SetAttribute("BookmarkOptions", "None");
                return element;
            };
        }

        /// <summary>
        /// Searches depth-first, in pre-order, every element below root; root itself is not tested.
        /// It looks for a SystemName attribute, matched by local name and namespace URI, whose
        /// value equals name exactly. Parents come before their descendants, and non-element nodes
        /// are skipped.
        /// </summary>
        private static IEnumerable<XmlNode> FindBySystemName(XmlNode root, string name)
        {
            List<XmlNode> nodes = new List<XmlNode>();
            foreach (XmlElement node in root.ChildNodes.OfType<XmlElement>())
            {
                if (node.HasAttribute(Constants7X.Properties.SystemName.Name.LocalName, Constants7X.Properties.SystemName.Name.NamespaceUri) && node.Attributes[Constants7X.Properties.SystemName.Name.LocalName, Constants7X.Properties.SystemName.Name.NamespaceUri].Value == name)
                    nodes.Add(node);
                nodes.AddRange(FindBySystemName(node, name));
            }

            return nodes;
        }

        public SubroutineActivitySchema7000() : base()
        {
            // RemovedIn7X entries go first, then SubroutineID and ActivityName, whose values
            // SubroutineId and TargetActivity take over through the Update calls below.
            Remove<SubroutineActivitySchema7000>((from xp in XmlProperty.GetStaticXmlProperties<SubroutineActivitySchema6000>(this) where Constants7X.Properties.RemovedIn7X.Contains<XmlProperty>(xp) select xp));
            Remove<SubroutineActivitySchema7000>(new XmlProperty[] { SubroutineID });
            Remove<SubroutineActivitySchema7000>(new XmlProperty[] { ActivityName });
            Add<SubroutineActivitySchema7000>();

            // Each Update gives the 7.X property, then its 6.X source, then the transformation
            // that produces the new value.
            Update<SubroutineActivitySchema7000>(ID, ID, Transformations.PassThroughValue);
            Update<SubroutineActivitySchema7000>(SystemName, Name, Transformations.PassThroughValue);
            Update<SubroutineActivitySchema7000>(DisplayName, FriendlyName, Transformations.PassThroughValue);
            Update<SubroutineActivitySchema7000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<SubroutineActivitySchema7000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<SubroutineActivitySchema7000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<SubroutineActivitySchema7000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            // The lambda yields Guid.Empty whatever the context.
            Update<SubroutineActivitySchema7000>(SubroutineId, SubroutineID, Transformations.PassThroughGuid((c) => Guid.Empty));
            Update<SubroutineActivitySchema7000>(SubroutineName, SubroutineName, Transformations.PassThroughValue);
            Update<SubroutineActivitySchema7000>(ResetRepeatCount, ResetRepeatCount, Transformations.PassThroughBool(false));
            Update<SubroutineActivitySchema7000>(TargetActivity, ActivityName, ConvertGoToTarget);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Adds the Bookmark and TargetActivity nodes to the base set. Union keeps each node
            // once, so a node that is already listed is not processed twice.
            return base.ChildrenToProcess(converted, context).Union(
                new List<XmlNode> {
                    Bookmark[converted],
                    TargetActivity[converted]
                }
                );
        }
       
       /// <summary>
       /// This empty override does not call the base, so nothing runs here before processing.
       /// </summary>
       public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
