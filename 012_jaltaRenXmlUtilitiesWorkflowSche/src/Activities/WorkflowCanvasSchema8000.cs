/*
 * Describes the 8.X WorkflowCanvas element by extending WorkflowCanvasSchema7006, so it inherits
 * the property fields, the obsolete-conversion path and ChildrenToProcess. The element moves to
 * the Elderix CLR namespace under the mrwab prefix and gains the sap2010 namespace. The
 * constructor runs the 7006 constructor first, so those updates are declared before the ones
 * listed here. It then adds one Update per property for the 8.X step.
 */
using System;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities
{
    [PFXmlVersion("8.X")]
    [PFXmlName("WorkflowCanvas", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    public class WorkflowCanvasSchema8000 : WorkflowCanvasSchema7006
    {
        /// <summary>
        /// Maps the type text through Constants8X.WorkflowTypeMap. Text without an entry is
        /// returned as it came in, so unmapped types survive this step unchanged.
        /// </summary>
        private static string TransformWorkflowType8000(string oldWorkflowType)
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
        public WorkflowCanvasSchema8000()
            : base()
        {
            Update<WorkflowCanvasSchema8000>(ID, ID, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark goes through BookmarkReferenceTransform here instead of the PassThroughNode
            // used by the 7006 step.
            Update<WorkflowCanvasSchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            Update<WorkflowCanvasSchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema8000>(Type, Type, (v, c) =>
            {
                return TransformWorkflowType8000(v);
            });
            // The booleans keep the same PassThroughBool defaults, true and false, as the 7006
            // step.
            Update<WorkflowCanvasSchema8000>(EnableValidationRule, EnableValidationRule, Transformations.PassThroughBool(true));
            Update<WorkflowCanvasSchema8000>(ContinuouslyExecute, ContinuouslyExecute, Transformations.PassThroughBool(false));
            Update<WorkflowCanvasSchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<WorkflowCanvasSchema8000>(Activities, Activities, Transformations.PassThroughNodes);
            Update<WorkflowCanvasSchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }

        public override bool IsMatch(XmlNode node)
        {
            // Only the element name is checked, so unlike the 7006 override, any Type value is
            // accepted whether or not it parses as a WorkflowType.
            return XmlName.IsMatch(node);
        }
    }
}
