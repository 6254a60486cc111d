// Stand-in for CSLA .NET: validation rules (Csla.Validation). Rules are delegates registered per
// property with a priority and severity; they run when a property changes and on CheckRules, and
// the ones that fail are kept as broken rules by property and severity.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Csla.Core;

namespace Csla.Validation
{
    public enum RuleSeverity { Error, Warning, Information }

    public delegate bool RuleHandler(object target, RuleArgs e);
    public delegate bool RuleHandler<T, R>(T target, R e) where R : RuleArgs;

    /// <summary>Arguments handed to a rule: the property it checks and what a failure says.</summary>
    [Serializable]
    public class RuleArgs
    {
        private string _description;

        public RuleArgs(string propertyName)
        {
            PropertyName = propertyName;
            Severity = RuleSeverity.Error;
        }
        public RuleArgs(IPropertyInfo propertyInfo) : this(propertyInfo.Name)
        {
            PropertyFriendlyName = propertyInfo.FriendlyName;
        }
        public RuleArgs(string propertyName, string friendlyName) : this(propertyName)
        {
            PropertyFriendlyName = friendlyName;
        }
        public RuleArgs(string propertyName, RuleSeverity severity) : this(propertyName) { Severity = severity; }
        public RuleArgs(IPropertyInfo propertyInfo, RuleSeverity severity) : this(propertyInfo) { Severity = severity; }
        public RuleArgs(string propertyName, RuleSeverity severity, string description) : this(propertyName, severity)
        {
            _description = description;
        }
        public RuleArgs(IPropertyInfo propertyInfo, RuleSeverity severity, string description) : this(propertyInfo, severity)
        {
            _description = description;
        }

        public string PropertyName { get; }
        public string PropertyFriendlyName { get; set; }
        public RuleSeverity Severity { get; set; }
        /// <summary>Set by a rule to stop the remaining rules of the property.</summary>
        public bool StopProcessing { get; set; }
        /// <summary>A name the program gives a rule to find it again.</summary>
        public string RuleIdentifier { get; set; }
        /// <summary>A code for the failure that the program reports along with the text.</summary>
        public string ErrorMessageCode { get; set; }
        /// <summary>A value a rule suggests for the property to mend it; copied to the broken rule.</summary>
        public object SuggestedValue { get; set; }
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public override string ToString() => PropertyName;
    }

    /// <summary>Rule arguments that carry named extra values.</summary>
    [Serializable]
    public class DecoratedRuleArgs : RuleArgs
    {
        private readonly Dictionary<string, object> _decorations;

        public DecoratedRuleArgs(string propertyName) : base(propertyName) { _decorations = new Dictionary<string, object>(); }
        public DecoratedRuleArgs(IPropertyInfo propertyInfo) : base(propertyInfo) { _decorations = new Dictionary<string, object>(); }
        public DecoratedRuleArgs(string propertyName, Dictionary<string, object> args) : base(propertyName) { _decorations = args; }
        public DecoratedRuleArgs(string propertyName, RuleSeverity severity) : base(propertyName, severity) { _decorations = new Dictionary<string, object>(); }
        public DecoratedRuleArgs(IPropertyInfo propertyInfo, Dictionary<string, object> args) : base(propertyInfo) { _decorations = args; }
        public DecoratedRuleArgs(string propertyName, RuleSeverity severity, Dictionary<string, object> args) : base(propertyName, severity) { _decorations = args; }
        public DecoratedRuleArgs(IPropertyInfo propertyInfo, RuleSeverity severity, Dictionary<string, object> args) : base(propertyInfo, severity) { _decorations = args; }

        public object this[string key]
        {
            get { object v; return _decorations.TryGetValue(key, out v) ? v : null; }
            set { _decorations[key] = value; }
        }
    }

    /// <summary>One failed rule.</summary>
    [Serializable]
    public class BrokenRule
    {
        internal BrokenRule(string ruleName, RuleArgs args, int priority)
        {
            RuleName = ruleName;
            Property = args.PropertyName;
            Description = args.Description;
            Severity = args.Severity;
            SuggestedValue = args.SuggestedValue;
            RuleIdentifier = args.RuleIdentifier;
            ErrorMessageCode = args.ErrorMessageCode;
            Priority = priority;
        }

        public string RuleName { get; }
        public string Description { get; set; }
        public string Property { get; }
        public RuleSeverity Severity { get; }
        public object SuggestedValue { get; }
        public string RuleIdentifier { get; }
        public string ErrorMessageCode { get; }
        public int Priority { get; }

        public override string ToString() => Description;
    }

    /// <summary>The broken rules of one object; read-only to callers.</summary>
    [Serializable]
    public class BrokenRulesCollection : BindingList<BrokenRule>
    {
        internal BrokenRulesCollection()
        {
            // AllowRemove stays on: the rule engine removes mended rules through RemoveItem
            AllowNew = false; AllowEdit = false;
        }

        public int ErrorCount => this.Count(r => r.Severity == RuleSeverity.Error);
        public int WarningCount => this.Count(r => r.Severity == RuleSeverity.Warning);
        public int InformationCount => this.Count(r => r.Severity == RuleSeverity.Information);

        public BrokenRule GetFirstBrokenRule(string property) => GetFirstMessage(property, RuleSeverity.Error);
        public BrokenRule GetFirstBrokenRule(IPropertyInfo property) => GetFirstBrokenRule(property.Name);
        public BrokenRule GetFirstMessage(string property) => this.FirstOrDefault(r => r.Property == property);
        public BrokenRule GetFirstMessage(string property, RuleSeverity severity)
            => this.FirstOrDefault(r => r.Property == property && r.Severity == severity);

        public string[] ToArray() => this.Select(r => r.Description).ToArray();
        public string[] ToArray(RuleSeverity severity) => this.Where(r => r.Severity == severity).Select(r => r.Description).ToArray();
        public override string ToString() => string.Join(Environment.NewLine, ToArray());
        public string ToString(RuleSeverity severity) => string.Join(Environment.NewLine, ToArray(severity));

        internal void Set(string ruleName, BrokenRule rule)
        {
            Remove(ruleName);
            Add(rule);
        }

        internal void Remove(string ruleName)
        {
            for (int i = Count - 1; i >= 0; i--)
                if (this[i].RuleName == ruleName) RemoveItem(i);
        }

        internal void ClearAll()
        {
            for (int i = Count - 1; i >= 0; i--) RemoveItem(i);
        }
    }

    /// <summary>Thrown when an invalid object is saved.</summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException() { }
        public ValidationException(string message) : base(message) { }
        public ValidationException(string message, Exception innerException) : base(message, innerException) { }
        protected ValidationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}

namespace Csla.Core
{
    /// <summary>Rule sets: default rules run on every check, business rules on a full check.</summary>
    public enum RuleSet { DefaultRuleSet, BusinessSet }
}
