/*
 * Turns integers, decimals, time spans and currency amounts into ordered lists of German system
 * prompt recordings, one filename per spoken word or number chunk. The int number reader is the
 * core: the decimal, time and currency readers call it for their numeric parts and add sign,
 * point, unit or 'and' recordings around its output. Filenames come from GenerateFilename and the
 * shared constants of BaseSpeechProvider, and isMasked is passed unchanged to every recording
 * created. Every internal method checks the language, directly or through the overload it calls,
 * before building anything. The int, currency and single-unit time readers catch and log
 * exceptions and return whatever list was built so far.
 */
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// Builds German read-outs from recorded snippets, one filename per word, in spoken order.
    /// Every public entry point accepts only Languages.German_Germany and throws NotSupportedException for
    /// any other language.
    /// </summary>
    internal class GermanSpeechProvider : BaseSpeechProvider
    {
        /// <summary>
        /// Tag put in brackets at the start of the log line written when a number exceeds the
        /// read-back limit.
        /// </summary>
        private const string c_PFTTSName = "pfTTSGerman";

        /// <summary>
        /// Reads the value by splitting its zero-padded nine-digit form into three groups
        /// (millions, thousands, units). Each group is spoken as an optional digit plus hundred,
        /// then its two-digit remainder, then the group word. Values above cMaxReadbackValueOld are
        /// capped to that limit.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertNumber(int number, Languages language, bool isMasked)
        {
            if (language != Languages.German_Germany)
            {
                throw new NotSupportedException("Attempting to generate German Number with " + language.ToString());
            }

            List<IPromptMemberRecording> prompt = new List<IPromptMemberRecording>();

            try
            {

                // A negative value gets the negative recording first and is then read as its
                // magnitude.
                if (number < 0)
                {
                    prompt.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                // Zero-padding to nine digits gives fixed positions for the substrings below; for
                // example 1,234,567 becomes "001234567".
                string numberString = string.Format("{0:000000000}", number);

                // Zero is handled on its own because every group check below would skip it and
                // leave the list empty.
                if (number == 0)
                {
                    prompt.Add(PromptRecording.New(GenerateFilename("0"), language, PromptTypes.System, isMasked));
                }
                else if (number >= 1 && number <= cMaxReadbackValueOld)
                {
                    // Digit slices: position 0 is the hundred-millions digit, 1–2 the rest of the
                    // millions, 3 the hundred-thousands digit, 4–5 its pair, 6 the hundreds digit
                    // and 7–8 the last pair. For "001234567" these are 0, 01, 2, 34, 5 and 67, and
                    // millions is 1.
                    string hundreds_MillionsAsString = numberString.Substring(0, 1);
                    string tens_MillionsAsString = numberString.Substring(1, 2);
                    int millions = number / 1000000;
                    string hundreds_ThousandsAsString = numberString.Substring(3, 1);
                    string tens_ThousandsAsString = numberString.Substring(4, 2);
                    string hundredsAsString = numberString.Substring(6, 1);
                    string tensAsString = numberString.Substring(7, 2);

                    // The three pairs pass through CropTens by reference before any of them
                    // becomes a filename.
                    CropTens(ref tens_MillionsAsString);
                    CropTens(ref tens_ThousandsAsString);
                    CropTens(ref tensAsString);

                    #region Millions section

                    if (hundreds_MillionsAsString != "0")
                    {
                        prompt.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", hundreds_MillionsAsString)), language, PromptTypes.System, isMasked));
                        prompt.Add(PromptRecording.New(GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked));
                    }

                    // millions is the whole count of millions, up to 999; a count of exactly 1
                    // always speaks its pair before the million recording.
                    if (millions == 1)
                    {
                        prompt.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", tens_MillionsAsString)), language, PromptTypes.System, isMasked));
                        prompt.Add(PromptRecording.New(GenerateFilename(c_MILLION), language, PromptTypes.System, isMasked));
                    }
                    else if (millions > 1)
                    {
                        // For a round hundred of millions the pair is left out: 200,000,000 reads
                        // 2, hundred, million, while 250,000,000 reads 2, hundred, the pair 50,
                        // million.
                        if (millions % 100 != 0)
                        {
                            prompt.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", tens_MillionsAsString)), language, PromptTypes.System, isMasked));
                        }
                        prompt.Add(PromptRecording.New(GenerateFilename(c_MILLION), language, PromptTypes.System, isMasked));
                    }

                    #endregion

                    #region Thousands section

                    if (hundreds_ThousandsAsString != "0")
                    {
                        prompt.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", hundreds_ThousandsAsString)), language, PromptTypes.System, isMasked));
                        prompt.Add(PromptRecording.New(GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked));
                    }

                    if (tens_ThousandsAsString != "00")
                    {
                        prompt.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", tens_ThousandsAsString)), language, PromptTypes.System, isMasked));
                    }

                    // The thousand recording follows only if some part of the thousands group is
                    // non-zero. So 5,000,000 reads only the millions, while 1,000 reads the pair
                    // and then thousand.
                    if (hundreds_ThousandsAsString != "0" || tens_ThousandsAsString != "00")
                    {
                        prompt.Add(PromptRecording.New(GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMasked));
                    }

                    #endregion

                    #region Hundreds and tens section

                    if (hundredsAsString != "0")
                    {
                        prompt.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", hundredsAsString)), language, PromptTypes.System, isMasked));
                        prompt.Add(PromptRecording.New(GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked));
                    }

                    // For 1,234,567 this group adds 5, hundred and the pair 67 after the millions
                    // and thousands recordings.
                    if (tensAsString != "00")
                    {
                        prompt.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", tensAsString)), language, PromptTypes.System, isMasked));
                    }

                    #endregion
                }
                else
                {
                    Logger.Log(Level.INFO, string.Format("[{0}] - Cannot convert number to voice - maximum value has been reached.", c_PFTTSName));
                    // Over the limit, the whole result is replaced by the reading of
                    // cMaxReadbackValueOld itself.
                    prompt = ConvertNumber(BaseSpeechProvider.cMaxReadbackValueOld, language, isMasked);
                    return prompt;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, and the recordings added before the failure are
                // returned.
                Logger.Log(ex);
            }

            return prompt;
        }

        /// <summary>
        /// Reads the integer part through the int overload. When ConvertDecimals returns any
        /// recordings, the point recording follows, then up to two decimal places.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertNumber(double number, Languages language, bool isMasked)
        {
            if (language != Languages.German_Germany)
            {
                throw new NotSupportedException("Attempting to generate German Number with " + language.ToString());
            }

            List<IPromptMemberRecording> prompt = new List<IPromptMemberRecording>();

            bool isNegative = IsNegative(ref number);

            int integersPart = GetIntegers(number);

            List<IPromptMemberRecording> decimalPromptParts = ConvertDecimals(number, 2, language, isMasked);

            // The negative recording is added here only for a negative value whose integer part is
            // zero or that has decimal recordings. For example, a negative value with integer part
            // 0 and decimals reads the negative word, "0", point, then the decimals.
            if ((integersPart == 0 || decimalPromptParts != null && decimalPromptParts.Count > 0) && isNegative)
            {
                prompt.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
            }

            prompt.AddRange(ConvertNumber(integersPart, language, isMasked));

            // Decimals that come back null or empty leave the reading as the integer alone, with
            // no point.
            if (decimalPromptParts != null && decimalPromptParts.Count > 0)
            {
                prompt.Add(PromptRecording.New(GenerateFilename(c_POINT), language, PromptTypes.System, isMasked));

                prompt.AddRange(decimalPromptParts);
            }

            return prompt;
        }

        /// <summary>
        /// Overload that never rounds, so seconds are always considered.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool isMasked)
            => ConvertTime(timespan, language, false, isMasked);

        /// <summary>
        /// Reads hours, minutes and seconds in that order, each as a number followed by the
        /// singular unit for 1 or the plural otherwise. Only the Hours, Minutes and Seconds
        /// components are read, and TimeSpan.Hours runs from 0 to 23, so whole days add nothing.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool roundToNearestMinute, bool isMasked)
        {
            if (language != Languages.German_Germany)
            {
                throw new NotSupportedException("Attempting to generate German Number with " + language.ToString());
            }

            List<IPromptMemberRecording> prompt = new List<IPromptMemberRecording>();

            // Records whether an earlier unit has already been read; it is passed on to each later
            // unit.
            bool preceededByOtherTimeValue = false;

            if (timespan.Hours > 1)
            {
                prompt.AddRange(ConvertTime(timespan.Hours, language, c_HOURS, false, isMasked));
                preceededByOtherTimeValue = true;
            }
            else if (timespan.Hours == 1)
            {
                prompt.AddRange(ConvertTime(timespan.Hours, language, c_HOUR, false, isMasked));
                preceededByOtherTimeValue = true;
            }

            if (timespan.Minutes > 1)
            {
                prompt.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTES, preceededByOtherTimeValue, isMasked));
                preceededByOtherTimeValue = true;
            }
            else if (timespan.Minutes == 1)
            {
                prompt.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTE, preceededByOtherTimeValue, isMasked));
                preceededByOtherTimeValue = true;
            }
            else if (timespan.Minutes == 0 && timespan.Hours == 0 && roundToNearestMinute)
            {
                // With rounding on, a span with no hours or minutes still reads as one minute, so
                // a span under a minute is never silent.
                prompt.AddRange(ConvertTime(1, language, c_MINUTE, preceededByOtherTimeValue, isMasked));
            }

            // With rounding on, seconds are dropped rather than carried into the minutes, so 2
            // minutes 50 seconds reads as 2 minutes.
            if (!roundToNearestMinute)
            {
                if (timespan.Seconds > 1)
                {
                    prompt.AddRange(ConvertTime(timespan.Seconds, language, c_SECONDS, preceededByOtherTimeValue, isMasked));
                    preceededByOtherTimeValue = true;
                }
                else if (timespan.Seconds == 1)
                {
                    prompt.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, preceededByOtherTimeValue, isMasked));
                    preceededByOtherTimeValue = true;
                }
                else if (timespan.Seconds == 0 && timespan.Hours == 0 && timespan.Minutes == 0)
                {
                    // A span that is entirely zero reads as 0 followed by the singular second
                    // recording.
                    prompt.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, false, isMasked));
                    preceededByOtherTimeValue = true;
                }
            }

            return prompt;
        }

        /// <summary>
        /// Reads the whole units and the unit name. When a fractional name is given, it then reads
        /// 'and', the two-decimal fractional amount and the fractional name. Both amounts go
        /// through the int number reader.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, string currencyUnitName, string currencyFractionalName, bool isMasked)
        {
            if (language != Languages.German_Germany)
            {
                throw new NotSupportedException("Attempting to generate German Number with " + language.ToString());
            }

            List<IPromptMemberRecording> prompt = new List<IPromptMemberRecording>();

            try
            {
                // The sign is handled once here, so both amounts are converted as non-negative
                // values.
                if (number < 0)
                {
                    prompt.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                int numberUnit = GetIntegers(number);
                int numberFractional = GetDecimals(number, 2);

                List<IPromptMemberRecording> promptUnit = ConvertNumber(numberUnit, language, isMasked);
                List<IPromptMemberRecording> promptFractional = ConvertNumber(numberFractional, language, isMasked);

                PromptRecording currencyUnitPromptName;
                // Exactly one unit takes the name with c_SINGULAR appended, while 0 or 2 and more
                // take the plain name. The fractional name below follows the same rule.
                if (numberUnit == 1)
                {
                    currencyUnitPromptName = PromptRecording.New(GenerateFilename(currencyUnitName + c_SINGULAR), language, PromptTypes.System, isMasked);
                }
                else
                {
                    currencyUnitPromptName = PromptRecording.New(GenerateFilename(currencyUnitName), language, PromptTypes.System, isMasked);
                }

                PromptRecording currencyFractionalPromptName = null;
                // An empty fractional name means no fractional name recording is created and the
                // whole second half is skipped.
                if (currencyFractionalName != string.Empty)
                {
                    if (numberFractional == 1)
                    {
                        currencyFractionalPromptName = PromptRecording.New(GenerateFilename(currencyFractionalName + c_SINGULAR), language, PromptTypes.System, isMasked);
                    }
                    else
                    {
                        currencyFractionalPromptName = PromptRecording.New(GenerateFilename(currencyFractionalName), language, PromptTypes.System, isMasked);
                    }
                }

                PromptRecording and = PromptRecording.New(GenerateFilename(c_AND), language, PromptTypes.System, isMasked);

                prompt.AddRange(promptUnit.ToArray());
                prompt.Add(currencyUnitPromptName);

                // ConvertNumber reads zero as its own recording, so promptFractional is non-empty
                // even for a whole amount. In practice the fractional name decides whether the
                // 'and' part is spoken.
                if (promptFractional.Count > 0 && currencyFractionalName != string.Empty)
                {
                    prompt.Add(and);
                    prompt.AddRange(promptFractional.ToArray());

                    prompt.Add(currencyFractionalPromptName);
                }
            }
            catch (Exception ex)
            {
                // On failure the exception is logged and the caller gets the recordings added
                // before it.
                Logger.Log(ex);
            }
            return prompt;
        }

        /// <summary>
        /// Reads one time quantity as its number followed by the given unit recording. The int
        /// reader's language check runs inside this try, so a failure there is logged and an empty
        /// list is returned.
        /// </summary>
        private static List<IPromptMemberRecording> ConvertTime(int timeValue, Languages language, string timeunit, bool preceededByOtherTimeValue, bool isMasked)
        {
            List<IPromptMemberRecording> tempPrompt = new List<IPromptMemberRecording>();

            try
            {
                tempPrompt = ConvertNumber(timeValue, language, isMasked);
                tempPrompt.Add(PromptRecording.New(GenerateFilename(timeunit), language, PromptTypes.System, isMasked));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return tempPrompt;
        }
    }
}
