// Stand-in for CSLA .NET: the rule engine of one business object (Csla.Validation.ValidationRules).
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Core;

namespace Csla.Validation
{
    /// <summary>
    /// Holds the rules of one object by property, runs them (by priority) when a property changes
    /// or on CheckRules, and keeps the broken ones.
    /// </summary>
    [Serializable]
    public class ValidationRules
    {
        private sealed class RuleEntry
        {
            public string RuleName;
            public Func<object, RuleArgs, bool> Handler;
            public RuleArgs Args;
            public int Priority;
            public RuleSet Set;
        }

        [NonSerialized] private object _target;
        [NonSerialized] private List<RuleEntry> _rules = new List<RuleEntry>();
        [NonSerialized] private Dictionary<string, List<string>> _dependencies = new Dictionary<string, List<string>>();
        private readonly BrokenRulesCollection _brokenRules = new BrokenRulesCollection();

        internal ValidationRules(object target) { _target = target; }

        /// <summary>While true, no rule runs.</summary>
        public bool SuppressRuleChecking { get; set; }

        /// <summary>Rules at or below this priority run even after an earlier rule of the property broke.</summary>
        public int ProcessThroughPriority { get; set; }

        internal void SetTarget(object target)
        {
            _target = target;
            _rules = new List<RuleEntry>();
            _dependencies = new Dictionary<string, List<string>>();
        }

        #region AddRule

