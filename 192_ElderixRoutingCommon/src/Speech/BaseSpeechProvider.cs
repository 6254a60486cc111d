/*
 * Builds ordered lists of system prompt recordings that read a value aloud: single characters of a
 * digit string, the fractional digits of a number, or a date and time. Each entry comes from
 * PromptRecording.New with the language, the System prompt type and the mask flag. Recording names
 * come from GenerateFilename, which adds ".wav" when the name has no extension. Helper methods pad
 * a number to nine digits and split it into two-digit and one-digit groups, separate the integer
 * and fractional parts of a double, and strip the sign. When the mask flag is set, log lines show
 * "****" instead of the value. The class keeps no mutable state, only constants.
 */
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// Base Speech Provider class containing all the logic for building a speech sentence
    /// </summary>
    internal class BaseSpeechProvider
    {
        #region " Common "

        /// <summary>
        /// Nine digits. The length of its text (9) sets the pad width in PadNumber and
        /// SplitAndFormatNumber, and GetIntegers returns this value when a positive number
        /// overflows int.
        /// </summary>
        internal const int cMaxReadbackValue = 999999999;
        internal const int cMaxReadbackValueOld = 999999;

        /// <summary>
        /// Both the padding and the leading-zero trim in CropTens use this character, so the two
        /// must stay the same.
        /// </summary>
        private const char cPadCharacter = '0';

        /// <summary>
        /// These are base names of recordings, not spoken text; for example
        /// GenerateFilename(c_POINT) gives "Point.wav".
        /// </summary>
        internal const string c_NEGATIVE = "Negative";
        internal const string c_MILLION = "million";
        internal const string c_TENTHOUSAND = "ten thousand";
        internal const string c_THOUSAND = "Thousand";
        internal const string c_HUNDRED = "Hundred";
        internal const string c_POINT = "Point";
        internal const string c_STAR = "star";
        internal const string c_POUND = "pound";
        internal const string c_HOURS = "hours";
        internal const string c_HOUR = "hour";
        internal const string c_MINUTES = "minutes";
        internal const string c_MINUTE = "minute";
        internal const string c_SECONDS = "seconds";
        internal const string c_SECOND = "second";
        internal const string c_AND = "And";

        internal const string c_FEMININE = "f";
        internal const string c_MASCULINE = "m";
        internal const string c_SINGULAR = "-singular";

        /// <summary>
        /// GenerateFilename appends this to names without an extension, and the hour prompt
        /// concatenates it directly.
        /// </summary>
        internal const string c_WAV = ".wav";

        #endregion

        /// <summary>
        /// Pad the number to make the number of characters equal to the length of the maximum number
        /// </summary>
        /// <param name="numberToConvert"></param>
        protected static void PadNumber(ref string numberToConvert, char characterToPad)
        {
            // PadLeft never truncates, so "42" becomes "000000042" but a string longer than nine
            // characters stays unchanged.
            var maxValueLength = cMaxReadbackValue.ToString().Length;
            numberToConvert = numberToConvert.PadLeft(maxValueLength, characterToPad);
        }

        /// <summary>
        /// Splits the number up into it's respective groups
        /// </summary>
        /// <param name="sNumber"></param>
        /// <param name="hunderMillions"></param>
        /// <param name="millions"></param>
        /// <param name="hundredThousands"></param>
        /// <param name="thousands"></param>
        /// <param name="hundreds"></param>
        /// <param name="tens"></param>
        protected static void SplitAndFormatNumber(string sNumber, ref string hunderMillions, ref string millions, ref string hundredThousands, ref string thousands, ref string hundreds, ref string tens)
        {
            // sNumber is a local copy, so the padding does not reach the caller. A null input
            // throws here.
            var maxValueLength = cMaxReadbackValue.ToString().Length;
            if (sNumber.Length != maxValueLength)
                PadNumber(ref sNumber, cPadCharacter);

            // The nine positions split as: hundred-millions digit, two-digit millions,
            // hundred-thousands digit, two-digit thousands, hundreds digit, two-digit tens and
            // units. For example "1234567" is padded to "001234567" and yields "0", "01", "2",
            // "34", "5", "67".
            hunderMillions = sNumber.Substring(0, 1);
            millions = sNumber.Substring(1, 2);
            hundredThousands = sNumber.Substring(3, 1);
            thousands = sNumber.Substring(4, 2);
            hundreds = sNumber.Substring(6, 1);
            tens = sNumber.Substring(7, 2);

            // After the split, the two-digit groups lose a leading zero ("01" becomes "1"), but
            // "00" is kept whole, so a fully empty group stays recognisable.
            BaseSpeechProvider.CropTens(ref millions);
            BaseSpeechProvider.CropTens(ref thousands);
            BaseSpeechProvider.CropTens(ref tens);
        }

        /// <summary>
        /// Return integer portion of a float
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        protected static int GetIntegers(double number)
        {
            int intNum = 0;
            try
            {
                double val = 0;
                // This truncates toward zero: Floor for positive values and Ceiling for zero or
                // negative ones, so 3.7 gives 3 and -3.7 gives -3. Convert.ToInt32 then receives a
                // whole number and does no rounding.
                if (number > 0)
                {
                    val = Math.Floor(number);
                }
                else
                {
                    val = Math.Ceiling(number);
                }
                intNum = Convert.ToInt32(val);
            }
            catch (OverflowException)
            {
                // Overflow only happens once the truncated value is outside the int range. Large
                // positive values (for example 5e9) are capped to 999999999. Large negatives and
                // NaN (which also throws OverflowException) give 0.
                if (number >= int.MaxValue)
                {
                    intNum = cMaxReadbackValue;
                }
                else
                {
                    intNum = 0;
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged and the method returns 0.
                LogException(ex);
            }

            return intNum;
        }

        private static void LogException(Exception ex)
        {
            Logger.Log(Level.Error, new Token(typeof(BaseSpeechProvider)), "{0}", ex);
        }

        /// <summary>
        /// Return decimal portion if any of a float
        /// </summary>
        /// <param name="number"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        internal static int GetDecimals(double number, int precision)
        {
            int intNum = 0;
            try
            {
                int intVal = GetIntegers(number);
                // The fraction keeps the sign of the number and is scaled by 10^precision.
                // Convert.ToInt32 rounds half to even, so 3.75 with precision 1 gives 7.5, which
                // becomes 8, and -3.75 gives -8. If GetIntegers capped a huge value, the scaled
                // difference overflows; that is caught below and the result is 0.
                intNum = Convert.ToInt32((number - intVal) * Math.Pow(10, precision));
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return intNum;
        }


        /// <summary>
        /// Crop tens string if tens leading digit is zero
        /// </summary>
        /// <param name="tens"></param>
        internal static void CropTens(ref string tens)
        {

            try
            {
                // "07" becomes "7" and "00" stays. A single "0" is trimmed to an empty string. An
                // empty or null string throws, which is caught and logged, and the value is left
                // unchanged.
                if (tens[0] == cPadCharacter && tens != "00")
                {
                    tens = tens.TrimStart(cPadCharacter);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        //// Append .wav incase the filename does not have an extension
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        internal static string GenerateFilename(string filename)
        {
            // FileInfo.Extension is empty when the name has no dot, so "7" becomes "7.wav" while
            // "Point.wav" is returned as is. FileInfo throws on an empty or null name, and that is
            // not caught here.
            var fileInfo = new FileInfo(filename);
            if (string.IsNullOrEmpty(fileInfo.Extension))
                filename = filename + c_WAV;
            return filename;
        }

        internal static List<IPromptMemberRecording> ConvertIndividualDigits(string number, Languages language, bool isMasked)
        {
            var prompts = new List<IPromptMemberRecording>();

            // The masked form logs "****" so a caller-supplied secret digit string never reaches
            // the log.
            Logger.Log(Level.Debug, new Token(typeof(BaseSpeechProvider)), "{0} - FormatIndividualDigits [{1}] Language [{2}]", new object[] { "pfTTSBase", isMasked ? "****" : number, language });

            // Only '.', '*', '#' and 0-9 produce prompts; every other character is skipped
            // silently. For example "12-3#" yields 1, 2, 3 and pound.
            foreach (char c in number.ToCharArray())
            {
                switch (c)
                {
                    case '.':
                        prompts.Add(PromptRecording.New(GenerateFilename(c_POINT), language, PromptTypes.System, isMasked));
                        break;
                    case '*':
                        prompts.Add(PromptRecording.New(GenerateFilename(c_STAR), language, PromptTypes.System, isMasked));
                        break;
                    case '#':
                        prompts.Add(PromptRecording.New(GenerateFilename(c_POUND), language, PromptTypes.System, isMasked));
                        break;
                    //digits (0-9) add the recording to play it out.
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        prompts.Add(PromptRecording.New(GenerateFilename(new string(c, 1)), language, PromptTypes.System, isMasked));
                        break;
                    default:
                        break;
                }
            }
            return prompts;
        }

        protected static List<IPromptMemberRecording> ConvertDecimals(double number, int precision, Languages language, bool isMasked)
        {
            var prompts = new List<IPromptMemberRecording>();
            try
            {
                var number2Digits = string.Empty;
                // Convert.ToString uses the current culture, so only a '.' separator is split on.
                // Text without a '.', or in scientific form such as "1E-05", falls back to a
                // single "0".
                var number2 = Convert.ToString(number);
                try
                {
                    if (number2.Contains(".") && !number2.Contains('E')) //Don't try and split up scientific notation 
                        number2Digits = number2.Substring((number2.LastIndexOf(".") + 1));

                    if (string.IsNullOrEmpty(number2Digits))
                        number2Digits = "0";
                }
                catch (OverflowException)
                {
                    number2Digits = "0";
                }
                // Each fractional digit becomes its own recording, so 3.25 yields "2.wav" then
                // "5.wav", and 3.0 yields "0.wav".
                foreach (char c in number2Digits.ToCharArray())
                {
                    prompts.Add(PromptRecording.New(GenerateFilename(new string(c, 1)), language, PromptTypes.System, isMasked));
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return prompts;
        }

        public static List<IPromptMemberRecording> ConvertDateTime(DateTime datetime, DateFormatType dateFormat, TimeFormatType timeFormat, Languages language, Token token, bool isMasked)
        {
            var prompts = new List<IPromptMemberRecording>();
            // DateTime.MinValue (the default) is treated as "no value": the method logs an error
            // and returns an empty list.
            if (datetime == default(DateTime))
            {
                Logger.Log(Level.Error, "BaseSpeechProvider::ConvertDateTime - Failed to Convert DateTime, Invalid date {0}", datetime);
                return prompts;
            }
            string dayOfWeek = "DayOfWeek_";
            string monthOfYear = "Month_";
            // DayOfWeek numbers Sunday as 0, so the recordings run DayOfWeek_0 to DayOfWeek_6 and
            // Month_1 to Month_12, while the day of month uses a plain number recording.
            int intValue = Convert.ToInt32(datetime.DayOfWeek);
            var promptDay = PromptRecording.New(GenerateFilename(dayOfWeek + intValue.ToString()), language, PromptTypes.System, isMasked);
            intValue = datetime.Month;
            var promptMonth = PromptRecording.New(GenerateFilename(monthOfYear + intValue.ToString()), language, PromptTypes.System, isMasked);
            intValue = datetime.Day;
            var promptDay2 = PromptRecording.New(GenerateFilename(intValue.ToString()), language, PromptTypes.System, isMasked);

            Logger.Log(Level.Info, token, string.Format("{0} - FormatDateTime [{1}] Language [{2}]", "pfTTSBase", isMasked ? "****" : datetime.ToString(), language));

            if (dateFormat != DateFormatType.None)
            {
                // When any date is spoken, the weekday always comes first. The three DD formats
                // put day before month, and every other format puts month before day.
                prompts.Add(promptDay);

                switch (dateFormat)
                {
                    case DateFormatType.DDMM:
                    case DateFormatType.DDMMNoYear:
                    case DateFormatType.DDMMYY:
                        prompts.Add(promptDay2);
                        prompts.Add(promptMonth);
                        break;
                    default:
                        prompts.Add(promptMonth);
                        prompts.Add(promptDay2);
                        break;
                }
                // The NoYear formats skip the year entirely.
                if (dateFormat != DateFormatType.DDMMNoYear && dateFormat != DateFormatType.MMDDNoYear)
                {
                    intValue = datetime.Year;
                    // This assumes a four-digit year; a year below 1000 makes Substring throw, and
                    // that is not caught. int.Parse drops a leading zero, so 2005 gives "05" and
                    // then recording "5".
                    intValue = int.Parse(intValue.ToString().Substring(2, 2));
                    var promptYear = PromptRecording.New(GenerateFilename(intValue.ToString()), language, PromptTypes.System, isMasked);

                    // Years before 2000 are read as century then last two digits. From 2000 on,
                    // the year is read as "2" "thousand" plus the last two digits, and the digits
                    // are omitted for 2000 itself.
                    if (datetime.Year < 2000)
                    {
                        intValue = datetime.Year;
                        var promptCentury = PromptRecording.New(GenerateFilename(intValue.ToString().Substring(0, 2)), language, PromptTypes.System, isMasked);
                        prompts.Add(promptCentury);
                        prompts.Add(promptYear);
                    }
                    else
                    {
                        //Use '2000'
                        prompts.Add(PromptRecording.New(GenerateFilename("2"), language, PromptTypes.System, isMasked));
                        prompts.Add(PromptRecording.New(GenerateFilename("thousand"), language, PromptTypes.System, isMasked));

                        if (datetime.Year != 2000)
                        {
                            prompts.Add(promptYear);
                        }
                    }
                }
            }

            if (dateFormat != DateFormatType.None && timeFormat != TimeFormatType.None)
            {
                // The "@" recording separates the date and time, and only when both are spoken.
                prompts.Add(PromptRecording.New(GenerateFilename("@"), language, PromptTypes.System, isMasked));
            }

            if (timeFormat != TimeFormatType.None)
            {
                List<string> timeParts = TelephonyHelper.GetTimeParts(datetime);
                int hours = 0;
                // Index 0 holds the hour; if it does not parse, hours stays 0. With three parts
                // the clock period is index 2, and with four it is index 3.
                int.TryParse(timeParts[0], out hours);
                string clockPeriod = string.Empty;
                if (timeParts.Count == 3)
                {
                    clockPeriod = timeParts[2];
                }
                else if (timeParts.Count == 4)
                {
                    clockPeriod = timeParts[3];
                }

                //Twelve-hour clock
                if (timeFormat == TimeFormatType.AMPM)
                {
                    // AMPM times are converted to a 24-hour value before speaking: 3 PM becomes 15
                    // and 12 AM becomes 0.
                    if (clockPeriod == "PM" && hours < 12)
                    {
                        hours = hours + 12;
                    }
                    else if (clockPeriod == "AM" && hours == 12)
                    {
                        hours = 0;
                    }
                }
                prompts.Add(PromptRecording.New(GenerateFilename(hours.ToString()), language, PromptTypes.System, isMasked));

                if (timeFormat == TimeFormatType.AMPM)
                {
                    if (language == Languages.English_UnitedStates || language == Languages.English_UnitedKingdom)
                    {
                        prompts.Add(PromptRecording.New(c_HOUR + c_WAV, language, PromptTypes.System, isMasked));
                    }
                }

                // With two parts, index 1 is the minutes. Zero minutes add nothing for English and
                // "Hundred" for other languages. Non-zero minutes use the raw text, so "05" plays
                // "05.wav", unlike the parsed hour.
                if (timeParts.Count == 2) //hh:oo
                {
                    if (Convert.ToInt32(timeParts[1]) == 0)
                    {
                        switch (language)
                        {
                            case Languages.English_UnitedStates:
                            case Languages.English_UnitedKingdom:
                            {
                                break;
                            }
                            default:
                            {
                                prompts.Add(PromptRecording.New(GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked));
                                break;
                            }
                        }
                    }
                    else
                    {
                        prompts.Add(PromptRecording.New(GenerateFilename(timeParts[1]), language, PromptTypes.System, isMasked));
                    }
                }
                else if (timeParts.Count == 4) //hh:oo:ss
                {
                    // Skip if minutes is zero, otherwise add the sound file
                    if (timeParts[2] != "0")
                    {
                        prompts.Add(PromptRecording.New(GenerateFilename("Oh"), language, PromptTypes.System, isMasked));
                        prompts.Add(PromptRecording.New(GenerateFilename(timeParts[2]), language, PromptTypes.System, isMasked));
                    }

                    if (timeFormat == TimeFormatType.Military)
                    {
                        prompts.Add(PromptRecording.New(GenerateFilename(timeParts[3]), language, PromptTypes.System, isMasked));
                    }
                    else if (timeFormat == TimeFormatType.AMPM)
                    {
                        // For non-English languages, a time with both index 1 and index 2 equal to
                        // "0" ends with "Hundred" "hours".
                        if (timeParts[1] == "0" && timeParts[2] == "0" && language != Languages.English_UnitedStates && language != Languages.English_UnitedKingdom)
                        {
                            prompts.Add(PromptRecording.New(GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked));
                            prompts.Add(PromptRecording.New(GenerateFilename(c_HOURS), language, PromptTypes.System, isMasked));
                        }
                    }
                }
                else //hh:oo:ss
                {
                    // This branch covers every count other than 2 and 4. A list with fewer than
                    // two parts makes timeParts[1] throw.
                    if (Convert.ToInt32(timeParts[1]) > 0)
                    {
                        prompts.Add(PromptRecording.New(GenerateFilename(timeParts[1]), language, PromptTypes.System, isMasked));
                    }

                    if (timeFormat == TimeFormatType.Military)
                    {
                        prompts.Add(PromptRecording.New(GenerateFilename(timeParts[2]), language, PromptTypes.System, isMasked));
                    }
                }
            }

            return prompts;
        }

        /// <summary>
        /// The sign is removed through the ref parameter, so -4.5 becomes 4.5 and the method
        /// returns true. Zero, positive values and NaN are left unchanged and return false.
        /// </summary>
        protected static bool IsNegative(ref double number)
        {
            var bResult = false;
            if (number < 0)
            {
                number = -(number);
                bResult = true;
            }
            return bResult;
        }
    }
}
