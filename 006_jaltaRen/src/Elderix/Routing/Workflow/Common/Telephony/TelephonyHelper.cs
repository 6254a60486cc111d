/*
 * Static helpers that call-flow code uses to turn caller input into values and back again. They
 * parse dates and times from typed text or from digit strings keyed on a phone, build media and
 * recording file paths, and classify line states. They also convert DTMF digits between enums,
 * characters and strings, and mask values for display. GetDateFormats is the shared core of the
 * date work: ConvertToDateTime, ConvertDateTimeEnteredByPhoneToDateTime, GetFormattedDate and
 * ExtractDateTimeValue all read its lists, and every parse uses exact formats with the en-US
 * culture. The keypad path first rebuilds a slash-and-colon string from raw digits and only then
 * parses it against the same lists, so the insertion offsets and the format lists must change
 * together. No static field is written after initialisation, so calls share no state beyond the
 * clock and the configured media directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Globalization;
using System.IO;

using Microsoft.Win32;

using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;



using jaltaRen;
using jaltaRen.IQInterfaces;

using Elderix.Routing.Workflow.Common;

namespace Elderix.Routing.Workflow.Common.Telephony
{
    public static class TelephonyHelper
    {
        #region Constant Values

        public readonly static Guid cOutboundCallbackId = new Guid("35145156-DB22-40c1-8D25-695162130D17");
        public readonly static Guid cUpiqCallflowId = new Guid("216be867-1457-41fa-810d-d6453f1c7802");

        public const string cCommonRegValue = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        public const string cLoggingDirRegValue = "LogsDir";
        public const string cLoggingDirDefault = @"C:\Program Files\jaltaRen Software Inc\ZENVAFEN\Logs\";

        /// <summary> Lookup value for the Line Controller component. </summary>
        public const string LINE_CONTROLLER = "LineControl";
        /// <summary>
        /// Each controller has a long lookup name and a separate short code, so code comparing
        /// against one form will not match the other.
        /// </summary>
        public const string LINE_CONTROLLER_SHORT = "LNCTR";
        /// <summary> Lookup value for the DTMF Controller component. </summary>
        public const string DTMF_CONTROLLER = "DTMFControl";
        public const string DTMF_CONTROLLER_SHORT = "DTMFCTR";
        /// <summary> Lookup value for the Enumeration Controller component. </summary>
        public const string ENUMERATION_CONTROLLER = "ENUMERATION_CONTROLLER";
        public const string ENUMERATION_CONTROLLER_SHORT = "ENUMCTR";
        /// <summary> Lookup value for the Media Controller component. </summary>
        public const string MEDIA_CONTROLLER = "MediaControl";
        public const string MEDIA_CONTROLLER_SHORT = "MEDICTR";
        /// <summary> Lookup value for the Undefined Controller component. </summary>
        public const string UNDEFINED_CONTROLLER = "UndefControl";
        public const string UNDEFINED_CONTROLLER_SHORT = "UNDEFCTR";

        public const string MIAUDIOMEDIA_DRIVER = "DRIVER_MIAUDIOMEDIA";
        public const string CALLFLOW_DRIVER = "CALLFLOW_DRIVER";
        public const string DATABASE_DRIVER = "DATABASE_DRIVER";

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
        public const string CALLFLOW_BASE = "BASE_CALLFLOW";
        public const string CALLFLOW_INCOMING = "INCOMING_CALLFLOW";
        public const string CALLFLOW_OUTGOING = "OUTGOING_CALLFLOW";
        #endregion

        #region Helper Methods

        /// <summary>
        /// Converts the unformatted text copied from the call flow and that has to be matched with the specified format
        /// </summary>
        /// <param name="unformatted">date time string as type by the user to be validated in the form</param>
        /// <param name="dateFormatType">DateFormatType to be validated</param>
        /// <param name="timeFormatType">TimeFormatType to be validated</param>
        /// <returns>The date and time formatted to each datetime delivery format</returns>
        public static DateTime ConvertToDateTime(string unformatted, DateFormatType dateFormatType, TimeFormatType timeFormatType)
        {
            // Dashes and dots become slashes first, because every format from GetDateFormats uses
            // '/' as the date separator; "04-15-25" and "04.15.25" both become "04/15/25". A null
            // string throws here on Replace.
            unformatted = ReplaceDateTimeDividors(unformatted);
            DateTime converted;
            // The first pass accepts only the formats for the given date and time types, and a
            // match returns at once without trying the wider set.
            if (DateTime.TryParseExact(unformatted, GetDateFormats(dateFormatType, timeFormatType).ToArray(),
                new CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out converted))
            {
                return converted;
            }
            // When the first pass misses and the text is not empty, every pair of both enums is
            // tried so that text in another supported layout still parses. If that also fails,
            // TryParseExact leaves converted at DateTime.MinValue, which is what the caller gets.
            // Empty text skips this block and reaches DateTime.Parse, which throws a
            // FormatException for an empty string.
            if (unformatted != string.Empty)
            {
                List<string> systemFormats = new List<string>();
                foreach (DateFormatType dateFormat in Enum.GetValues(typeof(DateFormatType)))
                {
                    foreach (TimeFormatType timeFormat in Enum.GetValues(typeof(TimeFormatType)))
                    {
                        systemFormats.AddRange(GetDateFormats(dateFormat, timeFormat));
                    }
                }
                DateTime.TryParseExact(unformatted, systemFormats.ToArray(),
                new CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out converted);
                return converted;
            }
            return DateTime.Parse(unformatted);
        }
        #endregion

        #region Path Methods
        /// <summary>
        /// Folder for one prompt type: the configured media directory joined with the enum name,
        /// without the language or site segments that GetMediaFullPath adds.
        /// </summary>
        public static string GetBasePath(PromptTypes type)
        {
            return Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, type.ToString());
        }
        #endregion

        #region Static Handlers
        /// <summary>
        /// Only '-' and '.' are normalised, so one separator covers all the format lists; the ':'
        /// used in times is left alone.
        /// </summary>
        private static string ReplaceDateTimeDividors(string unformatted)
        {
            return unformatted.Replace("-", "/").Replace(".", "/");
        }
        /// <summary>
        /// Builds the list of exact format strings for one date and time pair. The outer choice is
        /// the time type and the inner one is the date type. AMPM lists use the 12-hour 'h' with
        /// 'tt', Military lists use the 24-hour 'H', and the None time type gives date-only
        /// formats. Each branch lists variants with one- or two-digit day and month, so "4/5 9:30
        /// PM" and "04/05 9:30 PM" both match MMDDNoYear. Order matters, because
        /// ExtractDateTimeValue formats its output with the first entry.
        /// </summary>
        public static List<string> GetDateFormats(DateFormatType dateFormatType, TimeFormatType timeFormatType)
        {
            List<string> usFormat = new List<string>();
            if (timeFormatType == TimeFormatType.AMPM)
            {
                switch (dateFormatType)
                {
                    case DateFormatType.DDMM:
                    case DateFormatType.DDMMNoYear:
                    case DateFormatType.DDMMYY:
                        if (dateFormatType == DateFormatType.DDMM)
                        {
                            usFormat.Add("dd/MM/yyyy h:mm tt");
                            usFormat.Add("dd/MM/yyyy h:mm:ss tt");
                            usFormat.Add("dd/M/yyyy h:mm tt");
                            usFormat.Add("dd/M/yyyy h:mm:ss tt");
                            usFormat.Add("d/MM/yyyy h:mm tt");
                            usFormat.Add("d/MM/yyyy h:mm:ss tt");
                            usFormat.Add("d/M/yyyy h:mm tt");
                            usFormat.Add("d/M/yyyy h:mm:ss tt");
                        }
                        else if (dateFormatType == DateFormatType.DDMMNoYear)
                        {
                            usFormat.Add("dd/MM h:mm tt");
                            usFormat.Add("dd/MM h:mm:ss tt");
                            usFormat.Add("dd/M h:mm tt");
                            usFormat.Add("d/MM h:mm tt");
                            usFormat.Add("d/MM h:mm:ss tt");
                            usFormat.Add("d/M h:mm tt");
                            usFormat.Add("d/M h:mm:ss tt");
                        }
                        else
                        {
                            usFormat.Add("dd/MM/yy h:mm tt");
                            usFormat.Add("dd/MM/yy h:mm:ss tt");
                            usFormat.Add("dd/M/yy h:mm tt");
                            usFormat.Add("dd/M/yy h:mm:ss tt");
                            usFormat.Add("d/MM/yy h:mm tt");
                            usFormat.Add("d/MM/yy h:mm:ss tt");
                            usFormat.Add("d/M/yy h:mm tt");
                            usFormat.Add("d/M/yy h:mm:ss tt");
                        }
                        break;
                    case DateFormatType.MMDD:
                    case DateFormatType.MMDDNoYear:
                    case DateFormatType.MMDDYY:
                        if (dateFormatType == DateFormatType.MMDD)
                        {
                            usFormat.Add("MM/dd/yyyy h:mm tt");
                            usFormat.Add("MM/dd/yyyy h:mm:ss tt");
                            usFormat.Add("M/dd/yyyy h:mm tt");
                            usFormat.Add("M/dd/yyyy h:mm:ss tt");
                            usFormat.Add("MM/d/yyyy h:mm tt");
                            usFormat.Add("MM/d/yyyy h:mm:ss tt");
                            usFormat.Add("M/d/yyyy h:mm tt");
                            usFormat.Add("M/d/yyyy h:mm:ss tt");
                        }
                        else if (dateFormatType == DateFormatType.MMDDNoYear)
                        {
                            usFormat.Add("MM/dd h:mm tt");
                            usFormat.Add("M/dd h:mm tt");
                            usFormat.Add("MM/d h:mm tt");
                            usFormat.Add("M/d h:mm tt");
                            usFormat.Add("MM/dd h:mm:ss tt");
                            usFormat.Add("M/dd h:mm:ss tt");
                            usFormat.Add("MM/d h:mm:ss tt");
                            usFormat.Add("M/d h:mm:ss tt");
                        }
                        else
                        {
                            usFormat.Add("MM/dd/yy h:mm tt");
                            usFormat.Add("MM/dd/yy h:mm:ss tt");
                            usFormat.Add("M/dd/yy h:mm tt");
                            usFormat.Add("M/dd/yy h:mm:ss tt");
                            usFormat.Add("MM/d/yy h:mm tt");
                            usFormat.Add("MM/d/yy h:mm:ss tt");
                            usFormat.Add("M/d/yy h:mm tt");
                            usFormat.Add("M/d/yy h:mm:ss tt");
                        }
                        break;
                    default:
                        // With no date part, the AMPM list holds time-only formats; any other date
                        // type that reaches this default adds nothing.
                        if (dateFormatType == DateFormatType.None)
                        {
                            usFormat.Add("H:mm tt");
                            usFormat.Add("h:mm tt");
                            usFormat.Add("H:mm:ss tt");
                            usFormat.Add("h:mm:ss tt");
                        }
                        break;
                }
            }
            else if (timeFormatType == TimeFormatType.Military)
            {
                switch (dateFormatType)
                {
                    case DateFormatType.DDMM:
                    case DateFormatType.DDMMNoYear:
                    case DateFormatType.DDMMYY:
                        if (dateFormatType == DateFormatType.DDMM)
                        {
                            usFormat.Add("dd/MM/yyyy H:mm");
                            usFormat.Add("dd/MM/yyyy H:mm:ss");
                            usFormat.Add("d/MM/yyyy H:mm");
                            usFormat.Add("d/MM/yyyy H:mm:ss");
                            usFormat.Add("dd/M/yyyy H:mm");
                            usFormat.Add("dd/M/yyyy H:mm:ss");
                            usFormat.Add("d/M/yyyy H:mm");
                            usFormat.Add("d/M/yyyy H:mm:ss");
                        }
                        else if (dateFormatType == DateFormatType.DDMMNoYear)
                        {
                            usFormat.Add("dd/MM H:mm");
                            usFormat.Add("dd/MM H:mm:ss");
                            usFormat.Add("d/MM H:mm");
                            usFormat.Add("d/MM H:mm:ss");
                            usFormat.Add("dd/M H:mm");
                            usFormat.Add("dd/M H:mm:ss");
                            usFormat.Add("d/M H:mm");
                            usFormat.Add("d/M H:mm:ss");
                        }
                        else
                        {
                            usFormat.Add("dd/MM/yy H:mm");
                            usFormat.Add("dd/MM/yy H:mm:ss");
                            usFormat.Add("d/MM/yy H:mm");
                            usFormat.Add("d/MM/yy H:mm:ss");
                            usFormat.Add("dd/M/yy H:mm");
                            usFormat.Add("dd/M/yy H:mm:ss");
                            usFormat.Add("d/M/yy H:mm");
                            usFormat.Add("d/M/yy H:mm:ss");
                        }
                        break;
                    case DateFormatType.MMDD:
                    case DateFormatType.MMDDNoYear:
                    case DateFormatType.MMDDYY:
                        if (dateFormatType == DateFormatType.MMDD)
                        {
                            usFormat.Add("MM/dd/yyyy H:mm");
                            usFormat.Add("MM/dd/yyyy H:mm:ss");
                            usFormat.Add("M/d/yyyy H:mm");
                            usFormat.Add("M/d/yyyy H:mm:ss");
                            usFormat.Add("MM/d/yyyy H:mm");
                            usFormat.Add("MM/d/yyyy H:mm:ss");
                            usFormat.Add("M/dd/yyyy H:mm");
                            usFormat.Add("M/dd/yyyy H:mm:ss");

                        }
                        else if (dateFormatType == DateFormatType.MMDDNoYear)
                        {
                            usFormat.Add("MM/dd H:mm");
                            usFormat.Add("MM/dd H:mm:ss");
                            usFormat.Add("M/d H:mm");
                            usFormat.Add("M/d H:mm:ss");
                            usFormat.Add("MM/d H:mm");
                            usFormat.Add("MM/d H:mm:ss");
                            usFormat.Add("M/dd H:mm");
                            usFormat.Add("M/dd H:mm:ss");
                        }
                        else
                        {
                            usFormat.Add("MM/dd/yy H:mm");
                            usFormat.Add("MM/dd/yy H:mm:ss");
                            usFormat.Add("M/d/yy H:mm");
                            usFormat.Add("M/d/yy H:mm:ss");
                            usFormat.Add("MM/d/yy H:mm");
                            usFormat.Add("MM/d/yy H:mm:ss");
                            usFormat.Add("M/dd/yy H:mm");
                            usFormat.Add("M/dd/yy H:mm:ss");
                        }
                        break;
                    default:
                        // Time-only 24-hour formats for DateFormatType.None; any other date type
                        // that falls through here leaves the list empty.
                        if (dateFormatType == DateFormatType.None)
                        {
                            usFormat.Add("H:mm");
                            usFormat.Add("H:mm");
                            usFormat.Add("H:mm:ss");
                            usFormat.Add("H:mm:ss");
                        }
                        break;
                }
            }
            else if (timeFormatType == TimeFormatType.None)
            {
                // Date-only formats. This switch has no default, so DateFormatType.None with no
                // time type returns an empty list.
                switch (dateFormatType)
                {
                    case DateFormatType.DDMM:
                    case DateFormatType.DDMMNoYear:
                    case DateFormatType.DDMMYY:
                        if (dateFormatType == DateFormatType.DDMM)
                        {
                            usFormat.Add("dd/MM/yyyy");
                            usFormat.Add("d/M/yyyy");
                            usFormat.Add("dd/M/yyyy");
                            usFormat.Add("d/MM/yyyy");
                        }
                        else if (dateFormatType == DateFormatType.DDMMYY)
                        {
                            usFormat.Add("dd/MM/yy");
                            usFormat.Add("d/M/yy");
                            usFormat.Add("dd/M/yy");
                            usFormat.Add("d/MM/yy");
                        }
                        else
                        {
                            usFormat.Add("dd/MM");
                            usFormat.Add("d/M");
                            usFormat.Add("dd/M");
                            usFormat.Add("d/MM");
                        }

                        break;
                    case DateFormatType.MMDD:
                    case DateFormatType.MMDDNoYear:
                    case DateFormatType.MMDDYY:
                        if (dateFormatType == DateFormatType.MMDD)
                        {
                            usFormat.Add("MM/dd/yyyy");
                            usFormat.Add("MM/d/yyyy");
                            usFormat.Add("M/dd/yyyy");
                            usFormat.Add("M/d/yyyy");
                        }
                        else if (dateFormatType == DateFormatType.MMDDNoYear)
                        {
                            usFormat.Add("MM/dd");
                            usFormat.Add("MM/d");
                            usFormat.Add("M/dd");
                            usFormat.Add("M/d");
                        }
                        else
                        {
                            usFormat.Add("MM/dd/yy");
                            usFormat.Add("MM/d/yy");
                            usFormat.Add("M/dd/yy");
                            usFormat.Add("M/d/yy");
           
                        }

                        break;
                }
            }
            return usFormat;
        }
        /// <summary>
        /// Directs the media file request to the appropriate location depending on if one is manually entered or not. The siteRefID parameter is used to selec the easy writer location.
        /// </summary>
        /// <param name="language">0 System, 1 en-us, 2 fr-ca, 3 es-us</param>
        /// <param name="name">File name with extention</param>
        /// <param name="type">Web, Audio, Video, Text</param>
        /// <param name="siteRefID">Optional parameter of siteRefID to cause the write to the easywrite location instead of the templates location</param>
        /// <returns></returns>
        public static string GetMediaFullPath(jaltaRen.Lookup.Languages language, string name, PromptTypes type, Guid siteRefID)
        {
            // Text prompts are returned unchanged unless the name ends in "ssml" in any letter
            // case; only those names and non-text types get a folder path. The name must not be
            // null, because it is lowercased first.
            if (type == PromptTypes.Text && !name.ToLowerInvariant().EndsWith("ssml"))
            {
                return name;
            }
            else
            {
                // 0 (System) means no language was chosen, so the en-us folder is used.
                if(language == default(jaltaRen.Lookup.Languages))
                {
                    Logger.Log(Level.DEBUG, "Language was not set getting the prompt path from en-us");
                    language = jaltaRen.Lookup.Languages.English_UnitedStates;
                }
                // The folder name is the string attached to the language value through StringEnum,
                // not the enum member's own name.
                string langString = StringEnum.GetStringValue(language);
                string fullPath = string.Empty;
                // A site id only counts when the prompt type is not the enum's default value. In
                // that case the path gains a site folder, giving
                // MediaDir\<type>\<siteRefID>\<language>\<name>; otherwise the path is
                // MediaDir\<type>\<language>\<name>.
                if (siteRefID != System.Guid.Empty && type != default(PromptTypes))
                {
                    fullPath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir), type.ToString()), siteRefID.ToString()), langString);
                    fullPath = Path.Combine(fullPath, name);
                }
                else
                {
                    fullPath = Path.Combine(Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir), type.ToString()), langString);
                    fullPath = Path.Combine(fullPath, name);
                }
                // Non-text prompts that the IsMusicFile extension does not recognise get ".wav"
                // appended, so "welcome" becomes "welcome.wav"; SSML text paths keep their name as
                // given.
                if (type != PromptTypes.Text && !fullPath.IsMusicFile())
                {
                    fullPath = fullPath + ".wav";
                }
                return fullPath;
            }
        }
        #endregion
        #region Phone State Handlers

        /// <summary>
        /// A primary-line state counts as idle only when it equals IDLE.
        /// </summary>
        public static bool IsIdle(ePrimeLineState phoneState)
        {
            bool result = false;

            if (phoneState == ePrimeLineState.IDLE)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Both plain dialing and originating dialing count.
        /// </summary>
        public static bool IsDialing(eLineState lineState)
        {
            bool isDialing = false;
            if ((lineState == eLineState.DIALING) || (lineState == eLineState.ORIG_DIALING))
            {
                isDialing = true;
            }
            return isDialing;
        }

        /// <summary>
        /// Every talking variant counts: conference, data, data-fax and monitor. The overload below
        /// checks the primary-line enum instead.
        /// </summary>
        public static bool IsTalking(eLineState lineState)
        {
            bool isTalking = false;
            if ((lineState == eLineState.TALKING) || (lineState == eLineState.TALKING_CONF) ||
                (lineState == eLineState.TALKING_DATA) || (lineState == eLineState.TALKING_DATA_FAX) ||
                (lineState == eLineState.TALKING_MONITOR))
            {
                isTalking = true;
            }
            return isTalking;
        }

        /// <summary>
        /// For the primary-line enum, only TALKING counts.
        /// </summary>
        public static bool IsTalking(ePrimeLineState phoneState)
        {
            bool result = false;

            if (phoneState == ePrimeLineState.TALKING)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns true for the listed hardware and line failures. It also returns true for any
        /// state whose numeric value is below ERR_LASTERROR, so any member declared with such a
        /// value is treated as an error, whatever its name.
        /// </summary>
        public static bool IsError(eLineState lineState)
        {
            bool isError = false;

            // Hardware or component error
            if ((lineState == eLineState.ERR_BACKPLANE) || (lineState == eLineState.ERR_HARDWARE) ||
                (lineState == eLineState.ERR_HARDWARE_CABLE) || (lineState == eLineState.ERR_HARDWARE_CABLE_CHANNEL) ||
                (lineState == eLineState.ERR_LINE) || (lineState == eLineState.ERR_OUTOFORDER))
            {
                isError = true;
            }
            else if (lineState < eLineState.ERR_LASTERROR)
            {
                isError = true;
            }
            return isError;
        }

        /// <summary>
        /// Anything other than RINGING, IDLE, TALKING or HOLDING is out of service, so every other
        /// member of this enum reads as out of service.
        /// </summary>
        public static bool IsOutOfService(ePrimeLineState state)
        {
            if (state != ePrimeLineState.RINGING && state != ePrimeLineState.IDLE &&
                state != ePrimeLineState.TALKING &&
                state != ePrimeLineState.HOLDING)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For line states only ERR_OUTOFORDER counts here; the other error states are reported by
        /// IsError instead.
        /// </summary>
        public static bool IsOutOfService(eLineState lineState)
        {
            if (lineState == eLineState.ERR_OUTOFORDER)
            {
                return true;
            }
            return false;
        }

        public static bool IsRinging(eLineState lineState)
        {
            bool isRinging = false;
            if (lineState == eLineState.RINGING)
            {
                isRinging = true;
            }
            return isRinging;
        }

        /// <summary>
        /// Closed, open, opening and resetting lines all count as idle; dialing, talking and
        /// ringing states do not.
        /// </summary>
        public static bool IsIdle(eLineState lineState)
        {
            bool isIdle = false;

            if ((lineState == eLineState.CLOSED) || (lineState == eLineState.OPEN) ||
                (lineState == eLineState.OPENING) || (lineState == eLineState.RESETING))
            {
                isIdle = true;
            }
            return isIdle;
        }

        /// <summary>
        /// Accepts a non-empty dial string that either passes the digits-with-star-and-pound check
        /// or contains "sip", "tel:", "+" or "@" anywhere, ignoring case. So "sip:100@host" and
        /// "+15550100" pass through the second test even if the first one rejects them.
        /// </summary>
        public static bool IsValidDN(string DN)
        {
            return !string.IsNullOrEmpty(DN) && (DN.IsValidPhoneNumberWithStarAndPound() || 
                DN.ToLower().Contains("sip") || DN.ToLower().Contains("tel:") || DN.ToLower().Contains("+") || DN.ToLower().Contains("@") );
        }

        /// <summary>
        /// Null or empty counts as valid. Otherwise every character must be a digit, so "5550100"
        /// passes while "+15550100" and "555-0100" fail.
        /// </summary>
        public static bool IsValidCallerNumber(string number)
        {
            return string.IsNullOrEmpty(number) ? true : System.Text.RegularExpressions.Regex.IsMatch(number, @"^\d+$");
        }
        #endregion
        #region Digit Conversion Handlers
        /// <summary>
        /// Joins the characters from ConvertDigitToChar in list order, so an entry without a
        /// StringEnum string shows as '?'.
        /// </summary>
        public static string ConvertDigitListToString(List<eDigit> digits)
        {
            StringBuilder builder = new StringBuilder();
            foreach (eDigit digit in digits)
            {
                builder.Append(ConvertDigitToChar(digit));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Takes the first character of the StringEnum string attached to the digit; '?' marks a
        /// digit that has no such string.
        /// </summary>
        public static char ConvertDigitToChar(eDigit digit)
        {
            string strDTMFDigit = StringEnum.GetStringValue(digit);
            char dtmf = '?';
            if (!string.IsNullOrEmpty(strDTMFDigit))
                dtmf = strDTMFDigit[0];
            return dtmf;
        }

        public static List<eDigit> GetDigits(List<int> listDigits)
        {
            // Ints with no eDigit member become NOT_SET in GetDigit and are filtered here.
            return listDigits.Select(GetDigit)
                             .Where(curEnumDigit => curEnumDigit != eDigit.NOT_SET)
                             .ToList();
        }

        /// <summary>
        /// Maps each character with GetDigit(char). Unlike the int overload it keeps NOT_SET
        /// entries, so "1a#" gives ONE, NOT_SET, POUND, and the result always has one entry per
        /// character.
        /// </summary>
        public static List<eDigit> GetDigits(string digits)
        {
            return digits.Select(GetDigit).ToList<eDigit>();
        }
        /// <summary>
        /// The character is lowercased and matched as a one-character string: '*' gives STAR, '#'
        /// gives POUND, '0' to '9' give the matching digit, and anything else gives NOT_SET.
        /// </summary>
        public static eDigit GetDigit(char digit)
        {
            switch (digit.ToString().ToLower())
            {
                case "*":
                case "star":
                    return eDigit.STAR;
                case "#":
                case "pound":
                case "hash":
                case "square":
                    return eDigit.POUND;
                case "one":
                case "1":
                    return eDigit.ONE;
                case "two":
                case "2":
                    return eDigit.TWO;
                case "three":
                case "3":
                    return eDigit.THREE;
                case "four":
                case "4":
                    return eDigit.FOUR;
                case "five":
                case "5":
                    return eDigit.FIVE;
                case "six":
                case "6":
                    return eDigit.SIX;
                case "seven":
                case "7":
                    return eDigit.SEVEN;
                case "eight":
                case "8":
                    return eDigit.EIGHT;
                case "nine":
                case "9":
                    return eDigit.NINE;
                case "zero":
                case "0":
                    return eDigit.ZERO;
            }

            return eDigit.NOT_SET;
        }

        /// <summary>
        /// Casts only when the int equals a defined eDigit value. Otherwise, or if Enum.IsDefined
        /// throws, the method returns NOT_SET, so it never throws itself.
        /// </summary>
        public static eDigit GetDigit(int digit)
        {
            eDigit enumDigit = eDigit.NOT_SET;
            try
            {
                if (Enum.IsDefined(typeof(eDigit), digit))
                {
                    enumDigit = (eDigit)digit;
                }
            }
            catch (Exception)
            {
            }

            return enumDigit;
        }

        /// <summary>
        /// Maps a single digit to its keypad character. Any member outside the twelve cases returns
        /// the literal text "NOT_SET" rather than an empty string.
        /// </summary>
        public static string GetString(eDigitNoDefault digit)
        {
            string strDigit = "NOT_SET";

            switch (digit)
            {
                case eDigitNoDefault.ZERO:
                    strDigit = "0";
                    break;
                case eDigitNoDefault.ONE:
                    strDigit = "1";
                    break;
                case eDigitNoDefault.TWO:
                    strDigit = "2";
                    break;
                case eDigitNoDefault.THREE:
                    strDigit = "3";
                    break;
                case eDigitNoDefault.FOUR:
                    strDigit = "4";
                    break;
                case eDigitNoDefault.FIVE:
                    strDigit = "5";
                    break;
                case eDigitNoDefault.SIX:
                    strDigit = "6";
                    break;
                case eDigitNoDefault.SEVEN:
                    strDigit = "7";
                    break;
                case eDigitNoDefault.EIGHT:
                    strDigit = "8";
                    break;
                case eDigitNoDefault.NINE:
                    strDigit = "9";
                    break;
                case eDigitNoDefault.STAR:
                    strDigit = "*";
                    break;
                case eDigitNoDefault.POUND:
                    strDigit = "#";
                    break;            
            }

            return strDigit;
        }

        /// <summary>
        /// Concatenates the keypad characters and drops any member not listed, such as NOT_SET:
        /// ONE, NOT_SET, POUND gives "1#", and an empty list gives an empty string.
        /// </summary>
        public static string GetString(List<eDigit> digits)
        {
            string strDigits = String.Empty;

            foreach (eDigit digit in digits)
            {
                switch (digit)
                {
                    case eDigit.EIGHT:
                        strDigits += "8";
                        break;
                    case eDigit.FIVE:
                        strDigits += "5";
                        break;
                    case eDigit.FOUR:
                        strDigits += "4";
                        break;
                    case eDigit.NINE:
                        strDigits += "9";
                        break;
                    case eDigit.ONE:
                        strDigits += "1";
                        break;
                    case eDigit.POUND:
                        strDigits += "#";
                        break;
                    case eDigit.SEVEN:
                        strDigits += "7";
                        break;
                    case eDigit.SIX:
                        strDigits += "6";
                        break;
                    case eDigit.STAR:
                        strDigits += "*";
                        break;
                    case eDigit.THREE:
                        strDigits += "3";
                        break;
                    case eDigit.TWO:
                        strDigits += "2";
                        break;
                    case eDigit.ZERO:
                        strDigits += "0";
                        break;
                }
            }


            return strDigits;
        }
        #endregion
        #region Date Methods
        /// <summary>
        /// Used to genereate a file name with the current date in it
        /// <para>EX: Front Desk @ 12-30-2011 - 12h 30m 43s 433ms.wav</para>
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="mediaRecord"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static string GenerateDatedFilename(IDeviceID deviceId, IMediaRecord mediaRecord, string extension)
        {
            // The CallerName variable is preferred, with ANI as the fallback when it is null; with
            // no media record the prefix becomes "<DN>-<HostAddress>". If both variables are null
            // the prefix is null, and the file name then starts directly with the date.
            string callerName;
            if (mediaRecord != null)
            {
                callerName = mediaRecord.GetVariableData<string>("<<CallerName>>") ?? mediaRecord.GetVariableData<string>("<<ANI>>");
            }
            else
            {
                callerName = deviceId.DN + "-" + deviceId.HostAddress;
            }
            return GenerateDatedFilename(callerName, extension);
        }

        /// <summary>
        /// Used to genereate a file name with the current date in it from the passed in prefix
        /// <para>EX: Front Desk @ 12-30-2011 - 12h 30m 43s 433ms.wav</para>
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static string GenerateDatedFilename(string prefix, string extension)
        {
            // DateTime.Now is read once, so every part of the name comes from the same instant.
            DateTime date = DateTime.Now;
            string filename = string.Empty;
            if (!string.IsNullOrEmpty(prefix))
            {
                filename = filename + prefix + " @ ";
            }
            // ToShortDateString follows the current culture, so the order of the date parts
            // depends on the machine. Slashes are replaced with dashes because '/' cannot appear
            // in a file name.
            string dateurl = date.ToShortDateString();
            dateurl = dateurl.Replace('/','-');
            // Hour, minute, second and millisecond are written without padding, so 9:05:07.042
            // gives "9h 5m 7s 42ms". The extension is appended exactly as given, so it must carry
            // its own dot.
            filename += string.Format("{0} - {1}h {2}m {3}s {4}ms", dateurl, date.Hour, date.Minute, date.Second, date.Millisecond);
            filename += extension;
            return filename;
        }

        /// <summary>
        /// Generates the full path of a filename including the extension in a path
        /// </summary>
        /// <param name="path">Path to use</param>
        /// <param name="filename">Name fo file</param>
        /// <param name="extension">File extension EX: .wav</param>
        /// <returns></returns>
        public static string GenerateFilenamePath(string path, string filename, string extension)
        {
            // Adds the extension only when the name does not already end with it, and supplies the
            // dot if it is missing. ("call", "wav") and ("call", ".wav") both give "call.wav", and
            // "call.wav" is left as it is.
            if (!filename.EndsWith(extension))
            {
                if(!extension.StartsWith("."))
                    filename = string.Format("{0}.{1}", filename, extension);
                else
                    filename = filename + extension;
            }
            return Path.Combine(path, filename);
        }

        /// <summary>
        /// Turns digits keyed on a phone into a DateTime by inserting separators until the text
        /// fits a GetDateFormats pattern. Input of 3 to 6 characters is read as a time on today's
        /// date, or as a short date when there is no time type. Fewer than 3 characters gives
        /// DateTime.MinValue, and longer input is read as date digits followed by time digits. Any
        /// exception inside the try, including one from null input or a non-numeric hour, is
        /// swallowed and the result stays DateTime.MinValue.
        /// </summary>
        public static DateTime ConvertDateTimeEnteredByPhoneToDateTime(string unformatted, DateFormatType dateFormatType, TimeFormatType timeFormatType)
        {
            DateTime controrolledDateTime = DateTime.MinValue;
            List<string> controlledDateTimeListFormats = GetDateFormats(dateFormatType, timeFormatType);
            try
            {
                StringBuilder formatted = new StringBuilder();

                if (unformatted.Length <= 6)
                {
                    if (unformatted.Length < 3)
                    {
                        return DateTime.MinValue;
                    }
                    formatted.Append(unformatted);
                    if (timeFormatType == TimeFormatType.AMPM)
                    {
                        // In AMPM mode the input must end in "76" or "26"; anything else returns
                        // DateTime.MinValue before any parsing.
                        if (!IsAMPMFormat(unformatted))
                        {
                            return DateTime.MinValue;
                        }
                        // The last two characters are the marker. When at least five characters
                        // were keyed, the two before them are minutes, and what remains is the
                        // hour: "93076" gives hour "9", minutes "30" and marker "76", while "976"
                        // gives hour "9" with minutes defaulting to 0.
                        string ampm = formatted.ToString().Substring(formatted.Length - 2, 2);
                        string minutes = string.Empty;
                        if (formatted.Length >= 5)
                        {
                            minutes = formatted.ToString().Substring(formatted.Length - 4, 2);
                        }
                        string hours = formatted.ToString().Substring(0, formatted.Length - (minutes.Length + ampm.Length));
                        if (string.IsNullOrEmpty(minutes))
                        {
                            minutes = "0";
                        }
                        // A "76" marker adds 12, so "93076" becomes hour 21. GetFormattedDate then
                        // takes 12 off hours of 12 and 24, so "1226" ends at hour 0 and "1276" at
                        // hour 12.
                        int amOrPm = ampm == "76" ? 12 : 0;
                        hours = (Convert.ToInt32(hours) + amOrPm).ToString(); //for am sets 0 for pm sets 12
                        // The builder is emptied because GetFormattedDate appends the whole
                        // date-time text to it.
                        formatted.Clear();
                        return GetFormattedDate(dateFormatType, timeFormatType, formatted, hours, minutes);
                    }
                    else if (timeFormatType == TimeFormatType.Military)
                    {
                        // In Military mode the last two digits are minutes and the rest is the
                        // hour, so "930" is 9:30 and "1545" is 15:45.
                        string minutes = formatted.ToString().Substring(formatted.Length - 2, 2);
                        string hours = formatted.ToString().Substring(0, formatted.Length - minutes.Length);
                        formatted.Clear();
                        return GetFormattedDate(dateFormatType, timeFormatType, formatted, hours, minutes);
                    }
                    else if(timeFormatType == TimeFormatType.None)
                    {
                        // Date only: a '/' goes after the first two digits and, unless the type
                        // has no year, after the next two. The DDMM and MMDD types then get the
                        // current four-digit year, and the YY types get its last two digits when
                        // none was keyed. For MMDD, "0415" becomes "04/15/" plus the year; for
                        // MMDDYY, "041525" becomes "04/15/25" and is kept as keyed because it is
                        // already longer than six characters.
                        formatted.Clear();
                        formatted.Append(unformatted.Insert(2, "/"));
                        if (dateFormatType != DateFormatType.DDMMNoYear && dateFormatType != DateFormatType.MMDDNoYear)
                            formatted = formatted.Insert(5, "/");
                        if (dateFormatType == DateFormatType.DDMM || dateFormatType == DateFormatType.MMDD)
                            formatted = formatted.Insert(6, DateTime.Now.Year);
                        else if (formatted.Length <= 6 && (dateFormatType == DateFormatType.DDMMYY || dateFormatType == DateFormatType.MMDDYY))
                            formatted = formatted.Insert(6, DateTime.Now.Year.ToString().Substring(2));
                    }
                }
                else
                {
                    // Longer input gets the same slashes first, placed by position rather than by
                    // value.
                    formatted.Append(unformatted.Insert(2, "/"));
                    if (dateFormatType != DateFormatType.MMDDNoYear && dateFormatType != DateFormatType.DDMMNoYear)
                        formatted = formatted.Insert(5, "/");
                    // The year is inserted at position 6 only when the text is still short enough
                    // to lack one: under 10 characters with no time, or at most 12 with a time.
                    // For MMDD Military, "04151430" becomes "04/15/1430" and then
                    // "04/15/<yyyy>1430"; when a full year was keyed, the text is already past 12
                    // characters and is left alone.
                    if ((formatted.Length < 10 && timeFormatType == TimeFormatType.None) || (formatted.Length <= 12 && timeFormatType != TimeFormatType.None))
                    {
                        if (dateFormatType == DateFormatType.DDMM || dateFormatType == DateFormatType.MMDD)
                            formatted = formatted.Insert(6, DateTime.Now.Year);
                    }
                }
                // The time offsets assume the date part is already slash-formatted. The space goes
                // at 8 for "MM/dd/yy", at 10 for "MM/dd/yyyy", and at 5 for "MM/dd". Military then
                // puts ':' before the last two digits, the minutes.
                if (timeFormatType != TimeFormatType.None)
                {
                    //Add separation for times
                    if (dateFormatType == DateFormatType.DDMMYY || dateFormatType == DateFormatType.MMDDYY)
                        formatted = formatted.Insert(8, " ");
                    else if (dateFormatType == DateFormatType.DDMM || dateFormatType == DateFormatType.MMDD)
                        formatted = formatted.Insert(10, " ");
                    else
                        formatted = formatted.Insert(5, " ");
                    //Insert minutes depending on format
                    if (timeFormatType == TimeFormatType.Military)
                    {
                        // A colon goes before the last two digits, so "04/15/<yyyy> 1430" becomes
                        // "04/15/<yyyy> 14:30".
                        formatted = formatted.Insert(formatted.Length - 2, ":");
                    }
                    else if (timeFormatType == TimeFormatType.AMPM)
                    {
                        // hoursLength counts the characters after the last space, marker included,
                        // before the marker is replaced. A count of 5 or more means minutes were
                        // keyed, and 4 or fewer means only the hour was. Unlike the short path, no
                        // 12 is added here; the 'tt' pattern reads the AM or PM text instead.
                        int hoursLength = formatted.Length - (formatted.ToString().LastIndexOf(" ") + 1);
                        if (formatted.ToString().EndsWith("76"))
                        {
                            formatted = formatted.Replace("76", " PM", formatted.Length - 2, 2);
                        }
                        else if (formatted.ToString().EndsWith("26"))
                        {
                            formatted = formatted.Replace("26", " AM", formatted.Length - 2, 2);
                        }
                        // For MMDDYY, "04152593076" reaches "04/15/25 93076" with hoursLength 5.
                        // The "76" becomes " PM", and the colon goes five from the end, giving
                        // "04/15/25 9:30 PM". An hour-only entry ending "1076" gets ":00" before "
                        // PM", giving "10:00 PM".
                        if (hoursLength > 4)
                        {
                            formatted = formatted.Insert(formatted.Length - 5, ":");
                        }
                        else
                        {
                            formatted = formatted.Insert(formatted.Length - 3, ":00");
                        }
                    }
                }

                // Parses against the formats for the requested types. On failure TryParseExact
                // sets the result to DateTime.MinValue, and that value is returned.
                DateTime.TryParseExact(formatted.ToString(), controlledDateTimeListFormats.ToArray(),
                new CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out controrolledDateTime);
            }
            catch (Exception)
            {
            }
            return controrolledDateTime;
        }

        /// <summary>
        /// Builds today's date with the given hour and minute through the ChangeTime extension,
        /// writes it as text, and parses that text back with the matching format list. Only DDMM is
        /// written day-first; every other date type is written and parsed month-first. In AMPM mode
        /// an hour of 12 or 24 loses 12, which turns a keyed 12 AM into 0 and 12 PM into 12.
        /// </summary>
        private static DateTime GetFormattedDate(DateFormatType dateFormatType, TimeFormatType timeFormatType, StringBuilder formatted, string hour, string min)
        {
            DateTime controrolledDateTime;
            int hourValue = Convert.ToInt32(hour);
            int minValue = Convert.ToInt32(min);
            if(timeFormatType == TimeFormatType.AMPM)
            {
                hourValue = Convert.ToInt32(hour);
                if(hourValue == 24 || hourValue == 12)
                {
                    hourValue = hourValue - 12;
                }
            }
            List<string> turnedDateTimeListFormats;
            if (dateFormatType == DateFormatType.DDMM)
            {
                formatted = formatted.Append(timeFormatType == TimeFormatType.AMPM ? DateTime.Now.ChangeTime(hourValue, minValue, 0, 0).ToString("dd/MM/yyyy hh:mm tt", CultureInfo.InvariantCulture) : DateTime.Now.ChangeTime(hourValue, minValue, 0, 0).ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture));
                turnedDateTimeListFormats = GetDateFormats(DateFormatType.DDMM, timeFormatType);
            }
            else
            {
                formatted = formatted.Append(timeFormatType == TimeFormatType.AMPM ? DateTime.Now.ChangeTime(hourValue, minValue, 0, 0).ToString("MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture) : DateTime.Now.ChangeTime(hourValue, minValue, 0, 0).ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                turnedDateTimeListFormats = GetDateFormats(DateFormatType.MMDD, timeFormatType);
            }

            DateTime.TryParseExact(formatted.ToString(), turnedDateTimeListFormats.ToArray(),
             new CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out controrolledDateTime);
            return controrolledDateTime;
        }

        /// <summary>
        /// True when the digits end with one of the two marker pairs that the AMPM code looks for.
        /// </summary>
        private static bool IsAMPMFormat(string item)
        {
            return item.EndsWith("76") || item.EndsWith("26");
        }
        /// <summary>
        /// Returns the date parts in a List<string> [HH] [MM] [TOD] 
        /// </summary>
        /// <param name="dateTime">DateTime to split</param>
        /// <returns>Time parts in a List<string> [HH] [MM] [TOD]</returns>
        public static List<string> GetTimeParts(DateTime dateTime)
        {
            // Hours use "%h", the 12-hour value with no leading zero. For minutes below 10, a
            // separate "0" entry comes before the minute, so 14:05 gives ["2","0","5","PM"] and
            // 14:35 gives ["2","35","PM"]; callers therefore get three or four entries.
            var splitTimeFormat = new List<string>(4);
            var usCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            string hours = dateTime.ToString("%h", usCulture);
            splitTimeFormat.Add(hours);

            if (dateTime.Minute < 10) splitTimeFormat.Add("0");
            string minutes = dateTime.ToString("%m", usCulture);
            splitTimeFormat.Add(minutes);

            string ampm = dateTime.ToString("tt", usCulture);
            splitTimeFormat.Add(ampm);
            return splitTimeFormat;
        }
        /// <summary>
        /// With no date type, AMPM output uses "h:mm tt", or "hh:mm tt" for hours 22 and 23. Other
        /// time types give zero-padded hours, minutes and seconds, so 9:05:07 gives "09:05:07".
        /// With a date type, the first format from GetDateFormats is used, so MMDD with Military
        /// gives "MM/dd/yyyy H:mm"; an empty list makes First throw.
        /// </summary>
        public static string ExtractDateTimeValue(DateTime dateTime, DateFormatType dateFormatType, TimeFormatType timeFormatType)
        {
            string val;
            if (dateFormatType == DateFormatType.None)
            {
                if (timeFormatType == TimeFormatType.AMPM)
                    val = dateTime.ToString(dateTime.TimeOfDay.Hours >= 22 ? "hh:mm tt" : "h:mm tt", CultureInfo.InvariantCulture);
                else
                    //Create time using Hours, Minutes, Seconds
                    val = string.Format("{0:00}:{1:00}:{2:00}", dateTime.Hour, dateTime.Minute, dateTime.Second); // Do leading zeroe if only 1 digit
            }
            else
            {
                string format = GetDateFormats(dateFormatType, timeFormatType).First();

                val = dateTime.ToString(format, CultureInfo.InvariantCulture);
            }
            return val;
        }
        #endregion

        /// <summary>
        /// Only the three currency members count; every other variable type returns false.
        /// </summary>
        public static bool IsCurrency(VariableType variableType)
        {
            return (variableType == VariableType.Currency_Dollars ||
                   variableType == VariableType.Currency_Euros ||
                   variableType == VariableType.Currency_Pounds);
        }

        /// <summary>
        /// Replaces a range of the value's string form with '*'. FullMask and any unlisted mask
        /// type mask everything, MaskAllExceptLastX keeps the last n characters, and
        /// MaskAllExceptFirstX keeps the first n. With "123456789" and n = 4 these give
        /// "*********", "*****6789" and "1234*****". Null input returns an empty string.
        /// </summary>
        public static string ApplyMask(object input, VariableMaskType maskType, int numberOfCharacterToShow)
        {
            if (input != null)
            {
                StringBuilder variableString = new StringBuilder(input.ToString());

                int startIndex = 0;
                int endIndex = variableString.ToString().Length;

                switch (maskType)
                {
                    case VariableMaskType.NoMask:
                        return variableString.ToString();
                    case VariableMaskType.FullMask:
                        startIndex = 0;
                        break;
                    case VariableMaskType.MaskAllExceptLastX:
                        // For LastX with n below the length, the masked range is [0, length − n);
                        // otherwise start and end both equal the length, the range is empty and
                        // nothing is masked.
                        startIndex = variableString.ToString().Length > numberOfCharacterToShow ? 0 : variableString.ToString().Length;
                        endIndex = variableString.ToString().Length > numberOfCharacterToShow ? variableString.ToString().Length - numberOfCharacterToShow : variableString.ToString().Length;
                        break;
                    case VariableMaskType.MaskAllExceptFirstX:
                        // For FirstX the range starts at n, capped at the length, and runs to the
                        // end, so an n at or above the length masks nothing.
                        startIndex = numberOfCharacterToShow > variableString.ToString().Length ? variableString.ToString().Length : numberOfCharacterToShow;
                        break;
                }

                // If the range is invalid, as with a negative n, Substring throws before any
                // character changes, so the error is logged and the value comes back unmasked.
                try
                {
                    string value = variableString.ToString().Substring(startIndex, endIndex - startIndex);
                    for (int i = 0; i < value.Length; i++)
                    {
                        char c = value[i];
                        // startIndex advances with each '*', so exactly endIndex − startIndex
                        // characters are overwritten, in order from the range start.
                        variableString[startIndex++] = '*';
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "ApplyMask - could not mask value {0} ", ex);
                }
                return variableString.ToString();
            }
            else
                return string.Empty;
        }
    }
}
