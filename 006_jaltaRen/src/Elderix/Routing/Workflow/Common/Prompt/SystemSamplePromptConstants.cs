/*
 * Declares a fixed set of sample prompt definitions, each pairing a constant Guid with a name, a
 * description, a file-name pattern and a localized category. SystemPromptsDefinition is the data
 * holder, and SystemSamplePromptConstants builds one instance per sample as a static field when
 * the class is first used. Every sample here is created with isSystem set to false.
 */
using System;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.ContactCenterManagement.Properties;

namespace Elderix.Routing.Workflow.Common.Prompt
{

    public class SystemSamplePromptConstants
    {

        //---Categories---
        public static string cCategorySystem
        {
            // Reads the category text from the generated Resources class on each access, but the
            // static fields below call it only once, during type initialization, so their Category
            // keeps whatever text the resource returned at that time.
            get { return global::jaltaRen.Framework.ContactCenterManagement.Properties.Resources.PromptCategory_Samples; }
        }

        //---Prompt Definitions---
        public static SystemPromptsDefinition SampleClosed = new SystemPromptsDefinition(id: new Guid("1d12017a-981e-4d08-95d2-4e173667ac98"), name: "PromptName_SampleClosed", description: "PromptDescription_SampleClosed", filename: "SampleClosed.{0}", category: cCategorySystem, isSystem: false);
        /// <summary>
        /// Like every definition here, this one stores its name and description as literal strings
        /// without resolving them, and its FileName keeps a "{0}" placeholder for a caller to fill
        /// with string.Format; filling it with "x" gives "SampleClosedHoliday.x".
        /// </summary>
        public static SystemPromptsDefinition SampleClosedHoliday = new SystemPromptsDefinition(id: new Guid("6932356e-a969-4f12-ae96-7f6099f6e176"), name: "PromptName_SampleClosedHoliday", description: "PromptDescription_SampleClosedHoliday", filename: "SampleClosedHoliday.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleEmergencyMode = new SystemPromptsDefinition(id: new Guid("5cf60994-ac81-4148-a786-3e087d468e37"), name: "PromptName_SampleEmergencyMode", description: "PromptDescription_SampleEmergencyMode", filename: "SampleEmergencyMode.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleEnterpriseLevelBusiness = new SystemPromptsDefinition(id: new Guid("696e739c-32f4-4e01-abb6-dd88bcbf9d91"), name: "PromptName_SampleEnterpriseLevelBusiness", description: "PromptDescription_SampleEnterpriseLevelBusiness", filename: "SampleEnterpriseLevelBusiness.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleEntryLevelBusiness = new SystemPromptsDefinition(id: new Guid("3045315c-9878-4716-932f-c0c89d69e356"), name: "PromptName_SampleEntryLevelBusiness", description: "PromptDescription_SampleEntryLevelBusiness", filename: "SampleEntryLevelBusiness.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleHoursOfOperation = new SystemPromptsDefinition(id: new Guid("6b46cd0d-0ba5-4b43-9d77-21d40653e77e"), name: "PromptName_SampleHoursOfOperation", description: "PromptDescription_SampleHoursOfOperation", filename: "SampleHoursOfOperation.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleLanguageMenu = new SystemPromptsDefinition(id: new Guid("8804e265-0073-4f30-bcd3-141fba17462a"), name: "PromptName_SampleLanguageMenu", description: "PromptDescription_SampleLanguageMenu", filename: "SampleLanguageMenu.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleMenuMessage = new SystemPromptsDefinition(id: new Guid("82568885-3e5d-47b6-a84b-bd1211a8f633"), name: "PromptName_SampleMenuMessage", description: "PromptDescription_SampleMenuMessage", filename: "SampleMenuMessage.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleMenuOutbound = new SystemPromptsDefinition(id: new Guid("fd5a54de-a785-4e99-b2b9-d9ea1bea2b07"), name: "PromptName_SampleMenuOutbound", description: "PromptDescription_SampleMenuOutbound", filename: "SampleMenuOutbound.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleOfferCallback = new SystemPromptsDefinition(id: new Guid("338d8d14-c00c-4953-9cc8-29e6947ed488"), name: "PromptName_SampleOfferCallback", description: "PromptDescription_SampleOfferCallback", filename: "SampleOfferCallback.{0}", category: cCategorySystem, isSystem: false);
        public static SystemPromptsDefinition SampleOfferOutbound = new SystemPromptsDefinition(id: new Guid("a2325bf0-b37d-4499-826d-5880a9838cb1"), name: "PromptName_SampleOfferOutbound", description: "PromptDescription_SampleOfferOutbound", filename: "SampleOfferOutbound.{0}", category: cCategorySystem, isSystem: false);
        /// <summary>
        /// The IDs are literal Guids written into each definition rather than generated, so every
        /// run produces the same ID for the same field.
        /// </summary>
        public static SystemPromptsDefinition SampleShippingInstructions = new SystemPromptsDefinition(id: new Guid("615d8c91-907e-43c0-86ba-f033956e2c72"), name: "PromptName_SampleShippingInstructions", description: "PromptDescription_SampleShippingInstructions", filename: "SampleShippingInstructions.{0}", category: cCategorySystem, isSystem: false);
    }

    /// <summary>
    /// Holder for one prompt definition; all six properties have public setters, so values set by a
    /// constructor can be replaced later.
    /// </summary>
    public class SystemPromptsDefinition
    {
        public string Category { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Set to true by the five-argument constructor and to the given flag by the six-argument
        /// one; the parameterless constructor leaves it false.
        /// </summary>
        public bool IsSytem { get; set; }

        /// <summary>
        /// Chains to the parameterless constructor first, which does nothing beyond object
        /// construction, then copies each argument into its property without checks, so null
        /// strings are stored as null.
        /// </summary>
        public SystemPromptsDefinition(Guid id, string name, string description, string filename, string category, bool isSystem) : this()
        {
            ID = id;
            FileName = filename;
            Description = description;
            Name = name;
            Category = category;
            IsSytem = isSystem;
        }
        /// <summary>
        /// Omitting isSystem means true here; the sample fields above all call the six-argument
        /// form with false instead.
        /// </summary>
        public SystemPromptsDefinition(Guid id, string name, string description, string filename, string category) : this(id, name, description, filename, category, true)
        {
        }
        /// <summary>
        /// Leaves every property at its default value: null strings, an empty Guid and false.
        /// </summary>
        public SystemPromptsDefinition() : base()
        {

        }
    }
}
