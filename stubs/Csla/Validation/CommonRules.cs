// Stand-in for CSLA .NET: the stock rules of Csla.Validation.CommonRules. Each reads the checked
// property from the target by reflection and fills the rule's description when it fails.
using System;
using System.Text.RegularExpressions;
using Csla.Core;

namespace Csla.Validation
{
    public static class CommonRules
    {
        private static object Value(object target, RuleArgs e) => Utilities.CallByName(target, e.PropertyName, CallType.Get);

        private static string Friendly(RuleArgs e) => string.IsNullOrEmpty(e.PropertyFriendlyName) ? e.PropertyName : e.PropertyFriendlyName;

        private static bool Fail(RuleArgs e, string message)
        {
            if (string.IsNullOrEmpty(e.Description)) e.Description = message;
            return false;
        }

        /// <summary>Fails when the string property is null or empty.</summary>
        public static bool StringRequired(object target, RuleArgs e)
        {
            var value = Value(target, e) as string;
            return !string.IsNullOrEmpty(value) || Fail(e, Friendly(e) + " required");
        }

        public static bool StringMaxLength(object target, RuleArgs e)
        {
            var max = Convert.ToInt32(((DecoratedRuleArgs)e)["MaxLength"]);
            var value = (Value(target, e) ?? string.Empty).ToString();
            return value.Length <= max || Fail(e, string.Format("{0} can not exceed {1} characters", Friendly(e), max));
        }

        public static bool StringMinLength(object target, RuleArgs e)
        {
            var min = Convert.ToInt32(((DecoratedRuleArgs)e)["MinLength"]);
            var value = (Value(target, e) ?? string.Empty).ToString();
            return value.Length >= min || Fail(e, string.Format("{0} must be at least {1} characters", Friendly(e), min));
        }

        public static bool IntegerMaxValue(object target, RuleArgs e)
        {
            var max = Convert.ToInt32(((DecoratedRuleArgs)e)["MaxValue"]);
            return Convert.ToInt32(Value(target, e)) <= max || Fail(e, string.Format("{0} can not exceed {1}", Friendly(e), max));
        }

        public static bool IntegerMinValue(object target, RuleArgs e)
        {
            var min = Convert.ToInt32(((DecoratedRuleArgs)e)["MinValue"]);
            return Convert.ToInt32(Value(target, e)) >= min || Fail(e, string.Format("{0} can not be less than {1}", Friendly(e), min));
        }

        public static bool MaxValue<T>(object target, RuleArgs e) where T : IComparable
        {
            var max = (T)((DecoratedRuleArgs)e)["MaxValue"];
            var value = (T)Value(target, e);
            return value.CompareTo(max) <= 0 || Fail(e, string.Format("{0} can not exceed {1}", Friendly(e), max));
        }

        public static bool MinValue<T>(object target, RuleArgs e) where T : IComparable
        {
            var min = (T)((DecoratedRuleArgs)e)["MinValue"];
            var value = (T)Value(target, e);
            return value.CompareTo(min) >= 0 || Fail(e, string.Format("{0} can not be less than {1}", Friendly(e), min));
        }

        public enum RegExPatterns { SSN, Email }

        /// <summary>Fails when the property's text does not match the pattern.</summary>
        public static bool RegExMatch(object target, RuleArgs e)
        {
            var args = (DecoratedRuleArgs)e;
            var regex = (Regex)args["RegEx"];
            var nullResult = args["NullResult"] is NullResultOptions ? (NullResultOptions)args["NullResult"] : NullResultOptions.ConvertToEmptyString;
            var value = Value(target, e);
            if (value == null)
            {
                if (nullResult == NullResultOptions.ReturnFalse) return Fail(e, Friendly(e) + " does not match regular expression");
                if (nullResult == NullResultOptions.ReturnTrue) return true;
                value = string.Empty;
            }
            return regex.IsMatch(value.ToString()) || Fail(e, Friendly(e) + " does not match regular expression");
        }

        public enum NullResultOptions { ReturnFalse, ReturnTrue, ConvertToEmptyString }

