/*
 * Describes one failed validation rule: its name and identifier, the property it concerns, a
 * suggested value, and its severity and priority.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class BrokenRuleCollection
    {
        public String RuleName { get; set; }
        public String RuleIdentifier { get; set; }
        public Object SuggestedValue { get; set; }
        public String Description { get; set; }
        public String Property { get; set; }
        /// <summary>
        /// Severity uses the CSLA validation enum type.
        /// </summary>
        public Csla.Validation.RuleSeverity Severity { get; set; }
        public int Priority { get; set; }
    }
}
