/*
 * Declares the 7.X VariableCollectionSetting schema under the prwaisp namespace. Its constructor
 * runs after the 6.X one. It adds this type, then maps each 6.X property onto itself: the two
 * reference IDs pass through, and the digit fields get fallbacks. PreProcess is overridden to do
 * nothing.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    /// <summary>
    /// 7.X form of VariableCollectionSetting, placed in the jaltaRen.Routing StaticBranch
    /// properties namespace.
    /// </summary>
    [PFXmlVersion("7.X")]
    [PFXmlName("VariableCollectionSetting", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaisp", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class VariableCollectionSettingSchema7000 : VariableCollectionSettingSchema6000
    {
        public VariableCollectionSettingSchema7000()
        {
            this.Add<VariableCollectionSettingSchema7000>();
            this.Update<VariableCollectionSettingSchema7000>(VariableCollectionSettingSchema6000.GreetingPromptRefID, VariableCollectionSettingSchema6000.GreetingPromptRefID, Transformations.PassThroughValue);
            this.Update<VariableCollectionSettingSchema7000>(VariableCollectionSettingSchema6000.VariableRefID, VariableCollectionSettingSchema6000.VariableRefID, Transformations.PassThroughValue);
            // The fallbacks "#" here and 1 below match the 6.X defaults for these fields.
            this.Update<VariableCollectionSettingSchema7000>(VariableCollectionSettingSchema6000.TerminatingDigit, VariableCollectionSettingSchema6000.TerminatingDigit, Transformations.PassThroughValueOrDefault("#"));
            this.Update<VariableCollectionSettingSchema7000>(VariableCollectionSettingSchema6000.MaxDigitCollect, VariableCollectionSettingSchema6000.MaxDigitCollect, Transformations.PassThroughInt(1));
            this.Update<VariableCollectionSettingSchema7000>(VariableCollectionSettingSchema6000.MinDigitCollect, VariableCollectionSettingSchema6000.MinDigitCollect, Transformations.PassThroughInt(1));
        }

        /// <summary>
        /// An empty override with no base call, so base PreProcess logic does not run for this
        /// type, nor for the 8.X schema, which inherits it.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, Base.XmlProcessContext context)
        {
        }
    }
}
