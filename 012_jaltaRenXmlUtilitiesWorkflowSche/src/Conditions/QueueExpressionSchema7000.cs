/*
 * Describes the 7.X QueueExpression element in the Routing DynamicBranch namespace, with prefixes
 * for that namespace and for XAML, and carries ExpressionStr over from the 6.X schema.
 */
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("7.X")]
    [PFXmlName("QueueExpression", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaide", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueExpressionSchema7000 : QueueExpressionSchema6000
    {
        public QueueExpressionSchema7000()
            : base()
        {
            Add<QueueExpressionSchema7000>();
            // Maps ExpressionStr onto itself with PassThroughValue; the base() call has already
            // run the 6.X Add by this point.
            Update<QueueExpressionSchema7000>(ExpressionStr, ExpressionStr, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Empty override, so the base PreProcess is not called for this element.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
        }
    }
}
