/*
 * Describes the 8.X form of SetDeviceModeOfOperationActivity, building on
 * SetDeviceModeOfOperationActivitySchema7000 and the property fields it inherits. The attributes
 * move the element to the Elderix CLR namespace and add the sap2010, mrwais and mrwab prefixes.
 * The constructor registers this schema and maps each property onto itself; Bookmark goes through
 * the 8.X bookmark reference transform and the two branches are copied as nodes. PreProcess is
 * overridden to do nothing, so whatever the base class does before processing is skipped for this
 * version.
 */
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("SetDeviceModeOfOperationActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("8.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SetDeviceModeOfOperationActivitySchema8000 : SetDeviceModeOfOperationActivitySchema7000
    {

        public SetDeviceModeOfOperationActivitySchema8000()
        {
            Add<SetDeviceModeOfOperationActivitySchema8000>();
            Update<SetDeviceModeOfOperationActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only property that is rewritten; every other property keeps its
            // value or node.
            Update<SetDeviceModeOfOperationActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            // Timeout, DeviceType, InputVariable, InputVariableRefId and ModeOfOperation belong to
            // this activity alone and are inherited from the base schema class.
            Update<SetDeviceModeOfOperationActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(DeviceType, DeviceType, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(InputVariable, InputVariable, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(InputVariableRefId, InputVariableRefId, Transformations.PassThroughValue);
            Update<SetDeviceModeOfOperationActivitySchema8000>(ModeOfOperation, ModeOfOperation, Transformations.PassThroughValue);
            // Branches are child nodes, so they are copied as whole nodes and not by value.
            Update<SetDeviceModeOfOperationActivitySchema8000>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<SetDeviceModeOfOperationActivitySchema8000>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<SetDeviceModeOfOperationActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// The base method is never called, so none of its pre-processing runs on nodes handled by
        /// this class.
        /// </summary>
        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            //do nothing, since we don't need it.

        }
    }
}
