using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// The business objects' own stock rules. Each reads the checked property (RuleArgs.PropertyName)
    /// from the target by reflection and returns false when the value breaks the rule; a rule that
    /// finds no description on its args gives one.
    /// </summary>
    public static class CommonRules
    {
        /// <summary>Priorities that rule lists use to order their rules.</summary>
        public enum seq { zero = 0, one = 1, two = 2, three = 3, four = 4, five = 5 }

        public enum RegExPatterns
        {
            ChatUsername, CloudlinkChatUserName, DNS, DialableNumber, DialedDigitsPreAndPost, E164DialableNumberOrEmpty,
            EmailAddress, FQDNOrEmpty, IPAddress, IPAddressOrEmpty, IPV4, LineUriOrEmpty, NumberOnly, SipAddressOrEmpty,
            SipAddressOrEmptySip, URL
        }

        private const string cIPv4 = @"(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])(\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])){3}";
        private const string cLabel = @"[A-Za-z0-9]([A-Za-z0-9-]{0,61}[A-Za-z0-9])?";

        public static string GetPattern(RegExPatterns aPattern)
        {
            switch (aPattern)
            {
                case RegExPatterns.ChatUsername: return @"^[A-Za-z0-9._-]+$";
                case RegExPatterns.CloudlinkChatUserName: return @"^[A-Za-z0-9._@-]+$";
                case RegExPatterns.DNS: return "^" + cLabel + @"(\." + cLabel + ")*$";
                case RegExPatterns.DialableNumber: return @"^[0-9*#]+$";
                case RegExPatterns.DialedDigitsPreAndPost: return @"^[0-9*#,]*$";
                case RegExPatterns.E164DialableNumberOrEmpty: return @"^$|^\+?[1-9][0-9]{1,14}$";
                case RegExPatterns.EmailAddress: return @"^[^@\s]+@[^@\s]+\.[^@\s]+$";
                case RegExPatterns.FQDNOrEmpty: return "^$|^" + cLabel + @"(\." + cLabel + ")+$";
                case RegExPatterns.IPAddress:
                case RegExPatterns.IPV4: return "^" + cIPv4 + "$";
                case RegExPatterns.IPAddressOrEmpty: return "^$|^" + cIPv4 + "$";
                case RegExPatterns.LineUriOrEmpty: return @"^$|^tel:\+?[0-9]+(;ext=[0-9]+)?$";
                case RegExPatterns.NumberOnly: return @"^[0-9]*$";
                case RegExPatterns.SipAddressOrEmpty: return @"^$|^[^@\s]+@[^@\s]+$";
                case RegExPatterns.SipAddressOrEmptySip: return @"^$|^sip:[^@\s]+@[^@\s]+$";
                case RegExPatterns.URL: return @"^(https?|ftp)://[^\s/?#]+[^\s]*$";
                default: throw new ArgumentOutOfRangeException(nameof(aPattern));
            }
        }

        #region Reading the checked property

        private static object GetValue(object aTarget, string aPropertyName)
        {
            for (Type lType = aTarget.GetType(); lType != null; lType = lType.BaseType)
            {
                PropertyInfo lProperty = lType.GetProperty(aPropertyName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (lProperty != null)
                {
                    return lProperty.GetValue(aTarget, null);
                }
            }
            throw new MissingMemberException(aTarget.GetType().FullName, aPropertyName);
        }

        private static object GetValue(object aTarget, RuleArgs aArgs)
        {
            return GetValue(aTarget, aArgs.PropertyName);
        }

        private static bool Fail(RuleArgs aArgs, string aDescription)
        {
            if (string.IsNullOrEmpty(aArgs.Description))
            {
                aArgs.Description = aDescription;
            }
            return false;
        }

        private static string NameOf(RuleArgs aArgs)
        {
            return string.IsNullOrEmpty(aArgs.PropertyFriendlyName) ? aArgs.PropertyName : aArgs.PropertyFriendlyName;
        }

        #endregion

        #region Required values

        public static bool StringRequired(object aTarget, RuleArgs aArgs)
        {
            string lValue = GetValue(aTarget, aArgs) as string;
            return !string.IsNullOrWhiteSpace(lValue) || Fail(aArgs, NameOf(aArgs) + " required");
        }

        public static bool EmptyGuidValdation(object aTarget, RuleArgs aArgs)
        {
            object lValue = GetValue(aTarget, aArgs);
            return (lValue is Guid && (Guid)lValue != Guid.Empty) || Fail(aArgs, NameOf(aArgs) + " not selected");
        }

        public static bool GuidRequired(object aTarget, RuleArgs aArgs)
        {
            return EmptyGuidValdation(aTarget, aArgs);
        }

        public static bool NullValueValdation(object aTarget, RuleArgs aArgs)
        {
            return GetValue(aTarget, aArgs) != null || Fail(aArgs, NameOf(aArgs) + " required");
        }

        /// <summary>Breaks while the flag is true (a flag that reports a problem).</summary>
        public static bool TrueValueValidation(object aTarget, RuleArgs aArgs)
        {
            return !Convert.ToBoolean(GetValue(aTarget, aArgs));
        }

        /// <summary>Breaks while the flag is false.</summary>
        public static bool FalseValueValidation(object aTarget, RuleArgs aArgs)
        {
            return Convert.ToBoolean(GetValue(aTarget, aArgs));
        }

        #endregion

        #region Lengths and ranges

        public static bool StringMaxLength(object aTarget, RuleArgs aArgs)
        {
            int lMax = Convert.ToInt32(((DecoratedRuleArgs)aArgs)["MaxLength"]);
            string lValue = (GetValue(aTarget, aArgs) ?? string.Empty).ToString();
            return lValue.Length <= lMax || Fail(aArgs, string.Format("{0} can not exceed {1} characters", NameOf(aArgs), lMax));
        }

        public static bool StringMinLength(object aTarget, RuleArgs aArgs)
        {
            int lMin = Convert.ToInt32(((DecoratedRuleArgs)aArgs)["MinLength"]);
            string lValue = (GetValue(aTarget, aArgs) ?? string.Empty).ToString();
            return lValue.Length >= lMin || Fail(aArgs, string.Format("{0} must be at least {1} characters", NameOf(aArgs), lMin));
        }

        public static bool IntegerMinValue(object aTarget, RuleArgs aArgs)
        {
            int lMin = Convert.ToInt32(((DecoratedRuleArgs)aArgs)["MinValue"]);
            return Convert.ToInt32(GetValue(aTarget, aArgs)) >= lMin || Fail(aArgs, string.Format("{0} can not be less than {1}", NameOf(aArgs), lMin));
        }

        public class MaxValueRuleArgs<T> : RuleArgs
        {
            public MaxValueRuleArgs(string aPropertyName, T aMaxValue) : base(aPropertyName)
            {
                MaxValue = aMaxValue;
            }

            public MaxValueRuleArgs(string aPropertyName, T aMaxValue, RuleSeverity aSeverity, string aDescription)
                : base(aPropertyName, aSeverity, aDescription)
            {
                MaxValue = aMaxValue;
            }

            public T MaxValue { get; private set; }
        }

        public static bool MaxValue<T>(object aTarget, RuleArgs aArgs) where T : IComparable
        {
            T lMax = ((MaxValueRuleArgs<T>)aArgs).MaxValue;
            T lValue = (T)GetValue(aTarget, aArgs);
            return lValue.CompareTo(lMax) <= 0 || Fail(aArgs, string.Format("{0} can not exceed {1}", NameOf(aArgs), lMax));
        }

        public class ValueInRangeRuleArgs<T> : RuleArgs
        {
            public ValueInRangeRuleArgs(string aPropertyName, string aDescription, RuleSeverity aSeverity, T aMinValue, T aMaxValue)
                : base(aPropertyName, aSeverity, aDescription)
            {
                MinValue = aMinValue;
                MaxValue = aMaxValue;
            }

            public T MinValue { get; private set; }
            public T MaxValue { get; private set; }
        }

        /// <summary>Holds while the property lies between the args' minimum and maximum, both included.</summary>
        public static bool ValueInRange<T>(object aTarget, ValueInRangeRuleArgs<T> aArgs) where T : IComparable
        {
            T lValue = (T)GetValue(aTarget, aArgs);
            return (lValue.CompareTo(aArgs.MinValue) >= 0 && lValue.CompareTo(aArgs.MaxValue) <= 0)
                   || Fail(aArgs, string.Format("{0} must be between {1} and {2}", NameOf(aArgs), aArgs.MinValue, aArgs.MaxValue));
        }

        #endregion

        #region Characters

        public class RestrictedCharacterArgs : RuleArgs
        {
            public RestrictedCharacterArgs(string aPropertyName, RuleSeverity aSeverity, string aDescription, params char[] aCharacters)
                : base(aPropertyName, aSeverity, aDescription)
            {
                Characters = aCharacters ?? new char[0];
            }

            public char[] Characters { get; private set; }
        }

        /// <summary>Breaks when the text holds any of the restricted characters.</summary>
        public static bool RestrictedCharacters(object aTarget, RuleArgs aArgs)
        {
            string lValue = GetValue(aTarget, aArgs) as string;
            return lValue == null || lValue.IndexOfAny(((RestrictedCharacterArgs)aArgs).Characters) < 0
                   || Fail(aArgs, NameOf(aArgs) + " holds a character that is not allowed");
        }

        public class CharacterCountRuleArgs : RuleArgs
        {
            public CharacterCountRuleArgs(string aPropertyName, RuleSeverity aSeverity, string aDescription, char aCharacter, int aMaxCount)
                : base(aPropertyName, aSeverity, aDescription)
            {
                Character = aCharacter;
                MaxCount = aMaxCount;
            }

            public char Character { get; private set; }
            public int MaxCount { get; private set; }
        }

        /// <summary>Breaks when the character appears more often than allowed.</summary>
        public static bool RestrictedCharacterCount<T>(T aTarget, CharacterCountRuleArgs aArgs)
        {
            string lValue = GetValue(aTarget, aArgs) as string ?? string.Empty;
            return lValue.Count(c => c == aArgs.Character) <= aArgs.MaxCount
                   || Fail(aArgs, string.Format("{0} may hold '{1}' at most {2} times", NameOf(aArgs), aArgs.Character, aArgs.MaxCount));
        }

        #endregion

        #region Patterns

        public class RegExRuleArgs : RuleArgs
        {
            public enum NullResultOptions { ReturnFalse, ReturnTrue, ConvertToEmptyString, NullOrEmptyReturnTrue }

            public static string GetPattern(RegExPatterns aPattern) => CommonRules.GetPattern(aPattern);

            public RegExRuleArgs(string aPropertyName, RegExPatterns aPattern)
                : this(aPropertyName, GetPattern(aPattern)) { }

            public RegExRuleArgs(string aPropertyName, RegExPatterns aPattern, NullResultOptions aNullResult)
                : this(aPropertyName, GetPattern(aPattern))
            {
                NullResult = aNullResult;
            }

            public RegExRuleArgs(string aPropertyName, RegExPatterns aPattern, RuleSeverity aSeverity, string aDescription)
                : this(aPropertyName, GetPattern(aPattern), aSeverity, aDescription) { }

            public RegExRuleArgs(string aPropertyName, RegExPatterns aPattern, RuleSeverity aSeverity, string aDescription, NullResultOptions aNullResult)
                : this(aPropertyName, GetPattern(aPattern), aSeverity, aDescription)
            {
                NullResult = aNullResult;
            }

            public RegExRuleArgs(string aPropertyName, string aPattern)
                : base(aPropertyName)
            {
                RegEx = new Regex(aPattern);
                NullResult = NullResultOptions.ConvertToEmptyString;
            }

            public RegExRuleArgs(string aPropertyName, string aPattern, RuleSeverity aSeverity)
                : this(aPropertyName, aPattern)
            {
                Severity = aSeverity;
            }

            public RegExRuleArgs(string aPropertyName, string aPattern, RuleSeverity aSeverity, string aDescription)
                : this(aPropertyName, aPattern, aSeverity)
            {
                Description = aDescription;
            }

            public Regex RegEx { get; private set; }
            public NullResultOptions NullResult { get; set; }
        }

        /// <summary>Holds while the property's text matches the args' pattern.</summary>
        public static bool RegExMatch(object aTarget, RuleArgs aArgs)
        {
            RegExRuleArgs lArgs = (RegExRuleArgs)aArgs;
            object lValue = GetValue(aTarget, aArgs);
            if (lArgs.NullResult == RegExRuleArgs.NullResultOptions.NullOrEmptyReturnTrue && (lValue == null || string.Empty.Equals(lValue)))
            {
                return true;
            }
            if (lValue == null)
            {
                if (lArgs.NullResult == RegExRuleArgs.NullResultOptions.ReturnTrue)
                {
                    return true;
                }
                if (lArgs.NullResult == RegExRuleArgs.NullResultOptions.ReturnFalse)
                {
                    return Fail(aArgs, NameOf(aArgs) + " is not valid");
                }
                lValue = string.Empty;
            }
            return lArgs.RegEx.IsMatch(lValue.ToString()) || Fail(aArgs, NameOf(aArgs) + " is not valid");
        }

        /// <summary>Args that take a dialable number (digits, * and #) of a length within the range.</summary>
        public static RegExRuleArgs DialableValidator(string aPropertyName, Range aRange)
        {
            return DialableValidator(aPropertyName, null, aRange);
        }

        public static RegExRuleArgs DialableValidator(string aPropertyName, string aDescription, Range aRange)
        {
            string lLength;
            if (aRange.IsInfinite())
            {
                lLength = "*";
            }
            else if (aRange.UpperBoundless())
            {
                lLength = "{" + (aRange.LowerBound ?? 0) + ",}";
            }
            else if (aRange.FixedTarget.HasValue)
            {
                lLength = "{" + aRange.FixedTarget.Value + "}";
            }
            else
            {
                lLength = "{" + (aRange.LowerBound ?? 0) + "," + (aRange.UpperBound ?? 0) + "}";
            }
            return new RegExRuleArgs(aPropertyName, "^[0-9*#]" + lLength + "$", RuleSeverity.Error, aDescription);
        }

        public static bool EmailAddressValidation(object aTarget, RuleArgs aArgs)
        {
            string lValue = GetValue(aTarget, aArgs) as string;
            return IsEmailAddress(lValue) || Fail(aArgs, NameOf(aArgs) + " is not a valid e-mail address");
        }

        public static bool EmailAddressOrEmptyValidation(object aTarget, RuleArgs aArgs)
        {
            string lValue = GetValue(aTarget, aArgs) as string;
            return string.IsNullOrEmpty(lValue) || EmailAddressValidation(aTarget, aArgs);
        }

        /// <summary>Holds while every address of a list separated by ';' or ',' is valid (an empty list holds).</summary>
        public static bool EmailAddressListValidation(object aTarget, RuleArgs aArgs)
        {
            string lValue = GetValue(aTarget, aArgs) as string ?? string.Empty;
            return lValue.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).All(a => IsEmailAddress(a.Trim()))
                   || Fail(aArgs, NameOf(aArgs) + " holds an address that is not valid");
        }

        private static bool IsEmailAddress(string aValue)
        {
            return !string.IsNullOrEmpty(aValue) && Regex.IsMatch(aValue, @"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$");
        }

        public static bool CheckIPAddress(object aTarget, RuleArgs aArgs)
        {
            string lValue = GetValue(aTarget, aArgs) as string;
            IPAddress lAddress;
            return (!string.IsNullOrEmpty(lValue) && IPAddress.TryParse(lValue, out lAddress) && IsWellFormed(lValue, lAddress))
                   || Fail(aArgs, NameOf(aArgs) + " is not a valid IP address");
        }

        public static bool CheckIPAddressOrEmpty(object aTarget, RuleArgs aArgs)
        {
            return string.IsNullOrEmpty(GetValue(aTarget, aArgs) as string) || CheckIPAddress(aTarget, aArgs);
        }

        public static bool CheckIPAddressOrDNS(object aTarget, RuleArgs aArgs)
        {
            string lValue = GetValue(aTarget, aArgs) as string;
            IPAddress lAddress;
            if (!string.IsNullOrEmpty(lValue) && IPAddress.TryParse(lValue, out lAddress) && IsWellFormed(lValue, lAddress))
            {
                return true;
            }
            return (!string.IsNullOrEmpty(lValue) && Regex.IsMatch(lValue, GetPattern(RegExPatterns.DNS))
                    && !Regex.IsMatch(lValue, @"^[0-9.]+$"))
                   || Fail(aArgs, NameOf(aArgs) + " is not a valid IP address or host name");
        }

        /// <summary>IPAddress.TryParse takes "1" or "1.2" as addresses; a dotted IPv4 address needs four parts.</summary>
        private static bool IsWellFormed(string aValue, IPAddress aAddress)
        {
            return aAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork
                   || Regex.IsMatch(aValue, "^" + cIPv4 + "$");
        }

        #endregion

        #region Write rules and device states

        /// <summary>A write rule that never allows the write.</summary>
        public static bool Deny(object aTarget, RuleArgs aArgs)
        {
            return false;
        }

        public static bool Deny<T>(T aTarget, RuleArgs aArgs)
        {
            return false;
        }

        /// <summary>A write rule that allows the write only while the property still holds its empty value.</summary>
        public static bool WriteOnce<T>(T aTarget, RuleArgs aArgs)
        {
            object lValue = GetValue(aTarget, aArgs);
            if (lValue == null)
            {
                return true;
            }
            if (lValue is string)
            {
                return ((string)lValue).Length == 0;
            }
            Type lType = lValue.GetType();
            return lType.IsValueType && lValue.Equals(Activator.CreateInstance(lType));
        }

        /// <summary>Breaks (a warning) while the device is inactive.</summary>
        public static bool CheckInactiveDevice<T>(T aTarget, RuleArgs aArgs)
        {
            return Convert.ToBoolean(GetValue(aTarget, aArgs)) || Fail(aArgs, Properties.Resources.WarningInactiveDevice);
        }

        /// <summary>Breaks (an information) while the device is reporting only, not real time.</summary>
        public static bool CheckIsReportingOnly<T>(T aTarget, RuleArgs aArgs)
        {
            return Convert.ToBoolean(GetValue(aTarget, aArgs)) || Fail(aArgs, Properties.Resources.WarningRealTimeDevice);
        }

        /// <summary>
        /// The warning for a device that already lives on its media server is not shown: the rule
        /// holds whatever the flag says.
        /// </summary>
        public static bool HideLiveDeviceWarning<T>(T aTarget, RuleArgs aArgs)
        {
            return true;
        }

        /// <summary>Breaks when the failover media server is the device's own (primary) media server.</summary>
        public static bool FailoverMatchingPrimary<T>(T aTarget, RuleArgs aArgs)
        {
            object lFailover = GetValue(aTarget, aArgs);
            object lPrimary = GetValue(aTarget, "MediaServerRefId");
            return !(lFailover is Guid) || (Guid)lFailover == Guid.Empty || !lFailover.Equals(lPrimary);
        }

        #endregion
    }
}
