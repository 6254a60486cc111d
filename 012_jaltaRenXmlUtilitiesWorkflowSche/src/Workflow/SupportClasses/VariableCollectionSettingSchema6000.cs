/*
 * Declares the 6.X VariableCollectionSetting schema: five properties with string defaults, which
 * the constructor adds to the schema.
 */
using System;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Workflow.SupportClasses
{
    [PFXmlVersion("6.X")]
    [PFXmlName("VariableCollectionSetting", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
    public class VariableCollectionSettingSchema6000 : PFXmlSchema
    {
        public static XmlProperty GreetingPromptRefID = XmlProperty.Generate("GreetingPromptRefID", Guid.Empty.ToString());
        public static XmlProperty VariableRefID = XmlProperty.Generate("VariableRefID", Guid.Empty.ToString());
        /// <summary>
        /// Defaults are strings: "#" as the terminating digit, and "1" for both the maximum and
        /// minimum digit counts.
        /// </summary>
        public static XmlProperty TerminatingDigit = XmlProperty.Generate("TerminatingDigit", "#");
        public static XmlProperty MaxDigitCollect = XmlProperty.Generate("MaxDigitCollect", "1");
        public static XmlProperty MinDigitCollect = XmlProperty.Generate("MinDigitCollect", "1");

        public VariableCollectionSettingSchema6000()
        {
            
            // Runs before any derived constructor, since base constructors execute first.
            this.Add<VariableCollectionSettingSchema6000>();
        }        
    }
}
