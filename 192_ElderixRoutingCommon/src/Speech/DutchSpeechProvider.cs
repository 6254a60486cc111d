/*
 * Builds ordered lists of prompt recordings that speak Dutch whole numbers, decimals, currency
 * amounts and time spans by chaining one system recording per word or number piece. The integer
 * ConvertNumber does the core work: it cuts the digit string at fixed positions by range into
 * leading digits, hundred or thousand words and two-digit remainders, and turns each piece into a
 * recording through GenerateFilename and PromptRecording.New. The double, currency and time
 * converters call it and add sign, point, conjunction, currency or time-unit recordings around its
 * output. Each non-private converter rejects, directly or through the overload it delegates to,
 * any language other than Dutch_TheNetherlands. The integer, currency and helper time converters
 * catch exceptions, log them and return whatever list they had built.
 */
namespace Elderix.Routing.Common.Speech
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Lookup;
    using global::Elderix.Routing.Workflow.Common.Prompt;

    /// <summary>
    /// Dutch provider built on BaseSpeechProvider; it keeps no instance state and does all its work
    /// in static methods that use the base class's constants and helpers.
    /// </summary>
    internal class DutchSpeechProvider : BaseSpeechProvider
    {
        /// <summary>
        /// Used only as a prefix on the debug message logged when a number is clamped to the
        /// readback cap.
        /// </summary>
        private const string c_PFTTSName = "pfTTSDutch";

        /// <summary>
        /// Converts the integer number to a Dutch number wave file.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="language">The language.</param>
        /// <returns></returns>
        internal static List<IPromptMemberRecording> ConvertNumber(int number, Languages language, bool isMasked)
        {
            // ensure language is dutch
            if (language != Languages.Dutch_TheNetherlands)
            {
                // The throw sits before the try block, so a wrong language reaches the caller
                // instead of being logged and swallowed.
                throw new NotSupportedException("Attempting to generate Dutch Number with " + language.ToString());
            }

            // Recordings are collected in speaking order; the caller gets this list even if a
            // later step throws, so it may be partial.
            List<IPromptMemberRecording> numberRecordings = new List<IPromptMemberRecording>();
            try
            {
                // add "negative"
                if (number < 0)
                {
                    // The sign is spoken first and the value then made positive, so every range
                    // branch below handles only non-negative numbers.
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked, Guid.Empty));
                    number = -number;
                }

                // The branches slice this decimal digit string at fixed positions, so each one
                // depends on the number having exactly the digit count its range implies.
                string numberString = number.ToString();
                // Every value up to 99 has its own recording named by the number itself; for
                // example, 42 gives a single prompt for "42".
                if (0 <= number && number <= 99)
                {
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", numberString)), language, PromptTypes.System, isMasked, Guid.Empty));
                }
                else if (number == 100)
                {
                    // add "hundred"
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked, Guid.Empty));
                }
                else if (101 <= number && number <= 999)
                {
                    // For 345 the hundreds digit is "3" and the remainder "45", giving "3",
                    // hundred, "45"; the range starts at 101 because 100 alone is spoken above as
                    // just hundred.
                    string digHunds = numberString.Substring(0, 1);
                    string digRem = numberString.Substring(1, 2);

                    // CropTens may rewrite the remainder in place before it is used as a prompt
                    // name and compared with "00" below.
                    BaseSpeechProvider.CropTens(ref digRem);

                    // << hunds digit >>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digHunds)), language, PromptTypes.System, isMasked, Guid.Empty));

                    // << hundred >>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked, Guid.Empty));

                    // A round hundred such as 300 speaks only "3" and hundred, provided the
                    // remainder still reads "00" after CropTens.
                    if (digRem != "00")
                    {
                        // << rem digit 2-3>>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digRem)), language, PromptTypes.System, isMasked, Guid.Empty));
                    }
                }
                else if (number == 1000)
                {
                    // add "thousand"
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMasked, Guid.Empty));
                }
                else if (1001 <= number && number <= 1099)
                {
                    // << x x digit 3 & 4>>
                    string digRem = numberString.Substring(2, 2);
                    // No "00" check follows here, because for 1001 to 1099 the last two digits run
                    // from 01 to 99; for example, 1005 gives thousand and then the cropped "05".
                    BaseSpeechProvider.CropTens(ref digRem);

                    // << duisend>>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMasked, Guid.Empty));

                    // << rem digit 3-4 >>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digRem)), language, PromptTypes.System, isMasked, Guid.Empty));
                }
                else if (1100 <= number && number <= 9999)
                {
                    // << dig 1 >>
                    string digthous = numberString.Substring(0, 1);
                    // For 2405 this gives thousands "2", hundreds "4" and remainder "05", spoken
                    // as "2", thousand, "4", hundred, then the cropped remainder.
                    string dighunds = numberString.Substring(1, 1);
                    string digRem = numberString.Substring(2, 2);

                    BaseSpeechProvider.CropTens(ref digRem);

                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digthous)), language, PromptTypes.System, isMasked, Guid.Empty));
                    // << duisend >>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMasked, Guid.Empty));
                    // A zero hundreds digit, as in 3050, drops both the digit and hundred, so the
                    // remainder follows thousand directly.
                    if (dighunds != "0")
                    {
                        // << dig 2>>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", dighunds)), language, PromptTypes.System, isMasked, Guid.Empty));
                        // << hundred >>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked, Guid.Empty));
                    }

                    // With a remainder of "00", as in 1100, the readout ends at "1", thousand,
                    // "1", hundred.
                    if (digRem != "00")
                    {
                        // << rem digit  >>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digRem)), language, PromptTypes.System, isMasked, Guid.Empty));
                    }
                }
                else if (10000 <= number && number <= 99999)
                {
                    // << dig 1 - 2 >>
                    string digthousssss = numberString.Substring(0, 2);
                    // For 45678 the leading pair "45" is one prompt, followed by thousand, "6",
                    // hundred and "78"; this relies on every value up to 99 having its own
                    // recording.
                    string dighunds = numberString.Substring(2, 1);
                    string digRem = numberString.Substring(3, 2);

                    BaseSpeechProvider.CropTens(ref digRem);

                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digthousssss)), language, PromptTypes.System, isMasked, Guid.Empty));
                    // << thousand >>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMasked, Guid.Empty));

                    if (dighunds != "0")
                    {
                        // << hunds dig 3 >>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", dighunds)), language, PromptTypes.System, isMasked, Guid.Empty));
                        // << hundred >>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked, Guid.Empty));
                    }

                    // The zero rules match the four-digit range, so 45000 speaks only "45" and
                    // thousand if the remainder still reads "00".
                    if (digRem != "00")
                    {
                        // << rem dig >>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digRem)), language, PromptTypes.System, isMasked, Guid.Empty));
                    }
                }
                else if (number == 100000)
                {
                    // << hunderd >>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked, Guid.Empty));
                    // << tousand >>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMasked, Guid.Empty));
                }
                else if (100001 <= number && number <= cMaxReadbackValueOld)
                {

                    // << dig 1  >>
                    string digThousands = numberString.Substring(0, 1);
                    // Six digits split as digit 1, digits 2-3, digit 4 and digits 5-6, so 234567
                    // gives "2", hundred, "34", thousand, "5", hundred, "67": the thousands group
                    // is itself read as a hundreds phrase.
                    string digHundrd = numberString.Substring(1, 2);
                    string digThsdsThss = numberString.Substring(3, 1);
                    string digRemThss = numberString.Substring(4, 2);

                    // Both two-digit pieces pass through CropTens before they are used as names or
                    // compared with "00".
                    BaseSpeechProvider.CropTens(ref digHundrd);
                    BaseSpeechProvider.CropTens(ref digRemThss);

                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digThousands)), language, PromptTypes.System, isMasked, Guid.Empty));
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked, Guid.Empty));
                    // For 200345 the "00" pair is skipped, and the readout is "2", hundred,
                    // thousand, "3", hundred, "45".
                    if (digHundrd != "00")
                    {
                        // << rem digit  >>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digHundrd)), language, PromptTypes.System, isMasked, Guid.Empty));
                    }
                    // << thousand >>
                    numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMasked, Guid.Empty));
                    // A zero fourth digit, as in 234067, drops the inner digit and its hundred.
                    if (digThsdsThss != "0")
                    {
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digThsdsThss)), language, PromptTypes.System, isMasked, Guid.Empty));
                        // << hundred >>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked, Guid.Empty));
                    }
                    if (digRemThss != "00")
                    {
                        // << rem dig >>
                        numberRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", digRemThss)), language, PromptTypes.System, isMasked, Guid.Empty));
                    }
                }
                else
                {
                    // number too big

                    numberRecordings = ConvertNumber(cMaxReadbackValueOld, language, isMasked);
                    // Values above cMaxReadbackValueOld are clamped: the list built so far is
                    // replaced by the readback of the cap itself, and only a debug message records
                    // the clamping.
                    Logger.Log(Level.Debug, string.Format("{0} - Cannot convert number to voice - maximum value has been reached.", c_PFTTSName));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, and the recordings collected up to the failure
                // are returned.
                Logger.Log(ex);
            }

            return numberRecordings;
        }

        /// <summary>
        /// Converts the double number to a Dutch number wave file.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="language">The language.</param>
        /// <returns></returns>
        internal static List<IPromptMemberRecording> ConvertNumber(double number, Languages language, bool isMasked)
        {
            // This overload has no try block, so failures in the helpers below reach the caller as
            // well as a wrong language.
            if (language != Languages.Dutch_TheNetherlands)
            {
                throw new NotSupportedException("Attempting to generate Dutch Number with " + language.ToString());
            }

            List<IPromptMemberRecording> recording = new List<IPromptMemberRecording>();

            // IsNegative takes the number by reference, so it may change the value the integer and
            // decimal helpers receive; its result only decides whether a negative prompt is spoken
            // here.
            bool isNegative = IsNegative(ref number);

            // This is the integer part, which the integer ConvertNumber below reads aloud.
            int hundreds = GetIntegers(number);

            // Up to two decimal places are turned into recordings; a null or empty list is treated
            // as no fraction.
            List<IPromptMemberRecording> fractions = BaseSpeechProvider.ConvertDecimals(number, 2, language, isMasked);
            // The negative prompt is added here only when the integer part is zero or a fraction
            // follows; otherwise any sign has to come from the integer ConvertNumber, which speaks
            // negative only for a negative argument.
            if ((hundreds == 0 || (fractions != null && fractions.Count > 0)) && isNegative) { recording.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked, Guid.Empty)); }
            recording.AddRange(ConvertNumber(hundreds, language, isMasked));
            // With a fraction the order is integer prompts, point, then fraction prompts; without
            // one the result is just the integer readout.
            if (fractions != null && fractions.Count > 0) { recording.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_POINT), language, PromptTypes.System, isMasked, Guid.Empty)); recording.AddRange(fractions); }
            return recording;
        }

        /// <summary>
        /// Converts the timespan to a Dutch time wave file.
        /// </summary>
        /// <param name="timespan">The time.</param>
        /// <param name="language">The language.</param>
        /// <returns></returns>
        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool isMasked)
        {
            // Delegates with rounding off, so seconds are spoken.
            return ConvertTime(timespan, language, false, isMasked);
        }

        /// <summary>
        /// Converts the timespan to a Dutch time wave file.
        /// </summary>
        /// <param name="timespan">The timespan.</param>
        /// <param name="language">The language.</param>
        /// <param name="roundToNearestMinute">Rounds output to nearest minute</param>
        /// <returns>
        /// The list of recordings in the required language.
        /// </returns>
        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool roundToNearestMinute, bool isMasked)
        {
            if (language != Languages.Dutch_TheNetherlands)
            {
                throw new NotSupportedException("Attempting to generate Dutch Number with " + language.ToString());
            }

            List<IPromptMemberRecording> timeRecordings = new List<IPromptMemberRecording>();

            // Rounding adds a minute at 30 seconds or more, so 1:59:45 becomes 2:00:45 and is
            // spoken as "2" with the hours unit; the leftover seconds stay silent because the
            // seconds block below runs only without rounding.
            if (roundToNearestMinute && timespan.Seconds >= 30)
            {
                timespan = timespan.Add(TimeSpan.FromMinutes(1));
            }

            // hours
            if (timespan.Hours > 1)
            {
                // Hours, Minutes and Seconds are TimeSpan components, so whole days are not
                // spoken; each nonzero part takes the plural unit above one and the singular unit
                // at exactly one.
                timeRecordings.AddRange(ConvertTime(timespan.Hours, language, c_HOURS, isMasked));
            }
            else if (timespan.Hours == 1)
            {
                timeRecordings.AddRange(ConvertTime(timespan.Hours, language, c_HOUR, isMasked));
            }

            // minutes
            if (timespan.Minutes > 1)
            {
                timeRecordings.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTES, isMasked));
            }
            else if (timespan.Minutes == 1)
            {
                timeRecordings.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTE, isMasked));
            }
            else if (timespan.Minutes == 0 && timespan.Hours == 0 && roundToNearestMinute)
            {
                // With rounding, a span under 30 seconds, such as 0:00:20, still says one minute
                // instead of nothing.
                timeRecordings.AddRange(ConvertTime(1, language, c_MINUTE, isMasked));
            }

            if (roundToNearestMinute == false)
            {
                // seconds
                if (timespan.Seconds > 1)
                {
                    timeRecordings.AddRange(ConvertTime(timespan.Seconds, language, c_SECONDS, isMasked));
                }
                else if (timespan.Seconds == 1)
                {
                    timeRecordings.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, isMasked));
                }
                else if ((timespan.Seconds == 0 && timespan.Hours == 0) && timespan.Minutes == 0)
                {
                    // Without rounding, an all-zero span is read as "0" with the singular second
                    // unit, so a zero span is not silent.
                    timeRecordings.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, isMasked));
                }
            }

            return timeRecordings;
        }

        /// <summary>
        /// Converts the currency (dollars/cents) to a Dutch currency wave file.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="language">The language.</param>
        /// <param name="currencyUnitName">Name of the currency unit.</param>
        /// <param name="currencyFractionalName">Name of the currency fractional.</param>
        /// <returns>The list of recordings in the requested language...</returns>
        internal static List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, string currencyUnitName, string currencyFractionalName, bool isMasked)
        {
            if (language != Languages.Dutch_TheNetherlands)
            {
                // The language check sits before the try block, so this exception is not swallowed
                // by the catch below.
                throw new NotSupportedException("Attempting to generate Dutch Number with " + language.ToString());
            }

            List<IPromptMemberRecording> currencyRecordings = new List<IPromptMemberRecording>();

            try
            {
                // The sign is spoken once up front and the value made positive, so the integer and
                // decimal helpers see a non-negative amount.
                if (number < 0)
                {
                    currencyRecordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked, Guid.Empty));
                    number = -number;
                }

                int hundreds = GetIntegers(number);
                // The fractional part comes back as an int and is spoken like any other integer;
                // if it gives 25 for 1.25, the fraction reads "25".
                int fractions = GetDecimals(number, 2);

                List<IPromptMemberRecording> hundredsRecording = ConvertNumber(hundreds, language, isMasked);
                List<IPromptMemberRecording> fractionsRecording = ConvertNumber(fractions, language, isMasked);

                PromptRecording unitName;
                // Exactly one unit takes the name with c_SINGULAR appended; zero and every other
                // count use the plain name.
                if (hundreds == 1)
                {
                    unitName = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyUnitName + BaseSpeechProvider.c_SINGULAR), language, PromptTypes.System, isMasked, Guid.Empty);
                }
                else
                {
                    unitName = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyUnitName), language, PromptTypes.System, isMasked, Guid.Empty);
                }

                PromptRecording fractionalName = null;
                // An empty fractional name leaves fractionalName null and also suppresses the
                // whole fractional phrase below.
                if (currencyFractionalName != string.Empty)
                {
                    if (fractions == 1)
                    {
                        fractionalName = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyFractionalName + BaseSpeechProvider.c_SINGULAR), language, PromptTypes.System, isMasked, Guid.Empty);
                    }
                    else
                    {
                        fractionalName = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyFractionalName), language, PromptTypes.System, isMasked, Guid.Empty);
                    }
                }

                // Order is integer prompts and unit name, then optionally and, fraction prompts
                // and fractional name; with parts 1 and 25 that is "1", singular unit, and, "25",
                // plain fractional name.
                currencyRecordings.AddRange(hundredsRecording.ToArray());
                currencyRecordings.Add(unitName);

                // fractionsRecording holds a prompt for any successful conversion, including "0"
                // for a zero fraction, so the fractional name is what mainly decides whether this
                // phrase is spoken.
                if (fractionsRecording.Count > 0 && currencyFractionalName != string.Empty)
                {
                    PromptRecording and = PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_AND), language, PromptTypes.System, isMasked, Guid.Empty);
                    currencyRecordings.Add(and);

                    currencyRecordings.AddRange(fractionsRecording.ToArray());
                    currencyRecordings.Add(fractionalName);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the partly built list is returned, which may already hold
                // the negative or integer prompts.
                Logger.Log(ex);
            }

            return currencyRecordings;
        }

        /// <summary>
        /// Reads a count with the integer ConvertNumber and appends the given unit prompt; for
        /// example, 5 with c_MINUTES gives "5" followed by the minutes prompt.
        /// </summary>
        private static List<IPromptMemberRecording> ConvertTime(int timeValue, Languages language, string timeunit, bool isMasked)
        {
            List<IPromptMemberRecording> recordings = new List<IPromptMemberRecording>();
            try
            {
                // The list returned by ConvertNumber is extended directly; if anything throws, the
                // empty or partial list is returned after logging.
                recordings = ConvertNumber(timeValue, language, isMasked);
                recordings.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(timeunit), language, PromptTypes.System, isMasked, Guid.Empty));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return recordings;
        }
    }
}
