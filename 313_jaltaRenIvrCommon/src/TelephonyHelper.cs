/*
 * Static helpers for a telephony voice-response layer, with no state that changes: every member is
 * a constant or a static method. One group folds line, phone and callback enum states into yes/no
 * categories. A second converts keypad digits between eDigit values, chars, integers and strings.
 * A third builds dated file names and file paths. The largest group turns date and time text,
 * including digit strings keyed on a phone, into DateTime values.
 * ConvertDateTimeEnteredByPhoneToDateTime either punctuates the digits itself or hands short
 * entries to GetFormattedDate, and both parse the result against the pattern list from
 * GetDateFormats under the en-US culture.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jaltaRen.IQInterfaces;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;
using System.IO;
namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Holds only constants, static readonly values and static methods, so no call needs setup and
    /// calls can come in any order.
    /// </summary>
    public class TelephonyHelper
    {
        /// <summary>
        /// A registry key path, a value name and a fallback logs folder. Verbatim strings keep each
        /// backslash literal, and the folder default ends in a backslash.
        /// </summary>
        public const string cCommonRegValue = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        public const string cLoggingDirRegValue = "LogsDir";
        public const string cLoggingDirDefault = @"C:\Program Files\jaltaRen Software Inc\ZENVAFEN\Logs\";

        public const string cPerformanceTokenName = "vwmPerformance";
        public const string cReportingTokenName = "vwmReporting";

        /// <summary>
        /// Each controller name is paired with a shorter form. Nothing here maps one form to the
        /// other. Unlike its siblings, ENUMERATION_CONTROLLER's long form repeats its identifier in
        /// capitals rather than using mixed case.
        /// </summary>
        public const string LINE_CONTROLLER = "LineControl";
        public const string LINE_CONTROLLER_SHORT = "LNCTR";
        public const string DTMF_CONTROLLER = "DTMFControl";
        public const string DTMF_CONTROLLER_SHORT = "DTMFCTR";
        public const string ENUMERATION_CONTROLLER = "ENUMERATION_CONTROLLER";
        public const string ENUMERATION_CONTROLLER_SHORT = "ENUMCTR";
        public const string MEDIA_CONTROLLER = "MediaControl";
        public const string MEDIA_CONTROLLER_SHORT = "MEDICTR";
        public const string UNDEFINED_CONTROLLER = "UndefControl";
        public const string UNDEFINED_CONTROLLER_SHORT = "UNDEFCTR";

        /// <summary>
        /// The value reverses the identifier's word order, so code matching on it must use the
        /// value, not the constant's name.
        /// </summary>
        public const string MIAUDIOMEDIA_DRIVER = "DRIVER_MIAUDIOMEDIA";
        /// <summary>
        /// A Guid cannot be a C# const, so these identifiers are static readonly and are created
        /// once, when the type is initialised.
        /// </summary>
        public readonly static Guid cOutboundCallbackId = new Guid("35145156-DB22-40c1-8D25-695162130D17");
        public readonly static Guid cUpiqCallflowId = new Guid("216be867-1457-41fa-810d-d6453f1c7802");

        public const string CALLFLOW_DRIVER = "CALLFLOW_DRIVER";
        public const string DATABASE_DRIVER = "DATABASE_DRIVER";

        /// <summary>
        /// Each action value spells its own identifier exactly, so the constant name and the string
        /// it carries are interchangeable in text.
        /// </summary>
        public const string ACTION_ANSWER = "ACTION_ANSWER";
        public const string ACTION_HANGUP = "ACTION_HANGUP";
        public const string ACTION_MAKECALL = "ACTION_MAKECALL";
        public const string ACTION_PLAY = "ACTION_PLAY";
        public const string ACTION_TRANSFER = "ACTION_TRANSFER";
        public const string ACTION_TREE = "ACTION_TREE";
        public const string ACTION_DELAY = "ACTION_DELAY";
        public const string ACTION_DTMF = "ACTION_DTMF";
        public const string ACTION_PLAY_TONE = "ACTION_PLAY_TONE";
        public const string ACTION_RECORD = "ACTION_RECORD";
        public const string ACTION_STOPRECORD = "ACTION_STOPRECORD";
        public const string ACTION_QUERYODBC = "ACTION_QUERYODBC";

        public const string DEVICE_LINE = "DEVICE_LINE";
        /// <summary>
        /// These three values reverse their identifiers' word order (CALLFLOW_BASE holds
        /// "BASE_CALLFLOW"), while DEVICE_LINE matches its identifier.
        /// </summary>
        public const string CALLFLOW_BASE = "BASE_CALLFLOW";
        public const string CALLFLOW_INCOMING = "INCOMING_CALLFLOW";
        public const string CALLFLOW_OUTGOING = "OUTGOING_CALLFLOW";

        /// <summary>
        /// True only for RINGING; every other line state, including any value not named in the
        /// enum, gives false.
        /// </summary>
        public static bool IsRinging(eLineState lineState)
        {
            bool ringing = false;

            switch (lineState)
            {
                case eLineState.RINGING:
                    ringing = true;
                    break;
                default:
                    break;
            }

            return ringing;
        }

        /// <summary>
        /// Four idle variants count as idle, so a do-not-disturb or cleared line still reports
        /// idle. Every other state, error states included, gives false.
        /// </summary>
        public static bool IsIdle(eLineState lineState)
        {
            bool idle = false;

            switch (lineState)
            {
                case eLineState.IDLE:
                case eLineState.IDLE_DO_NOT_DISTURB:
                case eLineState.IDLE_CLEARED:
                case eLineState.IDLE_IN_SERVICE:
                    idle = true;
                    break;
                default:
                    break;
            }

            return idle;
        }

        /// <summary>
        /// Phone-state overload: only IDLE counts, while HOLDING, UNKNOWN and every other value
        /// give false.
        /// </summary>
        public static bool IsIdle(ePrimeLineState phoneState)
        {
            bool idle = false;

            switch (phoneState)
            {
                case ePrimeLineState.IDLE:
                    idle = true;
                    break;
                default:
                    break;
            }

            return idle;
        }

        /// <summary>
        /// Transfer dialing counts as dialing; RINGING and the talking states do not.
        /// </summary>
        public static bool IsDialing(eLineState lineState)
        {
            bool dialing = false;

            switch (lineState)
            {
                case eLineState.DIALING:
                case eLineState.DIALING_TRANSFER:
                    dialing = true;
                    break;
                default:
                    break;
            }

            return dialing;
        }

        /// <summary>
        /// Held, holding, caller-updated and conferenced calls all count as talking, so a call on
        /// hold is never reported idle by these helpers.
        /// </summary>
        public static bool IsTalking(eLineState lineState)
        {
            bool talking = false;

            switch (lineState)
            {
                case eLineState.TALKING:
                case eLineState.TALKING_HELD:
                case eLineState.TALKING_HOLDING:
                case eLineState.TALKING_UPDATED_CALLER:
                case eLineState.TALKING_CONFERENCED:
                    talking = true;
                    break;
                default:
                    break;
            }

            return talking;
        }

        /// <summary>
        /// Only TALKING counts. HOLDING gives false here, although the eLineState overload counts
        /// held calls as talking.
        /// </summary>
        public static bool IsTalking(ePrimeLineState phoneState)
        {
            bool talking = false;

            switch (phoneState)
            {
                case ePrimeLineState.TALKING:
                    talking = true;
                    break;
                default:
                    break;
            }

            return talking;
        }

        /// <summary>
        /// The named error states are errors, and so is any state whose underlying integer is below
        /// -1. That second test also catches values the switch does not name.
        /// </summary>
        public static bool IsError(eLineState lineState)
        {
            bool error = false;

            switch (lineState)
            {
                case eLineState.ERROR:
                case eLineState.ERR_INVALID_DESTINATION:
                case eLineState.ERR_BUSY_DESTINATION:
                case eLineState.ERR_PRIVILEGE:
                case eLineState.ERR_NETWORK:
                case eLineState.ERR_OUTOFORDER:
                    error = true;
                    break;
                default:
                    // This compares the raw enum value: a state cast from -5 gives true, while -1
                    // and 0 give false unless they equal one of the named error members.
                    if ((int)lineState < -1) 
                    {
                        error = true;
                    }
                    break;
            }

            return error;
        }

        /// <summary>
        /// Returns false only for the five working states. UNKNOWN and every value not named in the
        /// switch count as out of service.
        /// </summary>
        public static bool IsOutOfService(ePrimeLineState state)
        {
            switch (state)
            {
                case ePrimeLineState.IDLE:
                case ePrimeLineState.TALKING:
                case ePrimeLineState.DIALING:
                case ePrimeLineState.RINGING:
                case ePrimeLineState.HOLDING:
                    return false;
                case ePrimeLineState.UNKNOWN:
                default:
                    return true;
            }
        }

        /// <summary>
        /// Only ERR_OUTOFORDER counts. That state also returns true from IsError, so a caller that
        /// tests IsError first sees it as an error before this check runs.
        /// </summary>
        public static bool IsOutOfService(eLineState lineState)
        {
            switch (lineState)
            {
                case eLineState.ERR_OUTOFORDER:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The null-or-empty test runs first, so the extension method is never called with null or
        /// an empty string; both give false.
        /// </summary>
        public static bool IsValidDN(string DN)
        {
            return (!String.IsNullOrEmpty(DN) && DN.IsValidPhoneNumberWithStarAndPound());
        }

        /// <summary>
        /// Maps each digit through ConvertDigitToChar, so the result always has one character per
        /// digit and a digit with no usable string value becomes '?' instead of being dropped. A
        /// null list throws from the foreach, and an empty list gives an empty string.
        /// </summary>
        public static string ConvertDigitListToString(List<eDigit> digits)
        {
            StringBuilder sb = new StringBuilder();

            foreach (eDigit digit in digits)
            {
                sb.Append(ConvertDigitToChar(digit));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads the digit's string value through StringEnum.GetStringValue and keeps only its
        /// first character. A null or empty value yields '?'.
        /// </summary>
        public static char ConvertDigitToChar(eDigit digit)
        {
            string digitString = StringEnum.GetStringValue(digit);
            char temp = '?';

            if (!String.IsNullOrEmpty(digitString))
            {
                temp = digitString[0];
            } 

            return temp;
        }

        /// <summary>
        /// Integer input: each value goes through GetDigit(int) and any NOT_SET result is dropped,
        /// so the output can be shorter than the input. For example, if two of five integers are
        /// not defined in eDigit, three digits come back.
        /// </summary>
        public static List<eDigit> GetDigits(List<int> listDigits)
        {
            List<eDigit> digits = new List<eDigit>();
            eDigit convertedDigit;
            foreach (int digit in listDigits)
            {
                convertedDigit = TelephonyHelper.GetDigit(digit);
                if (convertedDigit != eDigit.NOT_SET)
                {
                    digits.Add(convertedDigit);
                }
            }

            return digits;
        }

        /// <summary>
        /// String input keeps NOT_SET entries, so the result always has one element per character:
        /// "1a#" yields ONE, NOT_SET, POUND. A null string throws from the foreach.
        /// </summary>
        public static List<eDigit> GetDigits(String digits)
        {
            List<eDigit> listDigits = new List<eDigit>();
            foreach (char digit in digits)
            {
                listDigits.Add(TelephonyHelper.GetDigit(digit));
            }

            return listDigits;
        }

        /// <summary>
        /// The char becomes a one-character lowercase string before the switch, so "*" gives STAR,
        /// "#" gives POUND and "0" through "9" give their digits. Any other character gives
        /// NOT_SET.
        /// </summary>
        public static eDigit GetDigit(char digit)
        {
            eDigit temp = eDigit.NOT_SET;

            switch (digit.ToString().ToLower())
            {
                case "*":
                case "star":
                    temp = eDigit.STAR;
                    break;
                case "#":
                case "pound":
                case "hash":
                case "square":
                    temp = eDigit.POUND;
                    break;
                case "one":
                case "1":
                    temp = eDigit.ONE;
                    break;
                case "two":
                case "2":
                    temp = eDigit.TWO;
                    break;
                case "three":
                case "3":
                    temp = eDigit.THREE;
                    break;
                case "four":
                case "4":
                    temp = eDigit.FOUR;
                    break;
                case "five":
                case "5":
                    temp = eDigit.FIVE;
                    break;
                case "six":
                case "6":
                    temp = eDigit.SIX;
                    break;
                case "seven":
                case "7":
                    temp = eDigit.SEVEN;
                    break;
                case "eight":
                case "8":
                    temp = eDigit.EIGHT;
                    break;
                case "nine":
                case "9":
                    temp = eDigit.NINE;
                    break;
                case "zero":
                case "0":
                    temp = eDigit.ZERO;
                    break;
                default:
                    temp = eDigit.NOT_SET;
                    break;
            }

            return temp;
        }

        /// <summary>
        /// Accepts any integer defined in eDigit, including the value of NOT_SET itself.
        /// Enum.IsDefined throws when the enum's underlying type is not int. The empty catch turns
        /// that exception, like any other here, into NOT_SET.
        /// </summary>
        public static eDigit GetDigit(int digit)
        {
            eDigit temp = eDigit.NOT_SET;
            try
            {
                // An integer with no named eDigit member stays NOT_SET.
                if (Enum.IsDefined(typeof(eDigit), digit))
                {
                    temp = (eDigit)digit;
                }
            }
            catch (Exception)
            {
            }

            return temp;
        }

        /// <summary>
        /// Builds the string one digit at a time and skips NOT_SET and any value without a case, so
        /// ONE, NOT_SET, POUND gives "1#". ConvertDigitListToString, by contrast, keeps one
        /// character for every digit.
        /// </summary>
        public static String GetString(List<eDigit> digits)
        {
            String temp = String.Empty;

            foreach (eDigit digit in digits)
            {
                switch (digit)
                {
                    case eDigit.EIGHT: temp += "8"; break;
                    case eDigit.FIVE: temp += "5"; break;
                    case eDigit.FOUR: temp += "4"; break;
                    case eDigit.NINE: temp += "9"; break;
                    case eDigit.ONE: temp += "1"; break;
                    case eDigit.POUND: temp += "#"; break;
                    case eDigit.SEVEN: temp += "7"; break;
                    case eDigit.SIX: temp += "6"; break;
                    case eDigit.STAR: temp += "*"; break;
                    case eDigit.THREE: temp += "3"; break;
                    case eDigit.TWO: temp += "2"; break;
                    case eDigit.ZERO: temp += "0"; break;
                    case eDigit.NOT_SET:
                    default:
                        break;
                }
            }

            return temp;

        }

        /// <summary>
        /// Chooses the prefix. With call info, CallerName wins, then Ani; when both are empty the
        /// prefix stays empty and the device is not consulted. Without call info the prefix is DN,
        /// a hyphen and HostAddress, so deviceId must then be non-null.
        /// </summary>
        public static string GenerateDatedFilename(IDeviceID deviceId, ICallInfo callInfo, string extension)
        {
            string prefix = String.Empty;

            if (callInfo != null)
            {
                if (!String.IsNullOrEmpty(callInfo.CallerName))
                {
                    prefix = callInfo.CallerName;
                }
                else if (!String.IsNullOrEmpty(callInfo.Ani))
                {
                    prefix = callInfo.Ani;
                }
            }
            else
            {
                prefix = deviceId.DN + "-" + deviceId.HostAddress;
            }

            return GenerateDatedFilename(prefix, extension);
        }

        /// <summary>
        /// Example: prefix "caller" with extension ".wav" at 9:05:03 gives "caller @ ", then the
        /// short date, then " - 9h 5m 3s.wav". Hours, minutes and seconds are not zero-padded, and
        /// the hour runs 0 to 23. The extension is appended as given, so it must carry its own dot.
        /// A null or empty prefix omits the " @ " part.
        /// </summary>
        public static string GenerateDatedFilename(string prefix, string extension)
        {
            // DateTime.Now is local time, so the name reflects the machine's clock and time zone.
            DateTime now = DateTime.Now;
            string filename = String.Empty;

            if (prefix != null && prefix != String.Empty)
            {
                filename += prefix + " @ ";
            }

            // ToShortDateString follows the current culture. Only '/' is swapped for '-', so a
            // culture that uses other separators keeps them in the name.
            String day = now.ToShortDateString();
            day = day.Replace('/', '-');

            filename += String.Format("{0} - {1}h {2}m {3}s", day, now.Hour, now.Minute, now.Second);
            filename += extension;
            return filename;
        }

        /// <summary>
        /// Appends the extension only when the filename does not already end with it, adding a dot
        /// when the extension lacks one. ("call", "wav") and ("call", ".wav") both give "call.wav",
        /// and "call.wav" is left alone. Path.Combine then joins it to path, and ignores path when
        /// filename is rooted. A null filename or extension throws.
        /// </summary>
        public static string GenerateFilenamePath(string path, string filename, string extension)
        {
            if (!filename.EndsWith(extension))
            {
                if (!extension.StartsWith("."))
                {
                    filename = String.Format("{0}.{1}", filename, extension);
                }
                else
                {
                    filename += extension;
                }
            }

            return Path.Combine(path, filename);
        }

        #region DateTime Methods

        /// <summary>
        /// Returns a new list of exact-parse patterns on each call, so callers may change it
        /// freely. All three day-first types share one list and all three month-first types share
        /// another; the NoYear and YY variants add no patterns of their own. In each pattern "/" is
        /// the culture's date separator, which matches a slash under the en-US culture that the
        /// parsers here pass.
        /// </summary>
        public static List<String> GetDateFormats(DateFormatType dateFormatType, TimeFormatType timeFormatType)
        {
            List<String> dateFormats = new List<String>();

            #region Combined Formats

            // Every AMPM pattern ends with tt, so the input must carry a designator such as AM or
            // PM to match any of them.
            if (timeFormatType == TimeFormatType.AMPM)
            {
                switch (dateFormatType)
                {
                    case DateFormatType.DDMM:
                    case DateFormatType.DDMMNoYear:
                    case DateFormatType.DDMMYY:
                        dateFormats.Add("dd/MM/yyyy H:mm tt");
                        dateFormats.Add("dd/MM/yyyy h:mm tt");
                        dateFormats.Add("dd/MM/yyyy H:mm:ss tt");
                        dateFormats.Add("dd/MM/yyyy h:mm:ss tt");
                        dateFormats.Add("dd/MM/yy H:mm tt");
                        dateFormats.Add("dd/MM/yy h:mm tt");
                        dateFormats.Add("dd/MM/yy H:mm:ss tt");
                        dateFormats.Add("dd/MM/yy h:mm:ss tt");
                        dateFormats.Add("dd/MM H:mm tt");
                        dateFormats.Add("dd/MM h:mm tt");
                        dateFormats.Add("dd/MM H:mm:ss tt");
                        dateFormats.Add("dd/MM h:mm:ss tt");

                        dateFormats.Add("dd/M/yyyy H:mm tt");
                        dateFormats.Add("dd/M/yyyy h:mm tt");
                        dateFormats.Add("dd/M/yyyy H:mm:ss tt");
                        dateFormats.Add("dd/M/yyyy h:mm:ss tt");
                        dateFormats.Add("dd/M/yy H:mm tt");
                        dateFormats.Add("dd/M/yy h:mm tt");
                        dateFormats.Add("dd/M/yy H:mm:ss tt");
                        dateFormats.Add("dd/M/yy h:mm:ss tt");
                        dateFormats.Add("dd/M H:mm tt");
                        dateFormats.Add("dd/M h:mm tt");
                        dateFormats.Add("dd/M H:mm:ss tt");
                        dateFormats.Add("dd/M h:mm:ss tt");

                        dateFormats.Add("d/MM/yyyy H:mm tt");
                        dateFormats.Add("d/MM/yyyy h:mm tt");
                        dateFormats.Add("d/MM/yyyy H:mm:ss tt");
                        dateFormats.Add("d/MM/yyyy h:mm:ss tt");
                        dateFormats.Add("d/MM/yy H:mm tt");
                        dateFormats.Add("d/MM/yy h:mm tt");
                        dateFormats.Add("d/MM/yy H:mm:ss tt");
                        dateFormats.Add("d/MM/yy h:mm:ss tt");
                        dateFormats.Add("d/MM H:mm tt");
                        dateFormats.Add("d/MM h:mm tt");
                        dateFormats.Add("d/MM H:mm:ss tt");
                        dateFormats.Add("d/MM h:mm:ss tt");

                        dateFormats.Add("d/M/yyyy H:mm tt");
                        dateFormats.Add("d/M/yyyy h:mm tt");
                        dateFormats.Add("d/M/yyyy H:mm:ss tt");
                        dateFormats.Add("d/M/yyyy h:mm:ss tt");
                        dateFormats.Add("d/M/yy H:mm tt");
                        dateFormats.Add("d/M/yy h:mm tt");
                        dateFormats.Add("d/M/yy H:mm:ss tt");
                        dateFormats.Add("d/M/yy h:mm:ss tt");
                        dateFormats.Add("d/M H:mm tt");
                        dateFormats.Add("d/M h:mm tt");
                        dateFormats.Add("d/M H:mm:ss tt");
                        dateFormats.Add("d/M h:mm:ss tt");
                        break;
                    case DateFormatType.MMDD:
                    case DateFormatType.MMDDNoYear:
                    case DateFormatType.MMDDYY:
                        dateFormats.Add("MM/dd/yyyy H:mm tt");
                        dateFormats.Add("MM/dd/yyyy h:mm tt");
                        dateFormats.Add("MM/dd/yy H:mm tt");
                        dateFormats.Add("MM/dd/yy h:mm tt");
                        dateFormats.Add("MM/dd/yyyy H:mm:ss tt");
                        dateFormats.Add("MM/dd/yyyy h:mm:ss tt");
                        dateFormats.Add("MM/dd/yy H:mm:ss tt");
                        dateFormats.Add("MM/dd/yy h:mm:ss tt");
                        dateFormats.Add("M/dd/yyyy H:mm tt");
                        dateFormats.Add("M/dd/yyyy h:mm tt");
                        dateFormats.Add("M/dd/yy H:mm tt");
                        dateFormats.Add("M/dd/yy h:mm tt");
                        dateFormats.Add("M/dd/yyyy H:mm:ss tt");
                        dateFormats.Add("M/dd/yyyy h:mm:ss tt");
                        dateFormats.Add("M/dd/yy H:mm:ss tt");
                        dateFormats.Add("M/dd/yy h:mm:ss tt");
                        dateFormats.Add("MM/d/yyyy H:mm tt");
                        dateFormats.Add("MM/d/yyyy h:mm tt");
                        dateFormats.Add("MM/d/yy H:mm tt");
                        dateFormats.Add("MM/d/yy h:mm tt");
                        dateFormats.Add("MM/d/yyyy H:mm:ss tt");
                        dateFormats.Add("MM/d/yyyy h:mm:ss tt");
                        dateFormats.Add("MM/d/yy H:mm:ss tt");
                        dateFormats.Add("MM/d/yy h:mm:ss tt");
                        dateFormats.Add("M/d/yyyy H:mm tt");
                        dateFormats.Add("M/d/yyyy h:mm tt");
                        dateFormats.Add("M/d/yy H:mm tt");
                        dateFormats.Add("M/d/yy h:mm tt");
                        dateFormats.Add("M/d/yyyy H:mm:ss tt");
                        dateFormats.Add("M/d/yyyy h:mm:ss tt");
                        dateFormats.Add("M/d/yy H:mm:ss tt");
                        dateFormats.Add("M/d/yy h:mm:ss tt");
                        dateFormats.Add("MM/dd H:mm tt");
                        dateFormats.Add("MM/dd h:mm tt");
                        dateFormats.Add("M/dd H:mm tt");
                        dateFormats.Add("M/dd h:mm tt");
                        dateFormats.Add("MM/d H:mm tt");
                        dateFormats.Add("MM/d h:mm tt");
                        dateFormats.Add("M/d H:mm tt");
                        dateFormats.Add("M/d h:mm tt");
                        dateFormats.Add("MM/dd H:mm:ss tt");
                        dateFormats.Add("MM/dd h:mm:ss tt");
                        dateFormats.Add("M/dd H:mm:ss tt");
                        dateFormats.Add("M/dd h:mm:ss tt");
                        dateFormats.Add("MM/d H:mm:ss tt");
                        dateFormats.Add("MM/d h:mm:ss tt");
                        dateFormats.Add("M/d H:mm:ss tt");
                        dateFormats.Add("M/d h:mm:ss tt");
                        break;
                    default:
                        // With no date part, AMPM yields time-only patterns. Any date type not
                        // named in this switch yields nothing.
                        if (dateFormatType == DateFormatType.None)
                        {
                            dateFormats.Add("H:mm tt");
                            dateFormats.Add("h:mm tt");
                            dateFormats.Add("H:mm:ss tt");
                            dateFormats.Add("h:mm:ss tt");
                        }
                        break;
                }
            }
            else if (timeFormatType == TimeFormatType.Military)
            {
                // Military patterns carry no designator, and both the H and h hour forms are
                // listed.
                switch (dateFormatType)
                {
                    case DateFormatType.DDMM:
                    case DateFormatType.DDMMNoYear:
                    case DateFormatType.DDMMYY:
                        dateFormats.Add("dd/MM/yyyy H:mm");
                        dateFormats.Add("dd/MM/yyyy h:mm");
                        dateFormats.Add("dd/MM/yyyy H:mm:ss");
                        dateFormats.Add("dd/MM/yyyy h:mm:ss");
                        dateFormats.Add("d/MM/yyyy H:mm");
                        dateFormats.Add("d/MM/yyyy h:mm");
                        dateFormats.Add("d/MM/yyyy H:mm:ss");
                        dateFormats.Add("d/MM/yyyy h:mm:ss");
                        dateFormats.Add("dd/M/yyyy H:mm");
                        dateFormats.Add("dd/M/yyyy h:mm");
                        dateFormats.Add("dd/M/yyyy H:mm:ss");
                        dateFormats.Add("dd/M/yyyy h:mm:ss");
                        dateFormats.Add("d/M/yyyy H:mm");
                        dateFormats.Add("d/M/yyyy h:mm");
                        dateFormats.Add("d/M/yyyy H:mm:ss");
                        dateFormats.Add("d/M/yyyy h:mm:ss");
                        dateFormats.Add("dd/MM H:mm");
                        dateFormats.Add("dd/MM h:mm");
                        dateFormats.Add("dd/MM H:mm:ss");
                        dateFormats.Add("dd/MM h:mm:ss");
                        dateFormats.Add("d/MM H:mm");
                        dateFormats.Add("d/MM h:mm");
                        dateFormats.Add("d/MM H:mm:ss");
                        dateFormats.Add("d/MM h:mm:ss");
                        dateFormats.Add("dd/M H:mm");
                        dateFormats.Add("dd/M h:mm");
                        dateFormats.Add("dd/M H:mm:ss");
                        dateFormats.Add("dd/M h:mm:ss");
                        dateFormats.Add("d/M H:mm");
                        dateFormats.Add("d/M h:mm");
                        dateFormats.Add("d/M H:mm:ss");
                        dateFormats.Add("d/M h:mm:ss");
                        dateFormats.Add("dd/MM/yy H:mm");
                        dateFormats.Add("dd/MM/yy h:mm");
                        dateFormats.Add("dd/MM/yy H:mm:ss");
                        dateFormats.Add("dd/MM/yy h:mm:ss");
                        dateFormats.Add("d/MM/yy H:mm");
                        dateFormats.Add("d/MM/yy h:mm");
                        dateFormats.Add("d/MM/yy H:mm:ss");
                        dateFormats.Add("d/MM/yy h:mm:ss");
                        dateFormats.Add("dd/M/yy H:mm");
                        dateFormats.Add("dd/M/yy h:mm");
                        dateFormats.Add("dd/M/yy H:mm:ss");
                        dateFormats.Add("dd/M/yy h:mm:ss");
                        dateFormats.Add("d/M/yy H:mm");
                        dateFormats.Add("d/M/yy h:mm");
                        dateFormats.Add("d/M/yy H:mm:ss");
                        dateFormats.Add("d/M/yy h:mm:ss");
                        break;
                    case DateFormatType.MMDD:
                    case DateFormatType.MMDDNoYear:
                    case DateFormatType.MMDDYY:
                        dateFormats.Add("MM/dd/yyyy H:mm");
                        dateFormats.Add("MM/dd/yyyy h:mm");
                        dateFormats.Add("MM/dd/yyyy H:mm:ss");
                        dateFormats.Add("MM/dd/yyyy h:mm:ss");
                        dateFormats.Add("M/d/yyyy H:mm");
                        dateFormats.Add("M/d/yyyy h:mm");
                        dateFormats.Add("M/d/yyyy H:mm:ss");
                        dateFormats.Add("M/d/yyyy h:mm:ss");
                        dateFormats.Add("MM/d/yyyy H:mm");
                        dateFormats.Add("MM/d/yyyy h:mm");
                        dateFormats.Add("MM/d/yyyy H:mm:ss");
                        dateFormats.Add("MM/d/yyyy h:mm:ss");
                        dateFormats.Add("M/dd/yyyy H:mm");
                        dateFormats.Add("M/dd/yyyy h:mm");
                        dateFormats.Add("M/dd/yyyy H:mm:ss");
                        dateFormats.Add("M/dd/yyyy h:mm:ss");
                        dateFormats.Add("MM/dd H:mm");
                        dateFormats.Add("MM/dd h:mm");
                        dateFormats.Add("MM/dd H:mm:ss");
                        dateFormats.Add("MM/dd h:mm:ss");
                        dateFormats.Add("M/d H:mm");
                        dateFormats.Add("M/d h:mm");
                        dateFormats.Add("M/d H:mm:ss");
                        dateFormats.Add("M/d h:mm:ss");
                        dateFormats.Add("MM/d H:mm");
                        dateFormats.Add("MM/d h:mm");
                        dateFormats.Add("MM/d H:mm:ss");
                        dateFormats.Add("MM/d h:mm:ss");
                        dateFormats.Add("M/dd H:mm");
                        dateFormats.Add("M/dd h:mm");
                        dateFormats.Add("M/dd H:mm:ss");
                        dateFormats.Add("M/dd h:mm:ss");
                        dateFormats.Add("MM/dd/yy H:mm");
                        dateFormats.Add("MM/dd/yy h:mm");
                        dateFormats.Add("MM/dd/yy H:mm:ss");
                        dateFormats.Add("MM/dd/yy h:mm:ss");
                        dateFormats.Add("M/d/yy H:mm");
                        dateFormats.Add("M/d/yy h:mm");
                        dateFormats.Add("M/d/yy H:mm:ss");
                        dateFormats.Add("M/d/yy h:mm:ss");
                        dateFormats.Add("MM/d/yy H:mm");
                        dateFormats.Add("MM/d/yy h:mm");
                        dateFormats.Add("MM/d/yy H:mm:ss");
                        dateFormats.Add("MM/d/yy h:mm:ss");
                        dateFormats.Add("M/dd/yy H:mm");
                        dateFormats.Add("M/dd/yy h:mm");
                        dateFormats.Add("M/dd/yy H:mm:ss");
                        dateFormats.Add("M/dd/yy h:mm:ss");
                        break;
                    default:
                        // With no date part, only time patterns go into the list.
                        if (dateFormatType == DateFormatType.None)
                        {
                            dateFormats.Add("H:mm");
                            dateFormats.Add("H:mm");
                            dateFormats.Add("H:mm:ss");
                            dateFormats.Add("H:mm:ss");
                        }
                        break;
                }
            }
            else if (timeFormatType == TimeFormatType.None)
            {
                // With no time part, only date patterns are listed. When both parts are None, or
                // when the time type is none of the three checked, the list is empty and any exact
                // parse against it fails.
                switch (dateFormatType)
                {
                    case DateFormatType.DDMM:
                    case DateFormatType.DDMMNoYear:
                    case DateFormatType.DDMMYY:
                        dateFormats.Add("dd/MM/yyyy");
                        dateFormats.Add("d/M/yyyy");
                        dateFormats.Add("dd/M/yyyy");
                        dateFormats.Add("d/MM/yyyy");
                        dateFormats.Add("dd/MM/yy");
                        dateFormats.Add("d/M/yy");
                        dateFormats.Add("dd/M/yy");
                        dateFormats.Add("d/MM/yy");
                        dateFormats.Add("dd/MM");
                        dateFormats.Add("d/M");
                        dateFormats.Add("dd/M");
                        dateFormats.Add("d/MM");
                        break;
                    case DateFormatType.MMDD:
                    case DateFormatType.MMDDNoYear:
                    case DateFormatType.MMDDYY:
                        dateFormats.Add("MM/dd/yyyy");
                        dateFormats.Add("MM/d/yyyy");
                        dateFormats.Add("M/dd/yyyy");
                        dateFormats.Add("M/d/yyyy");
                        dateFormats.Add("MM/dd");
                        dateFormats.Add("MM/d");
                        dateFormats.Add("M/dd");
                        dateFormats.Add("M/d");
                        dateFormats.Add("MM/dd/yy");
                        dateFormats.Add("MM/d/yy");
                        dateFormats.Add("M/dd/yy");
                        dateFormats.Add("M/d/yy");
                        break;
                    default:
                        break;
                }
            }

            #endregion

            return dateFormats;
        }

        /// <summary>
        /// Tries an exact en-US parse against the pattern list first. On failure, a non-empty
        /// string falls back to DateTime.Parse under the current culture, which throws
        /// FormatException when it cannot read the text. An empty string returns DateTime.MinValue.
        /// A null string also reaches DateTime.Parse, which throws ArgumentNullException.
        /// </summary>
        public static DateTime ConvertToDateTime(string unformatted, DateFormatType dateFormatType,
            TimeFormatType timeFormatType)
        {
            DateTime dt = DateTime.MinValue;
            if (DateTime.TryParseExact(unformatted, GetDateFormats(dateFormatType, timeFormatType).ToArray(),
                    new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }
            else
            {
                if (unformatted != String.Empty)
                {
                    return DateTime.Parse(unformatted);
                }
                else 
                {
                    return dt;
                }
            }
        }

        /// <summary>
        /// Parses a digit-only entry keyed on a phone. Entries of up to six characters are handled
        /// in the first branch, and longer ones begin with a date. Any exception is swallowed and
        /// DateTime.MinValue comes back; this covers a null entry, non-digit text and an insert
        /// past the end. MinValue is also returned when the final exact parse fails.
        /// </summary>
        public static DateTime ConvertDateTimeEnteredByPhoneToDateTime(string unformatted,
            DateFormatType dateFormatType, TimeFormatType timeFormatType)
        {
            DateTime dt = DateTime.MinValue;
            List<String> dateFormats = GetDateFormats(dateFormatType, timeFormatType);

            try
            {

                StringBuilder formatted = new StringBuilder();

                if (unformatted.Length <= 6)
                {
                    // One or two digits are taken as an hour with no minutes. GetFormattedDate is
                    // handed "0" as the minute string here.
                    if (unformatted.Length <= 2)
                    {
                        #region Specifiers: H (06), HHH (600), HHHH, etc...
                        // Example: "9" gives today at 9:00. Under AMPM, "12" gives midnight,
                        // because GetFormattedDate maps hour 12 to 0.
                        return GetFormattedDate(dateFormatType, timeFormatType, formatted, unformatted, "0");

                        #endregion
                    }
                    else
                    {
                        formatted.Append(unformatted);

                        // AMPM example: "93076" has suffix "76", minutes "30" and hour "9"; 9 plus
                        // 12 gives 21, so the result is 9:30 PM today. With fewer than five
                        // characters no minutes are read, so "1276" gives hour 24 and minute 0,
                        // which GetFormattedDate maps to 12:00 PM. Any suffix other than "76" adds
                        // nothing.
                        if (timeFormatType == TimeFormatType.AMPM)
                        {
                            //get the last two numerics
                            string h2 = formatted.ToString().Substring(formatted.Length - 2, 2);
                            string min = String.Empty;
                            string hour = String.Empty;

                            if (formatted.Length >= 5)
                            {
                                min = formatted.ToString().Substring(formatted.Length - 4, 2);
                            }

                            hour = formatted.ToString().Substring(0, formatted.Length - (min.Length + h2.Length));

                            if (String.IsNullOrEmpty(min))
                            {
                                min = "0";
                            }

                            //Last two digits refer to am/pm
                            int mod = (h2 == "76") ? 12 : 0;

                            hour = (Convert.ToInt32(hour) + mod).ToString();

                            formatted.Clear();
                            return GetFormattedDate(dateFormatType, timeFormatType, formatted, hour, min);
                        }
                        else if (timeFormatType == TimeFormatType.Military)
                        {
                            //get the last two numerics
                            string min = formatted.ToString().Substring(formatted.Length - 2, 2);
                            // The last two digits are minutes and the rest is the hour: "1430"
                            // gives 14:30 and "930" gives 9:30.
                            string hour = formatted.ToString().Substring(0, formatted.Length - min.Length);
                            formatted.Clear();
                            return GetFormattedDate(dateFormatType, timeFormatType, formatted, hour, min);
                        }
                        else if (timeFormatType == TimeFormatType.None)
                        {
                            //just insert the / characters
                            formatted.Clear();
                            // Slashes go in after the second and fourth digits, so four digits
                            // "ddmm" become "dd/mm/" and the NoYear types then append the current
                            // year. With three digits the second insert runs past the end and
                            // throws, so that entry returns MinValue.
                            formatted.Append(unformatted.Insert(2, "/"));
                            formatted = formatted.Insert(5, "/");
                            if (dateFormatType == DateFormatType.DDMMNoYear || dateFormatType == DateFormatType.MMDDNoYear)
                            {
                                // StringBuilder.Insert with an int writes the number's decimal
                                // text, so the year goes in as four digits.
                                formatted = formatted.Insert(6, DateTime.Now.Year);
                            }
                        }
                    }
                }
                else
                {
                    //append the /
                    formatted.Append(unformatted.Insert(2, "/"));
                    // Eight digits "ddmmyyyy" become "dd/mm/yyyy" after both inserts.
                    formatted = formatted.Insert(5, "/");
                    
                    // A length of at most twelve after the two slashes means at most ten
                    // characters were keyed. Only then do the NoYear types get the current year
                    // after the second slash, so "ddmmhhmm" becomes "dd/mm/", the year, then
                    // "hhmm".
                    if (formatted.Length <= 12)
                    {
                        if (dateFormatType == DateFormatType.DDMMNoYear || dateFormatType == DateFormatType.MMDDNoYear)
                        {
                            formatted = formatted.Insert(6, DateTime.Now.Year);
                        }
                    }
                }

                // Space positions assume a fixed layout. A four-digit year puts the time
                // at index 10, "dd/mm/yyyy hh". The YY types put it at index 8. A military colon
                // goes before the last two digits.
                if (timeFormatType != TimeFormatType.None)
                {
                    if (dateFormatType != DateFormatType.DDMMYY && dateFormatType != DateFormatType.MMDDYY)
                    {
                        formatted = formatted.Insert(10, " ");
                    }
                    else //date of year may be partial
                    {
                        formatted = formatted.Insert(8, " ");
                    }
                    // Military example: "dd/mm/yyyyhhmm" gains a space at index 10 and then a
                    // colon before the last two digits, giving "dd/mm/yyyy hh:mm".
                    if (timeFormatType == TimeFormatType.Military)
                    {
                        if (dateFormatType != DateFormatType.DDMMYY && dateFormatType != DateFormatType.MMDDYY)
                        {
                            formatted = formatted.Insert(formatted.Length - 2, ":");
                        }
                        else //date of year may be partial
                        {
                            formatted = formatted.Insert(formatted.Length - 2, ":");
                        }
                    }
                    else if (timeFormatType == TimeFormatType.AMPM)
                    {
                        // Counts the characters after the last space, measured before the suffix
                        // is replaced: it is 6 for "hhmm76" and 3 for "h76".
                        int hour = formatted.Length - (formatted.ToString().LastIndexOf(" ") + 1);

                        if (formatted.ToString().EndsWith("76"))
                        {
                            // The replace is limited to the last two characters, so a "76" earlier
                            // in the string, such as in a year, is untouched.
                            formatted = formatted.Replace("76", " PM", formatted.Length - 2, 2);
                        }
                        else if (formatted.ToString().EndsWith("26"))
                        {
                            formatted = formatted.Replace("26", " AM", formatted.Length - 2, 2);
                        }

                        // More than four characters after the space means minutes were keyed, so
                        // "hhmm PM" gets a colon five characters from the end and becomes "hh:mm
                        // PM". Otherwise only an hour was keyed, and ":00" goes in before the
                        // designator, so "9 PM" becomes "9:00 PM".
                        if (hour > 4)
                        {
                            formatted = formatted.Insert(formatted.Length - 5, ":");
                        }
                        else
                        {
                            formatted = formatted.Insert(formatted.Length - 3, ":00");
                        }
                    }
                }

                // The return value is ignored. On failure TryParseExact sets dt to
                // DateTime.MinValue, which is what the method returns.
                DateTime.TryParseExact(formatted.ToString(), dateFormats.ToArray(),
                    new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dt);
            }
            catch (Exception)
            {
            }

            return dt;
        }

        /// <summary>
        /// Passes DateTime.Now through ChangeTime with the hour and minute, writes the result as
        /// en-US text, then parses it back through the pattern list. formatted is appended to, so
        /// callers must pass it empty. In AMPM mode 12 becomes 0 and 24 becomes 12, so "12" alone
        /// is midnight and 12 plus the afternoon offset is noon. Only DDMM takes the day-first
        /// branch; every other date type, day-first variants included, is written and parsed
        /// month-first. Non-numeric text throws from Convert.ToInt32 into the caller's catch.
        /// </summary>
        private static DateTime GetFormattedDate(DateFormatType dateFormatType, TimeFormatType timeFormatType, 
            StringBuilder formatted, string hour, string min)
        {
            DateTime dt = DateTime.MinValue;
            int hour24 = Convert.ToInt32(hour);
            int min12 = Convert.ToInt32(min);
            List<String> dateFormats = new List<string>();
            if (timeFormatType == TimeFormatType.AMPM)
            {
                hour24 = Convert.ToInt32(hour);
                if (hour24 == 24 || hour24 == 12)
                {
                    hour24 = hour24 - 12;
                }

            }

            //build the date string
            if (dateFormatType == DateFormatType.DDMM)
            {
                if (timeFormatType == TimeFormatType.AMPM)
                {
                    // The en-US culture fixes the designator text to AM or PM, which the tt
                    // patterns in the list expect.
                    formatted = formatted.Append(DateTime.Now.ChangeTime(hour24, min12, 0, 0).ToString("dd/MM/yyyy hh:mm tt", new System.Globalization.CultureInfo("en-US")));
                }
                else
                {
                    formatted = formatted.Append(DateTime.Now.ChangeTime(hour24, min12, 0, 0).ToString("dd/MM/yyyy HH:mm", new System.Globalization.CultureInfo("en-US")));
                }

                dateFormats = GetDateFormats(DateFormatType.DDMM, timeFormatType);
            }
            else
            {
                //MMDD
                if (timeFormatType == TimeFormatType.AMPM)
                {
                    formatted = formatted.Append(DateTime.Now.ChangeTime(hour24, min12, 0, 0).ToString("MM/dd/yyyy hh:mm tt", new System.Globalization.CultureInfo("en-US")));
                    dateFormats = GetDateFormats(DateFormatType.MMDD, timeFormatType);
                }
                else
                {
                    formatted = formatted.Append(DateTime.Now.ChangeTime(hour24, min12, 0, 0).ToString("MM/dd/yyyy HH:mm", new System.Globalization.CultureInfo("en-US")));
                    dateFormats = GetDateFormats(DateFormatType.MMDD, timeFormatType);
                }
            }

            DateTime.TryParseExact(formatted.ToString(), dateFormats.ToArray(),
                    new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dt);

            return dt;
        }

        /// <summary>
        /// True for the two endings the parser reads as meridiem codes: "76" becomes " PM" and "26"
        /// becomes " AM". A null item throws.
        /// </summary>
        private static bool IsAMPMFormat(String item)
        {
            return (item.EndsWith("76") || item.EndsWith("26"));
        }

        /// <summary>
        /// Splits dt's short-time text in the current culture into three pieces: the hour with
        /// leading zeros removed, the minutes, and whatever follows the minutes after one
        /// separator. In en-US, 9:05 PM gives "9", "0", "5", "PM", and 12:30 PM gives "12", "30",
        /// "PM". Text with no colon gives an empty list.
        /// </summary>
        public static List<string> GetTimeParts(DateTime dt)
        {
            List<String> timeParts = new List<string>();
            #region extract time components
            StringBuilder time = new StringBuilder(String.Format("{0:t}", dt));

            int colonIndex = time.ToString().IndexOf(':');
            if (colonIndex != -1)
            {

                // "07" becomes "7". An hour of "00", as a 24-hour culture shows midnight, trims to
                // an empty string.
                timeParts.Add(time.ToString().Substring(0, colonIndex).TrimStart(new char[] { '0' }));


                if (time.ToString().Length >= (colonIndex + 3))
                {
                    string minute = time.ToString().Substring(colonIndex + 1, 2);
                    //if first char in minutes is 0, play both 0's
                    if (minute[0] == '0')
                    {
                        timeParts.Add(minute[0].ToString());
                        timeParts.Add(minute[1].ToString());
                    }
                    else
                    {
                        timeParts.Add(minute);
                    }
                }

                // The remainder starts one character past the minutes, skipping the space before a
                // designator. A 24-hour "14:30" is too short for this, so nothing is added.
                if (time.ToString().Length >= (colonIndex + 4))
                {
                    timeParts.Add(time.ToString().Substring(colonIndex + 4));
                }

            }
            return timeParts;
            #endregion
        }

        #endregion

        /// <summary>
        /// Every status except Unknown counts as submitted, including any value not named here.
        /// </summary>
        public static bool IsSubmitted(CallbackRequestStatus status)
        {
            bool submitted = false;
            switch (status)
            {
                case CallbackRequestStatus.Unknown:
                    submitted = false;
                    break;
                default:
                    submitted = true;
                    break;
            }

            return submitted;
        }

        /// <summary>
        /// Only new and requeued requests are runnable. InProgress is active under IsCallbackActive
        /// but not runnable, so this check and IsCallbackActive never both return true.
        /// </summary>
        public static bool IsCallbackStatusRunnable(CallbackRequestStatus status)
        {
            bool response = false;
            switch (status)
            {
                case CallbackRequestStatus.NewRequest:
                case CallbackRequestStatus.Requeued:
                    response = true;
                    break;
                case CallbackRequestStatus.InProgress:
                default:
                    response = false;
                    break;
            }

            return response;
        }

        /// <summary>
        /// Only Requeued counts, and a requeued request is also runnable under
        /// IsCallbackStatusRunnable.
        /// </summary>
        public static bool IsCallbackRequeue(CallbackRequestStatus status)
        {
            bool response = false;
            switch (status)
            {
                case CallbackRequestStatus.Requeued:
                    response = true;
                    break;
                default:
                    response = false;
                    break;
            }

            return response;
        }

        /// <summary>
        /// Only agent and client rejections count. The switch has no default, so every other reason
        /// leaves response false.
        /// </summary>
        public static bool IsCallbackRejected(CallbackRequestReason reason)
        {
            bool response = false;
            switch (reason)
            {
                case CallbackRequestReason.Completed_Rejected_Agent:
                case CallbackRequestReason.Completed_Rejected_Client:
                    response = true;
                    break;
            }
            return response;
        }

        /// <summary>
        /// Only InProgress counts as active.
        /// </summary>
        public static bool IsCallbackActive(CallbackRequestStatus status)
        {
            bool result = false;
            switch (status)
            {
                case CallbackRequestStatus.InProgress:
                    result = true;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Picks the text by format type. No date part gives time only, no time part gives the
        /// short date, and anything else gives the full DateTime.ToString in the current culture.
        /// With no date and AMPM, 22:15 gives "10:15 PM" and 9:05 gives "9:05 AM". With no date and
        /// any other time type, None included, the result is TimeSpan text such as "14:30:00", with
        /// a fraction only when sub-second ticks remain.
        /// </summary>
        public static String ExtractDateTimeValue(DateTime dateTime, DateFormatType dateFormatType, TimeFormatType timeFormatType)
        {
            if (dateFormatType == DateFormatType.None)
            {
                if (timeFormatType == TimeFormatType.AMPM)
                {
                    // The time of day is written as a TimeSpan and read back with
                    // DateTime.ParseExact so that it can take a 12-hour format. A null provider
                    // means the current culture, which also supplies the designator for tt below.
                    // The parsed value takes today's date.
                    DateTime dt = DateTime.ParseExact(dateTime.TimeOfDay.ToString(@"hh\:mm\:ss"), "HH:mm:ss", null);
                    String formatted = String.Empty;

                    if (dt.TimeOfDay.Hours >= 22)
                    {
                        formatted = dt.ToString("hh:mm tt");
                    }
                    else
                    {
                        formatted = dt.ToString("h:mm tt");
                    }

                    return formatted;
                }
                else
                {
                    return dateTime.TimeOfDay.ToString();
                }
            }
            else if (timeFormatType == TimeFormatType.None)
            {
                return dateTime.ToShortDateString();
            }
            else
            {
                return dateTime.ToString();
            }
        }
    }
}
