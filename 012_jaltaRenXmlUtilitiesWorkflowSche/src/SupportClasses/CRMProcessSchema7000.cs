/*
 * Maps the ExecuteProcessCrm element to the 7.X Routing activity namespace. The constructor runs
 * the 6.X setup first, then pairs each inherited property with itself and a converter. The two
 * persisted parameter elements go through Convert_Array, and every plain setting is copied
 * unchanged. PreProcess is left empty.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("ExecuteProcessCrm", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class CRMProcessSchema7000 : CRMProcessSchema6000
    {
        public CRMProcessSchema7000() : base()
        {
            this.Add<CRMProcessSchema7000>();
            // Both persisted elements use Convert_Array, which looks past the element's single
            // wrapper child and carries the entries inside it across.
            Update<CRMProcessSchema7000>(OutputMappings_Persisted, OutputMappings_Persisted, Convert_Array);
            Update<CRMProcessSchema7000>(InputParameters_Persisted, InputParameters_Persisted, Convert_Array);
            Update<CRMProcessSchema7000>(EntityName, EntityName, Transformations.PassThroughValue);
            Update<CRMProcessSchema7000>(Uri, Uri, Transformations.PassThroughValue);
            Update<CRMProcessSchema7000>(Username, Username, Transformations.PassThroughValue);
            Update<CRMProcessSchema7000>(MSCRMVersion, MSCRMVersion, Transformations.PassThroughValue);
            Update<CRMProcessSchema7000>(Password, Password, Transformations.PassThroughValue);
            Update<CRMProcessSchema7000>(OrganizationName, OrganizationName, Transformations.PassThroughValue);
            Update<CRMProcessSchema7000>(DomainName, DomainName, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Overridden with an empty body and no base call, so no pre-processing runs for this
        /// element at 7.X, or in a subclass that does not override it again.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            return;
        }

        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Target = (oldTarget, newTarget, context) =>
        {
            if (oldTarget != null && oldTarget.HasChildNodes)
            {
                return ListSchema7000.ArrayToList(oldTarget.FirstChild, PFXmlSchema.GetInstance<ArraySchema6000>(), context);
            }

            return null;
        };

        /// <summary>
        /// Returns the children of the old element's first child. For example, an old element whose
        /// first child wraps two entries yields those two entries as XmlNodes. A missing old
        /// element, one without children, or one whose first child is empty gives null.
        /// </summary>
        private static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Array = (oldSettings, newSettings, context) =>
        {
            if (oldSettings != null && oldSettings.HasChildNodes)
            {
                XmlNode parametersNode = oldSettings.FirstChild;
                if (parametersNode.HasChildNodes)
                {
                    return parametersNode.ChildNodes.OfType<XmlNode>();
                }

                return null;
            }

            return null;
        };
    }
}
