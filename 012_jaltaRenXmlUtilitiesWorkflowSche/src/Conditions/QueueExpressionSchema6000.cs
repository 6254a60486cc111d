/*
 * Models the 6.X QueueExpression element as a schema with one value, ExpressionStr, which defaults
 * to the empty string; the constructor passes its own type to the base Add method.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("6.X")]
    [PFXmlName("QueueExpression", "clr-namespace:jaltaRen.Ivr.Workflow.Telephony.Utils;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Telephony.Utils;Assembly=jaltaRen.Ivr.Workflow")]
    public class QueueExpressionSchema6000 : PFXmlSchema
    {
        /// <summary>
        /// Static, so the 7.X and 8.X subclasses map this same property object.
        /// </summary>
        public static XmlProperty ExpressionStr = XmlProperty.Generate("ExpressionStr", string.Empty);

        public QueueExpressionSchema6000()
            : base()
        {
            Add<QueueExpressionSchema6000>();
        }
    }
}