        public void AddRule(RuleHandler handler, string propertyName) => AddRule(handler, new RuleArgs(propertyName), 0);
        public void AddRule(RuleHandler handler, string propertyName, int priority) => AddRule(handler, new RuleArgs(propertyName), priority);
        public void AddRule(RuleHandler handler, IPropertyInfo propertyInfo) => AddRule(handler, new RuleArgs(propertyInfo), 0);
        public void AddRule(RuleHandler handler, IPropertyInfo propertyInfo, int priority) => AddRule(handler, new RuleArgs(propertyInfo), priority);
        public void AddRule(RuleHandler handler, RuleArgs args) => AddRule(handler, args, 0);
        public void AddRule(RuleHandler handler, RuleArgs args, int priority) => Add(handler.Method.Name, (t, e) => handler(t, e), args, priority, RuleSet.DefaultRuleSet);
        public void AddRule(RuleHandler handler, RuleArgs args, RuleSet ruleSet) => Add(handler.Method.Name, (t, e) => handler(t, e), args, 0, ruleSet);
        public void AddRule(RuleHandler handler, RuleArgs args, int priority, RuleSet ruleSet) => Add(handler.Method.Name, (t, e) => handler(t, e), args, priority, ruleSet);

        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, string propertyName) => AddRule(handler, new RuleArgs(propertyName), 0);
        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, string propertyName, int priority) => AddRule(handler, new RuleArgs(propertyName), priority);
        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, IPropertyInfo propertyInfo) => AddRule(handler, new RuleArgs(propertyInfo), 0);
        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, IPropertyInfo propertyInfo, int priority) => AddRule(handler, new RuleArgs(propertyInfo), priority);
        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, RuleArgs args, int priority) => AddRule<T, RuleArgs>(handler, args, priority);
        public void AddRule<T, R>(RuleHandler<T, R> handler, R args) where R : RuleArgs => AddRule(handler, args, 0);
        public void AddRule<T, R>(RuleHandler<T, R> handler, R args, int priority) where R : RuleArgs
            => Add(handler.Method.Name, (t, e) => handler((T)t, (R)e), args, priority, RuleSet.DefaultRuleSet);
        public void AddRule<T, R>(RuleHandler<T, R> handler, R args, RuleSet ruleSet) where R : RuleArgs
            => Add(handler.Method.Name, (t, e) => handler((T)t, (R)e), args, 0, ruleSet);
        public void AddRule<T, R>(RuleHandler<T, R> handler, R args, int priority, RuleSet ruleSet) where R : RuleArgs
            => Add(handler.Method.Name, (t, e) => handler((T)t, (R)e), args, priority, ruleSet);

        /// <summary>A rule method of a subclass of the object's type (bool M(Sub target, RuleArgs e)), added by its natural delegate type.</summary>
        public void AddRule(Delegate handler, RuleArgs args) => AddRule(handler, args, 0);
        public void AddRule(Delegate handler, RuleArgs args, int priority)
            => Add(handler.Method.Name, (t, e) => (bool)handler.DynamicInvoke(t, e), args, priority, RuleSet.DefaultRuleSet);

        private void Add(string methodName, Func<object, RuleArgs, bool> handler, RuleArgs args, int priority, RuleSet set)
        {
            if (args == null) throw new ArgumentNullException(nameof(args));
            var name = "rule://" + methodName + "/" + args.PropertyName;
            if (_rules.Any(r => r.RuleName == name))
                name += "#" + _rules.Count(r => r.RuleName.StartsWith(name, StringComparison.Ordinal));
            _rules.Add(new RuleEntry { RuleName = name, Handler = handler, Args = args, Priority = priority, Set = set });
        }

        #endregion

        #region Dependencies

        public void AddDependentProperty(string propertyName, string dependentPropertyName)
            => AddDependentProperty(propertyName, dependentPropertyName, false);

        public void AddDependentProperty(string propertyName, string dependentPropertyName, bool isBidirectional)
        {
            AddDependency(propertyName, dependentPropertyName);
            if (isBidirectional) AddDependency(dependentPropertyName, propertyName);
        }

        public void AddDependentProperty(IPropertyInfo propertyInfo, IPropertyInfo dependentPropertyInfo)
            => AddDependentProperty(propertyInfo.Name, dependentPropertyInfo.Name, false);

        public void AddDependentProperty(IPropertyInfo propertyInfo, IPropertyInfo dependentPropertyInfo, bool isBidirectional)
            => AddDependentProperty(propertyInfo.Name, dependentPropertyInfo.Name, isBidirectional);

        private void AddDependency(string from, string to)
        {
            List<string> list;
            if (!_dependencies.TryGetValue(from, out list)) _dependencies[from] = list = new List<string>();
            if (!list.Contains(to)) list.Add(to);
        }

        #endregion

        #region Checking

        /// <summary>Runs every rule of every property (default and business sets).</summary>
        public void CheckRules()
        {
            if (SuppressRuleChecking) return;
            foreach (var property in _rules.Select(r => r.Args.PropertyName).Distinct().ToList())
                CheckProperty(property, true);
        }

        /// <summary>Runs the default-set rules of the property and of the properties that depend on it.</summary>
        public string[] CheckRules(string propertyName)
        {
            if (SuppressRuleChecking) return new string[0];
            var checkedNames = new List<string> { propertyName };
            CheckProperty(propertyName, false);
            List<string> dependents;
            if (_dependencies.TryGetValue(propertyName, out dependents))
                foreach (var d in dependents)
                    if (!checkedNames.Contains(d))
                    {
                        checkedNames.Add(d);
                        CheckProperty(d, false);
                    }
            return checkedNames.ToArray();
        }

        public string[] CheckRules(IPropertyInfo propertyInfo) => CheckRules(propertyInfo.Name);

        private void CheckProperty(string propertyName, bool allSets)
        {
            var rules = _rules.Where(r => r.Args.PropertyName == propertyName && (allSets || r.Set == RuleSet.DefaultRuleSet))
                              .OrderBy(r => r.Priority).ToList();
            bool previousBroken = false;
            foreach (var rule in rules)
            {
                if (previousBroken && rule.Priority > ProcessThroughPriority)
                {
                    // not run: its old result no longer holds
                    _brokenRules.Remove(rule.RuleName);
                    continue;
                }
                bool ok;
                try
                {
                    ok = rule.Handler(_target, rule.Args);
                }
                catch (Exception ex)
                {
                    throw new ValidationException(string.Format("Rule {0} failed in property {1}", rule.RuleName, propertyName), ex);
                }
                if (ok)
                {
                    _brokenRules.Remove(rule.RuleName);
                }
                else
                {
                    _brokenRules.Set(rule.RuleName, new BrokenRule(rule.RuleName, rule.Args, rule.Priority));
                    if (rule.Args.Severity == RuleSeverity.Error) previousBroken = true;
                }
                if (rule.Args.StopProcessing)
                {
                    rule.Args.StopProcessing = false;
                    break;
                }
            }
        }

        #endregion

        public bool IsValid => _brokenRules.ErrorCount == 0;

        public BrokenRulesCollection GetBrokenRules() => _brokenRules;

        public List<RuleArgs> GetRuleArgs() => _rules.Select(r => r.Args).ToList();

        public string[] GetRuleDescriptions() => _rules.Select(r => r.RuleName).ToArray();

        internal void ClearBrokenRules() => _brokenRules.ClearAll();
    }

    /// <summary>
    /// The rules of a BusinessBase&lt;T&gt;: rule methods that take T (or a base of it) are added
    /// without naming T.
    /// </summary>
    [Serializable]
    public class ValidationRules<T> : ValidationRules
    {
        internal ValidationRules(object target) : base(target) { }

        public void AddRule(RuleHandler<T, RuleArgs> handler, string propertyName) => AddRule<T>(handler, propertyName);
        public void AddRule(RuleHandler<T, RuleArgs> handler, string propertyName, int priority) => AddRule<T>(handler, propertyName, priority);
        public void AddRule(RuleHandler<T, RuleArgs> handler, IPropertyInfo propertyInfo) => AddRule<T>(handler, propertyInfo);
        public void AddRule(RuleHandler<T, RuleArgs> handler, IPropertyInfo propertyInfo, int priority) => AddRule<T>(handler, propertyInfo, priority);
        public void AddRule(RuleHandler<T, RuleArgs> handler, RuleArgs args) => AddRule<T, RuleArgs>(handler, args);
        public void AddRule(RuleHandler<T, RuleArgs> handler, RuleArgs args, int priority) => AddRule<T, RuleArgs>(handler, args, priority);
    }
}
