/*
 * Turns whole numbers, doubles, currency amounts and time spans into ordered lists of prompt
 * recordings for Russian speech, and throws NotSupportedException for any other language. Each
 * entry point reduces its input to whole numbers that go through the integer ConvertNumber, which
 * splits the value into million, thousand and hundred groups and reads each group through
 * FormatNumber followed by a group noun. Russian noun agreement is handled by choosing among
 * recording names: a singular tag, a "_1" form for counts ending in 2 to 4, and a "_2" form for
 * the rest, with teen tails sent to "_2". The methods share no mutable state, and each builds and
 * returns a new list. Several of them catch exceptions, log them and return whatever was built so
 * far.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Prompt;

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// Every method declared here is static, so the class keeps no per-instance state between
    /// calls.
    /// </summary>
    class RussianSpeechProvider : BaseSpeechProvider
    {
        #region Constants

        /// <summary>
        /// Appears only in the warning logged when a number is above cMaxReadbackValue.
        /// </summary>
        private const string c_PFTTSName = "pfTTSRussian";
        /// <summary>
        /// Plural noun tags: the "_1" names are chosen for counts ending in 2 to 4, and the "_2"
        /// names for other counts and teens. The singular forms use c_THOUSAND, c_MILLION,
        /// c_HUNDRED, c_HOUR, c_MINUTE and c_SECOND instead.
        /// </summary>
        private const string c_THOUSANDS_1 = "thousands_1";
        private const string c_THOUSANDS_2 = "thousands_2";
        private const string c_HUNDREDS_1 = "hundreds_1";
        private const string c_HUNDREDS_2 = "hundreds_2";
        private const string c_MILLIONS_1 = "millions_1";
        private const string c_MILLIONS_2 = "millions_2";
        private const string c_SECONDS_1 = "seconds_1";
        private const string c_SECONDS_2 = "seconds_2";
        private const string c_MINUTES_1 = "minutes_1";
        private const string c_MINUTES_2 = "minutes_2";
        private const string c_HOURS_1 = "hours_1";
        private const string c_HOURS_2 = "hours_2";

        #endregion

        #region NUMBERS

        /// <summary>
        /// Builds the recordings for a whole number: an optional negative prompt, then the millions
        /// group with its noun, the thousands group with its noun, and the hundreds group with no
        /// noun. Zero reads as a single "0" recording. A value above cMaxReadbackValue is logged
        /// and read as cMaxReadbackValue instead. Any exception is logged and the recordings built
        /// so far are returned, so callers may get a partial list, but never null.
        /// </summary>
        internal static System.Collections.Generic.List<IPromptMemberRecording> ConvertNumber(int number, Languages language, bool isMasked)
        {
            if (language != jaltaRen.Lookup.Languages.Russian_Russia)
            {
                throw new NotSupportedException("Attempting to generate Russian Number with " + language.ToString());
            }

            var output = new System.Collections.Generic.List<IPromptMemberRecording>();
            var input = string.Empty;

            try
            {
                // The sign is read first and the value made positive, so the digit string built
                // below holds no minus sign.
                if (number < 0)
                {
                    output.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                input = number.ToString();

                if (number == 0)
                {
                    output.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", input)), language, PromptTypes.System, isMasked));
                }
                else if (number > 0 && number <= cMaxReadbackValue)
                {
                    string millions = string.Empty;
                    string millionsTenth = string.Empty;
                    string thousands = string.Empty;
                    string thousandsTenth = string.Empty;
                    string hundreds = string.Empty;
                    string hundredsTenth = string.Empty;

                    // SplitAndFormatNumber fills the six group strings from the decimal text. The
                    // checks below compare each hundreds part with "0" and each two-digit part
                    // with "00", so those values are how an empty group is recognised.
                    SplitAndFormatNumber(input, ref millions, ref millionsTenth, ref thousands, ref thousandsTenth, ref hundreds, ref hundredsTenth);

                    // The noun form follows the last digit of the group. A tail ending in 1 takes
                    // the singular, 2 to 4 take the "_1" form, and anything else takes the "_2"
                    // form, except that tails 11 to 14 take the "_2" form. For example,
                    // 3 000 000 reads with millions_1, and 5 000 000 and 12 000 000 with millions_2.
                    if (millionsTenth.Length == 2 && millionsTenth[0] == '1')
                    {
                        // Any two-digit tail starting with 1 lands here, which covers 10 to 19. So
                        // 15 000 000 reads with millions_2 even though it ends in 5.
                        output.AddRange(FormatNumber(language, millions, millionsTenth, c_MILLIONS_2, isMasked));
                    }
                    else if (millionsTenth.EndsWith("1"))
                    {
                        output.AddRange(FormatNumber(language, millions, millionsTenth, c_MILLION, isMasked));
                    }
                    else if (millionsTenth.EndsWith("2") || millionsTenth.EndsWith("3") || millionsTenth.EndsWith("4"))
                    {
                        output.AddRange(FormatNumber(language, millions, millionsTenth, c_MILLIONS_1, isMasked));
                    }
                    else if (millionsTenth != "00" || millions != "0")
                    {
                        // Reached for tails ending in 0 or in 5 to 9. The test skips a group that
                        // is entirely zero, so 7 000 reads no millions noun at all, while 200 000
                        // 000 still reads millions_2.
                        output.AddRange(FormatNumber(language, millions, millionsTenth, c_MILLIONS_2, isMasked));
                    }

                    // Uses the same agreement rule as the millions group. For example, 23 000 has
                    // a thousands tail ending in 3, so it reads with thousands_1.
                    if (thousandsTenth.Length == 2 && thousandsTenth[0] == '1')
                    {
                        output.AddRange(FormatNumber(language, thousands, thousandsTenth, c_THOUSANDS_2, isMasked));
                    }
                    else if (thousandsTenth.EndsWith("1"))
                    {
                        output.AddRange(FormatNumber(language, thousands, thousandsTenth, c_THOUSAND, isMasked));
                    }
                    else if (thousandsTenth.EndsWith("2") || thousandsTenth.EndsWith("3") || thousandsTenth.EndsWith("4"))
                    {
                        output.AddRange(FormatNumber(language, thousands, thousandsTenth, c_THOUSANDS_1, isMasked));
                    }
                    else if (thousandsTenth != "00" || thousands != "0")
                    {
                        output.AddRange(FormatNumber(language, thousands, thousandsTenth, c_THOUSANDS_2, isMasked));
                    }

                    // The final group carries no noun, so the overload without a unit tag is used.
                    output.AddRange(FormatNumber(language, hundreds, hundredsTenth, isMasked));
                }
                else
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, string.Format("[{0}] - Cannot convert number to voice - maximum value has been reached.", c_PFTTSName));
                    // Reads the cap value in place of the requested one, so callers still get a
                    // spoken number.
                    output = ConvertNumber(cMaxReadbackValue, language, isMasked);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return output;
        }

        /// <summary>
        /// Overload for a group that is read with no noun after it.
        /// </summary>
        private static System.Collections.Generic.List<IPromptMemberRecording> FormatNumber(Languages language, string hundreds, string tens, bool isMasked)
        {
            return FormatNumber(language, hundreds, tens, string.Empty, isMasked);
        }

        /// <summary>
        /// Reads one three-digit group: the hundreds digit with its hundred noun, then the
        /// two-digit remainder as one recording, then the unit tag. For a hundreds digit of "3" the
        /// hundreds_1 form follows, for "7" hundreds_2, and for "1" the singular c_HUNDRED.
        /// </summary>
        private static System.Collections.Generic.List<IPromptMemberRecording> FormatNumber(Languages language, string hundreds, string tens, string unitTag, bool isMasked)
        {
            System.Collections.Generic.List<IPromptMemberRecording> output = new System.Collections.Generic.List<IPromptMemberRecording>();

            if (hundreds != "0")
            {
                output.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", hundreds)), language, PromptTypes.System, isMasked));
                if (hundreds.EndsWith("1"))
                {
                    output.Add(PromptRecording.New(GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked));
                }
                else if (hundreds.EndsWith("2") || hundreds.EndsWith("3") || hundreds.EndsWith("4"))
                {
                    output.Add(PromptRecording.New(GenerateFilename(c_HUNDREDS_1), language, PromptTypes.System, isMasked));
                }
                else
                {
                    output.Add(PromptRecording.New(GenerateFilename(c_HUNDREDS_2), language, PromptTypes.System, isMasked));
                }
            }

            if (tens != "00")
            {
                // The two-digit remainder is played as one recording whose name is built from the
                // string as given.
                output.Add(PromptRecording.New(GenerateFilename(string.Format("{0}", tens)), language, PromptTypes.System, isMasked));
            }

            if (!string.IsNullOrEmpty(unitTag))
            {
                // The unit is read only when the group has digits to read, so an all-zero group
                // gives an empty list even when a tag is passed.
                if (hundreds != "0" || tens != "00")
                {
                    output.Add(PromptRecording.New(GenerateFilename(unitTag), language, PromptTypes.System, isMasked));
                }
            }

            return output;
        }

        #endregion


        #region DOUBLE

        /// <summary>
        /// Reads a double as its integer part and then, if ConvertDecimals returns recordings, the
        /// point prompt followed by the decimals to two places. Unlike the integer overload, this
        /// method has no try/catch, so exceptions from the helpers reach the caller.
        /// </summary>
        internal static System.Collections.Generic.List<IPromptMemberRecording> ConvertNumber(double number, Languages language, bool isMasked)
        {
            if (language != jaltaRen.Lookup.Languages.Russian_Russia)
            {
                throw new NotSupportedException("Attempting to generate Russian Number with " + language.ToString());
            }

            var output = new System.Collections.Generic.List<IPromptMemberRecording>();

            // IsNegative takes number by ref, and the code after it treats the value as unsigned.
            // The returned flag alone decides whether the negative prompt is read.
            var negative = IsNegative(ref number);

            var input_integers = GetIntegers(number);
            var input_decimals = ConvertDecimals(number, 2, language, isMasked);

            // Adds the negative prompt here for every negative value, since the integer part has
            // lost its sign. This covers values like -0.5, whose integer part of 0
            // carries no sign of its own.
            if (negative)
            {
                output.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
            }

            output.AddRange(ConvertNumber(input_integers, language, isMasked));

            // A null or empty decimal list means nothing is read after the integer part, not even
            // the point.
            if (input_decimals != null && input_decimals.Count > 0)
            {
                output.Add(PromptRecording.New(GenerateFilename(c_POINT), language, PromptTypes.System, isMasked));
                output.AddRange(input_decimals);
            }

            return output;
        }

        #endregion

        #region CURRENCY

        /// <summary>
        /// Reads an amount of money as the sign, the integer amount and its unit noun. When a
        /// fractional name is given, it then adds c_AND, the two-place fractional amount and its
        /// noun. A null currencyUnitName makes ToLower throw; the exception is caught and logged,
        /// and the list holds only what was added before it, such as the negative prompt.
        /// </summary>
        internal static System.Collections.Generic.List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, string currencyUnitName, string currencyFractionalName, bool isMasked)
        {
            if (language != jaltaRen.Lookup.Languages.Russian_Russia)
            {
                throw new NotSupportedException("Attempting to generate Russian Number with " + language.ToString());
            }

            var output = new System.Collections.Generic.List<IPromptMemberRecording>();

            try
            {
                if (number < 0)
                {
                    output.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                var input_integers = GetIntegers(number);
                var input_decimals = GetDecimals(number, 2);

                System.Collections.Generic.List<IPromptMemberRecording> input_integers_rec = ConvertNumber(input_integers, language, isMasked);
                System.Collections.Generic.List<IPromptMemberRecording> input_decimals_rec = ConvertNumber(input_decimals, language, isMasked);

                PromptRecording currencyUnitsVoiceRecording;

                // Euros are matched case-insensitively and use only two forms: the singular tag
                // for exactly 1 and the bare name otherwise. So 21 euros reads the bare name,
                // unlike other currencies.
                if (currencyUnitName.ToLower() == "euros")
                {
                    if (input_integers == 1)
                    {
                        currencyUnitsVoiceRecording = PromptRecording.New(GenerateFilename(currencyUnitName + c_SINGULAR), language, PromptTypes.System, isMasked);
                    }
                    else
                    {
                        currencyUnitsVoiceRecording = PromptRecording.New(GenerateFilename(currencyUnitName), language, PromptTypes.System, isMasked);
                    }
                }
                else
                {
                    // Other currencies follow the last-digit rule. Apart from 11 to 14, which take
                    // "_2", an amount ending in 1 takes the singular, 2 to 4 take "_1", and
                    // anything else takes "_2". For example, 21
                    // takes the singular, 23 takes "_1" and 25 takes "_2".
                    if (input_integers % 100 >= 11 && input_integers % 100 <= 14)
                    {
                        // Checking % 100 first keeps 111 and 212 on "_2", even though their last
                        // digits would otherwise pick the singular or "_1".
                        currencyUnitsVoiceRecording = PromptRecording.New(GenerateFilename(currencyUnitName + "_2"), language, PromptTypes.System, isMasked);
                    }
                    else if (input_integers.ToString().EndsWith("1"))
                    {
                        currencyUnitsVoiceRecording = PromptRecording.New(GenerateFilename(currencyUnitName + c_SINGULAR), language, PromptTypes.System, isMasked);
                    }
                    else if (input_integers.ToString().EndsWith("2") || input_integers.ToString().EndsWith("3") || input_integers.ToString().EndsWith("4"))
                    {
                        currencyUnitsVoiceRecording = PromptRecording.New(GenerateFilename(currencyUnitName + "_1"), language, PromptTypes.System, isMasked);
                    }
                    else
                    {
                        currencyUnitsVoiceRecording = PromptRecording.New(GenerateFilename(currencyUnitName + "_2"), language, PromptTypes.System, isMasked);
                    }
                }

                // Stays null when no fractional name is given. It is appended only under that same
                // condition below.
                PromptRecording currencyCentsVoiceRecording = null;

                if (currencyFractionalName != string.Empty)
                {
                    // Applies the same rule as the unit to the fractional amount, so 12 reads "_2"
                    // and 22 reads "_1".
                    if (input_decimals % 100 >= 11 && input_decimals % 100 <= 14)
                    {
                        currencyCentsVoiceRecording = PromptRecording.New(GenerateFilename(currencyFractionalName + "_2"), language, PromptTypes.System, isMasked);
                    }
                    else if (input_decimals.ToString().EndsWith("1"))
                    {
                        currencyCentsVoiceRecording = PromptRecording.New(GenerateFilename(currencyFractionalName + c_SINGULAR), language, PromptTypes.System, isMasked);
                    }
                    else if (input_decimals.ToString().EndsWith("2") || input_decimals.ToString().EndsWith("3") || input_decimals.ToString().EndsWith("4"))
                    {
                        currencyCentsVoiceRecording = PromptRecording.New(GenerateFilename(currencyFractionalName + "_1"), language, PromptTypes.System, isMasked);
                    }
                    else
                    {
                        currencyCentsVoiceRecording = PromptRecording.New(GenerateFilename(currencyFractionalName + "_2"), language, PromptTypes.System, isMasked);
                    }
                }

                output.AddRange(input_integers_rec.ToArray());
                output.Add(currencyUnitsVoiceRecording);

                // The integer amount and unit are read first. The fractional part follows only
                // when its recordings are non-empty and a fractional name was given.
                if (input_decimals_rec.Count > 0 && currencyFractionalName != string.Empty)
                {
                    output.Add(PromptRecording.New(GenerateFilename(c_AND), language, PromptTypes.System, isMasked));
                    output.AddRange(input_decimals_rec.ToArray());
                    output.Add(currencyCentsVoiceRecording);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return output;
        }

        #endregion

        #region TIME
        /// <summary>
        /// Reads a time span with its seconds included.
        /// </summary>
        internal static System.Collections.Generic.List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool isMasked)
        {
            return ConvertTime(timespan, language, false, isMasked);
        }

        /// <summary>
        /// Reads the Hours, Minutes and Seconds components in that order, each with its noun, and
        /// skips components that are zero. TimeSpan.Hours is only the hour component, so whole days
        /// are not read: a span of 1 day 3 hours reads as 3 hours. With roundToNearestMinute the
        /// seconds are left out rather than added to the minutes.
        /// </summary>
        internal static System.Collections.Generic.List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool roundToNearestMinute, bool isMasked)
        {
            if (language != jaltaRen.Lookup.Languages.Russian_Russia)
            {
                throw new NotSupportedException("Attempting to generate Russian Number with " + language.ToString());
            }

            var output = new System.Collections.Generic.List<IPromptMemberRecording>();

            // Hours above 1 pick their form by last digit, 12 to 14 taking the "_2" form.
            // Exactly 1 uses the singular hour prompt, and 0 hours are not read.
            if (timespan.Hours > 1)
            {
                // The 12 to 14 exclusion sends 12, 13 and 14 to hours_2, while 2 to 4, 22 and 23
                // take hours_1. Every other hour above 1 also takes hours_2.
                if ((timespan.Hours < 12 || timespan.Hours > 14) && (timespan.Hours.ToString().EndsWith("2") || timespan.Hours.ToString().EndsWith("3") || timespan.Hours.ToString().EndsWith("4")))
                {
                    output.AddRange(ConvertTime(timespan.Hours, language, c_HOURS_1, isMasked));
                }
                else
                {
                    output.AddRange(ConvertTime(timespan.Hours, language, c_HOURS_2, isMasked));
                }
            }
            else if (timespan.Hours == 1)
            {
                output.AddRange(ConvertTime(timespan.Hours, language, c_HOUR, isMasked));
            }

            if (timespan.Minutes > 1)
            {
                // Minutes run from 0 to 59, so 32 takes minutes_1, while 13 and 45 take minutes_2.
                if ((timespan.Minutes < 12 || timespan.Minutes > 14) && (timespan.Minutes.ToString().EndsWith("2") || timespan.Minutes.ToString().EndsWith("3") || timespan.Minutes.ToString().EndsWith("4")))
                {
                    output.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTES_1, isMasked));
                }
                else
                {
                    output.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTES_2, isMasked));
                }
            }
            else if (timespan.Minutes == 1)
            {
                output.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTE, isMasked));
            }
            else if (timespan.Minutes == 0 & roundToNearestMinute && timespan.Hours == 0)
            {
                // When rounding, a span with no hours and no minutes still reads as 1 minute, so
                // the rounded output is never empty.
                output.AddRange(ConvertTime(1, language, c_MINUTE, isMasked));
            }


            // Seconds are skipped entirely when rounding.
            if (!roundToNearestMinute)
            {
                if (timespan.Seconds > 1)
                {
                    if ((timespan.Seconds < 12 || timespan.Seconds > 14) && (timespan.Seconds.ToString().EndsWith("2") || timespan.Seconds.ToString().EndsWith("3") || timespan.Seconds.ToString().EndsWith("4")))
                    {
                        output.AddRange(ConvertTime(timespan.Seconds, language, c_SECONDS_1, isMasked));
                    }
                    else
                    {
                        output.AddRange(ConvertTime(timespan.Seconds, language, c_SECONDS_2, isMasked));
                    }
                }
                else if (timespan.Seconds == 1 || (timespan.Seconds == 0 && timespan.Hours == 0 && timespan.Minutes == 0))
                {
                    // Besides exactly one second, this branch also reads a span whose hours,
                    // minutes and seconds are all zero. It reads as "0" with c_SECOND, so the list
                    // is not empty.
                    output.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, isMasked));
                }
            }

            return output;
        }

        /// <summary>
        /// Reads one time component as a number followed by its unit recording. Exceptions are
        /// logged; if adding the unit fails, the number recordings already assigned are still
        /// returned.
        /// </summary>
        private static System.Collections.Generic.List<IPromptMemberRecording> ConvertTime(int timeValue, Languages language, string timeunit, bool isMasked)
        {
            System.Collections.Generic.List<IPromptMemberRecording> output = new System.Collections.Generic.List<IPromptMemberRecording>();

            try
            {
                output = ConvertNumber(timeValue, language, isMasked);
                output.Add(PromptRecording.New(GenerateFilename(timeunit), language, PromptTypes.System, isMasked));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return output;
        }

        #endregion
    }
}
