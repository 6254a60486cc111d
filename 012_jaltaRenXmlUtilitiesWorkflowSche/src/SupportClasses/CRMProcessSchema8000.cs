/*
 * Maps ExecuteProcessCrm to the 8.X namespace under the mrwae1 prefix. The implicit base() call
 * runs the 6.X and 7.X constructors first, and this constructor then pairs every property again
 * for 8.X. No members are added; the class only changes how inherited properties convert.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("8.X")]
    [PFXmlName("ExecuteProcessCrm", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwae1", "clr-namespace:Elderix.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class CRMProcessSchema8000 : CRMProcessSchema7000
    {
        public CRMProcessSchema8000()
        {
            // The persisted parameter elements use
            // Constants8X.Transformations.ExecuteProcessPersisitedMapParam here, where 7.X used
            // Convert_Array. The other seven settings keep the plain pass-through value.
            Update<CRMProcessSchema8000>(OutputMappings_Persisted, OutputMappings_Persisted, Constants8X.Transformations.ExecuteProcessPersisitedMapParam);
            Update<CRMProcessSchema8000>(InputParameters_Persisted, InputParameters_Persisted, Constants8X.Transformations.ExecuteProcessPersisitedMapParam);
            Update<CRMProcessSchema8000>(EntityName, EntityName, Transformations.PassThroughValue);
            Update<CRMProcessSchema8000>(Uri, Uri, Transformations.PassThroughValue);
            Update<CRMProcessSchema8000>(Username, Username, Transformations.PassThroughValue);
            Update<CRMProcessSchema8000>(MSCRMVersion, MSCRMVersion, Transformations.PassThroughValue);
            Update<CRMProcessSchema8000>(Password, Password, Transformations.PassThroughValue);
            Update<CRMProcessSchema8000>(OrganizationName, OrganizationName, Transformations.PassThroughValue);
            Update<CRMProcessSchema8000>(DomainName, DomainName, Transformations.PassThroughValue);
        }
    }
}
