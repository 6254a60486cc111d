/*
 * Declares the 8.X VariableCollectionSetting schema under the mrwaisp namespace. The 6.X and 7.X
 * constructors run first, so the 7.X mappings exist before this constructor adds 8.X ones with the
 * same pass-through and fallback transformations. PreProcess is inherited from 7.X and does
 * nothing.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    /// <summary>
    /// 8.X VariableCollectionSetting moves to the Elderix namespaces, and each property is mapped
    /// onto itself.
    /// </summary>
    [PFXmlVersion("8.X")]
    [PFXmlName("VariableCollectionSetting", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaisp", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class VariableCollectionSettingSchema8000 : VariableCollectionSettingSchema7000
    {
        public VariableCollectionSettingSchema8000()
        {
            // The 8.X type is the type argument, while the property fields are still the 6.X ones.
            this.Update<VariableCollectionSettingSchema8000>(VariableCollectionSettingSchema6000.GreetingPromptRefID, VariableCollectionSettingSchema6000.GreetingPromptRefID, Transformations.PassThroughValue);
            this.Update<VariableCollectionSettingSchema8000>(VariableCollectionSettingSchema6000.VariableRefID, VariableCollectionSettingSchema6000.VariableRefID, Transformations.PassThroughValue);
            this.Update<VariableCollectionSettingSchema8000>(VariableCollectionSettingSchema6000.TerminatingDigit, VariableCollectionSettingSchema6000.TerminatingDigit, Transformations.PassThroughValueOrDefault("#"));
            // PassThroughInt(1) gives 1 as the fallback for both digit counts, the same as the 6.X
            // default of "1".
            this.Update<VariableCollectionSettingSchema8000>(VariableCollectionSettingSchema6000.MaxDigitCollect, VariableCollectionSettingSchema6000.MaxDigitCollect, Transformations.PassThroughInt(1));
            this.Update<VariableCollectionSettingSchema8000>(VariableCollectionSettingSchema6000.MinDigitCollect, VariableCollectionSettingSchema6000.MinDigitCollect, Transformations.PassThroughInt(1));
        }
    }
}
