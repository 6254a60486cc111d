/*
 * Defines the 8.X OutboundWorkflowCanvas schema on top of the 7.X one. It inherits the property
 * fields and ChildrenToProcess, moves the element to the Elderix CLR namespace under the mrwab
 * prefix, and adds the sap2010 namespace. The constructor runs the 7.X constructor first. It then
 * calls Add for this type and one Update per property, pairing each property with itself and
 * naming the transform applied to its value.
 */
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    [PFXmlVersion("8.X")]
    [PFXmlName("OutboundWorkflowCanvas", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class OutboundWorkflowCanvasSchema8000 : OutboundWorkflowCanvasSchema7000
    {
        /// <summary>
        /// Looks the 7.X type text up in Constants8X.WorkflowTypeMap. A key that is found returns
        /// the mapped text. Text with no entry is returned unchanged, so unknown types pass through
        /// rather than fail.
        /// </summary>
        private static String TransformWorkflowType8000(String oldWorkflowType)
        {
            if (Constants8X.WorkflowTypeMap.ContainsKey(oldWorkflowType))
            {
                return Constants8X.WorkflowTypeMap[oldWorkflowType];
            }
            else
            {
                return oldWorkflowType;
            }
        }
        public OutboundWorkflowCanvasSchema8000()
            : base()
        {
            Add<OutboundWorkflowCanvasSchema8000>();
            Update<OutboundWorkflowCanvasSchema8000>(ID, ID, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Besides Type, Bookmark is the only property given a Constants8X transform; the other
            // values and the Activities nodes use pass-through transforms.
            Update<OutboundWorkflowCanvasSchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<OutboundWorkflowCanvasSchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(Type, Type, (v, c) =>
            {
                return TransformWorkflowType8000(v);
            });
            // The boolean flags use PassThroughValue here, whereas WorkflowCanvasSchema8000 passes
            // them through PassThroughBool with explicit defaults.
            Update<OutboundWorkflowCanvasSchema8000>(EnableValidationRule, EnableValidationRule, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(ContinuouslyExecute, ContinuouslyExecute, Transformations.PassThroughValue);
            Update<OutboundWorkflowCanvasSchema8000>(Activities, Activities, Transformations.PassThroughNodes);
            Update<OutboundWorkflowCanvasSchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
