/*
 * Carries a 7.X GoToActivity into the 8.X element, whose namespaces move to the Elderix names and
 * gain the sap2010 presentation namespace. The constructor only re-registers conversions. Most
 * properties pass through unchanged, while Bookmark and TargetActivity go through the Constants8X
 * reference transforms. ChildrenToProcess then adds those two converted nodes to the children the
 * base already returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("GoToActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class GoToActivitySchema8000
        : GoToActivitySchema7000
    {
        public GoToActivitySchema8000()
        {
            // There is no Add or Remove here, so the property set is the one
            // GoToActivitySchema7000 built. Each Update reads the 7.X property of the same name.
            this.Update<GoToActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // The bookmark is rewritten by BookmarkReferenceTransform rather than copied.
            this.Update<GoToActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<GoToActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema8000>(ResetRepeatCount, ResetRepeatCount, Transformations.PassThroughBool(false));
            this.Update<GoToActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            // The 7.X source already holds the bookmark node that ConvertGoToTarget produced; here
            // it goes through TargetReferenceTransform instead.
            this.Update<GoToActivitySchema8000>(TargetActivity, TargetActivity, Constants8X.Transformations.TargetReferenceTransform);
            this.Update<GoToActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union keeps each node once, comparing by reference, so a node the base already lists
            // is not repeated. Both extra nodes are read from the converted element, not the
            // original.
            return base.ChildrenToProcess(converted, context)
                       .Union(new List<XmlNode>
                              {
                                  Bookmark[converted]
                                , TargetActivity[converted]
                              });
        }
    }
}
