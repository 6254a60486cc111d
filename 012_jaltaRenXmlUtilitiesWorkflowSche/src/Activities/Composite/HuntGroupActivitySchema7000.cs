/*
 * Maps a 6.X hunt group into the 7.X HuntGroupDigitPatternCompare element. The constructor first
 * removes the 6.X properties listed in RemovedIn7X, then calls Add for this class. It then
 * registers Update pairs, each taking the 7.X property first, the 6.X source second and a
 * transformation third. ChildrenToProcess adds the bookmark and branch nodes to the children
 * handled with this one. PreProcess copies the 6.X digit pattern and fault branches from the
 * original node into ChildBranches and NoMatchBranch of the processed node.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.X")]
    [PFXmlName("HuntGroupDigitPatternCompare", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class HuntGroupActivitySchema7000 : HuntGroupActivitySchema6000
    {
        /// <summary>
        /// These properties come from Constants7X and sit beside the inherited 6X fields, which the
        /// Update calls below still reach through the HuntGroupActivitySchema6000 prefix.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
        public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public HuntGroupActivitySchema7000()
        {
            // GetStaticXmlProperties is read for the 6.X class with this instance. Only the
            // properties also found in RemovedIn7X are passed to Remove; the others stay as
            // inherited.
            Remove<HuntGroupActivitySchema7000>(XmlProperty.GetStaticXmlProperties<HuntGroupActivitySchema6000>(this).Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            Add<HuntGroupActivitySchema7000>();
            //update classes since they have changed in 7-X
            Update<HuntGroupActivitySchema7000>(HuntGroupActivitySchema6000.ID, HuntGroupActivitySchema6000.ID, Transformations.PassThroughValue);
            // Renamed properties: the 7.X SystemName takes its value from the 6.X Name, and
            // DisplayName from FriendlyName, each copied unchanged by PassThroughValue.
            Update<HuntGroupActivitySchema7000>(SystemName, HuntGroupActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema7000>(DisplayName, HuntGroupActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            // Timeout, ID and the audit fields are both target and source, so each value carries
            // over under the same property.
            Update<HuntGroupActivitySchema7000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema7000>(HuntGroupActivitySchema6000.LastModifiedOn, HuntGroupActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema7000>(HuntGroupActivitySchema6000.LastModifiedBy, HuntGroupActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema7000>(HuntGroupActivitySchema6000.CreatedOn, HuntGroupActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<HuntGroupActivitySchema7000>(HuntGroupActivitySchema6000.CreatedBy, HuntGroupActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Union drops any node the base list already holds, so a branch is not returned twice.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // this returns the branches etc that should be pre-processed as well
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted],
                ChildBranches[converted],
                NoMatchBranch[converted],
            });
        }

        // copy the original branches into ChildBranches/NoMatchBranch.
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Groups the original's child nodes by schema type. A null group key is replaced with
            // typeof(PFXmlSchema) because ToDictionary throws on a null key. Each key then maps to
            // the nodes of that type.
            var ralranor = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>()).ToDictionary(g => { return g.Key != null ? g.Key : typeof(PFXmlSchema); });

            // move digit pattern branches into ChildBranches
            if (ralranor.ContainsKey(typeof(BranchDigitPatternSchema6000)))
                foreach (var xn in ralranor[typeof(BranchDigitPatternSchema6000)])
                    ChildBranches[processed].AppendChild(xn.CloneNode(true));

            // move default branch to first child of NoMatchBranch
            if (ralranor.ContainsKey(typeof(FaultBranchSchema6000)))
                NoMatchBranch[processed].FirstChild.AppendChild(ralranor[typeof(FaultBranchSchema6000)].First().CloneNode(true));
        }
    }
}
