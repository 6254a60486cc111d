using System;
using System.Xml;
using System.Collections.Generic;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Common;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("SaveCallbackRequestActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("7.0.0.6-7.0.0.7")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SaveCallbackRequestActivity7006 : SaveCallbackRequestActivity7005
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveCallbackRequestActivity7006"/> class.
        /// </summary>
        public SaveCallbackRequestActivity7006()
        {
            // Result is taken out for this version, and IsMatch below likewise accepts only nodes
            // that have no Result attribute.
            this.Remove<SaveCallbackRequestActivity7006>(Result);

            this.Add<SaveCallbackRequestActivity7006>();
            
            // Each property maps to the same property unchanged. PassThroughValue is used for
            // attributes and PassThroughNode for the two branches, because those are child nodes.
            Update<SaveCallbackRequestActivity7006>(ID, ID, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(DisplayName, DisplayName, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(ChildReportingEnabled, ChildReportingEnabled, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(CallbackRequestReason, CallbackRequestReason, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7006>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<SaveCallbackRequestActivity7006>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<SaveCallbackRequestActivity7006>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
            
        }

        #region Methods
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            base.PreProcess(converted, original, context);
        }

        public override bool IsMatch(XmlNode node)
        {
            CallbackRequestReason callbackRequestReason;

            // Enum.TryParse is called case-sensitively here (false), so a reason that differs from
            // a member name only in case fails to parse and is taken by this class. The 7007GA
            // class uses the same test without the negation, so each matching node without Result
            // fits exactly one of the two.
            return XmlName.IsMatch(node) && 
                Result[node] == null && 
                !Enum.TryParse(CallbackRequestReason[node].Value, false, out callbackRequestReason);
        }
        #endregion
    }
}
