/*
 * Cancellable args carrying the item to validate before a save, and a serializable snapshot of a
 * CSLA broken rule together with the source that reported it.
 */
using System;
using System.ComponentModel;
using Csla;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class BeforeSaveValidationEventArgs : CancelEventArgs
    {
        public object Item { get; set; }

        public BeforeSaveValidationEventArgs()
        {
        }

        public BeforeSaveValidationEventArgs(object itemToValidate)
        {
            Item = itemToValidate;
        }
    }

    [Serializable]
    public class BrokenRulesInfo
    {
        public Csla.Validation.RuleSeverity Severity { get; set; }
        public string Description { get; set; }
        public string Property { get; set; }
        public string RuleName { get; set; }
        public int Priority { get; set; }
        public string Source { get; set; }

        /// <summary>
        /// With these defaults, a new instance has Information severity, priority 99 and empty
        /// strings, so no text field is null.
        /// </summary>
        public BrokenRulesInfo()
        {
            // Set defaults
            Severity = Csla.Validation.RuleSeverity.Information;
            Property = string.Empty;
            Description = string.Empty;
            RuleName = string.Empty;
            Priority = 99;
            Source = string.Empty;
        }

        /// <summary>
        /// Copies each field from the CSLA broken rule, so aBrokenRule must be non-null or a
        /// NullReferenceException is thrown.
        /// </summary>
        public BrokenRulesInfo(Csla.Validation.BrokenRule aBrokenRule, string aSource)
        {
            Severity = aBrokenRule.Severity;
            Property = aBrokenRule.Property;
            Description = aBrokenRule.Description;
            RuleName = aBrokenRule.RuleName;
            Priority = aBrokenRule.Priority;
            Source = aSource;
        }
    }

}
