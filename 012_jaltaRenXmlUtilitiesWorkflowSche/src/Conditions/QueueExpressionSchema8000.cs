/*
 * Describes the 8.X QueueExpression element under a renamed CLR namespace and a new prefix, and
 * again maps ExpressionStr onto itself with PassThroughValue.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("8.X")]
    [PFXmlName("QueueExpression", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaide", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueExpressionSchema8000 : QueueExpressionSchema7000
    {
        /// <summary>
        /// No base() is written, but C# still runs the 6.X and then the 7.X constructor bodies
        /// first, so their registrations come before this Update.
        /// </summary>
        public QueueExpressionSchema8000()
        {
            Update<QueueExpressionSchema8000>(ExpressionStr, ExpressionStr, Transformations.PassThroughValue);
        }
    }
}