        public class MaxLengthRuleArgs : DecoratedRuleArgs
        {
            public MaxLengthRuleArgs(string propertyName, int maxLength) : base(propertyName) { this["MaxLength"] = maxLength; }
            public MaxLengthRuleArgs(IPropertyInfo propertyInfo, int maxLength) : base(propertyInfo) { this["MaxLength"] = maxLength; }
            public int MaxLength => (int)this["MaxLength"];
        }

        public class MinLengthRuleArgs : DecoratedRuleArgs
        {
            public MinLengthRuleArgs(string propertyName, int minLength) : base(propertyName) { this["MinLength"] = minLength; }
            public MinLengthRuleArgs(IPropertyInfo propertyInfo, int minLength) : base(propertyInfo) { this["MinLength"] = minLength; }
            public int MinLength => (int)this["MinLength"];
        }

        public class IntegerMaxValueRuleArgs : DecoratedRuleArgs
        {
            public IntegerMaxValueRuleArgs(string propertyName, int maxValue) : base(propertyName) { this["MaxValue"] = maxValue; }
            public IntegerMaxValueRuleArgs(IPropertyInfo propertyInfo, int maxValue) : base(propertyInfo) { this["MaxValue"] = maxValue; }
            public int MaxValue => (int)this["MaxValue"];
        }

        public class IntegerMinValueRuleArgs : DecoratedRuleArgs
        {
            public IntegerMinValueRuleArgs(string propertyName, int minValue) : base(propertyName) { this["MinValue"] = minValue; }
            public IntegerMinValueRuleArgs(IPropertyInfo propertyInfo, int minValue) : base(propertyInfo) { this["MinValue"] = minValue; }
            public int MinValue => (int)this["MinValue"];
        }

        public class MaxValueRuleArgs<T> : DecoratedRuleArgs
        {
            public MaxValueRuleArgs(string propertyName, T maxValue) : base(propertyName) { this["MaxValue"] = maxValue; }
            public MaxValueRuleArgs(IPropertyInfo propertyInfo, T maxValue) : base(propertyInfo) { this["MaxValue"] = maxValue; }
            public T MaxValue => (T)this["MaxValue"];
        }

        public class MinValueRuleArgs<T> : DecoratedRuleArgs
        {
            public MinValueRuleArgs(string propertyName, T minValue) : base(propertyName) { this["MinValue"] = minValue; }
            public MinValueRuleArgs(IPropertyInfo propertyInfo, T minValue) : base(propertyInfo) { this["MinValue"] = minValue; }
            public T MinValue => (T)this["MinValue"];
        }

        public class RegExRuleArgs : DecoratedRuleArgs
        {
            public RegExRuleArgs(string propertyName, RegExPatterns pattern) : this(propertyName, GetPattern(pattern)) { }
            public RegExRuleArgs(string propertyName, string regex) : this(propertyName, new Regex(regex)) { }
            public RegExRuleArgs(string propertyName, Regex regex) : base(propertyName)
            {
                this["RegEx"] = regex;
                this["NullResult"] = NullResultOptions.ConvertToEmptyString;
            }
            public RegExRuleArgs(IPropertyInfo propertyInfo, RegExPatterns pattern) : this(propertyInfo, GetPattern(pattern)) { }
            public RegExRuleArgs(IPropertyInfo propertyInfo, string regex) : this(propertyInfo, new Regex(regex)) { }
            public RegExRuleArgs(IPropertyInfo propertyInfo, Regex regex) : base(propertyInfo)
            {
                this["RegEx"] = regex;
                this["NullResult"] = NullResultOptions.ConvertToEmptyString;
            }
            public Regex RegEx => (Regex)this["RegEx"];

            public static string GetPattern(RegExPatterns pattern)
            {
                switch (pattern)
                {
                    case RegExPatterns.SSN: return @"^\d{3}-\d{2}-\d{4}$";
                    case RegExPatterns.Email: return @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";
                    default: return string.Empty;
                }
            }
        }
    }
}
