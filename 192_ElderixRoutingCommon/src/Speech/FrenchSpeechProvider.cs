/*
 * Turns integers, decimals, time spans and currency amounts into ordered lists of speech prompt
 * recordings for French (France and Canada), each prompt naming a recording file built by
 * GenerateFilename. Integer conversion is the core. The ref overload splits the value into
 * millions, thousands and remainder groups and speaks each group through FormatNumber. It also
 * reports the last spoken number string, which the gender and time paths use to swap the final
 * prompt for a feminine or combined recording. Each public conversion throws NotSupportedException
 * for any other language, and several of them catch and log other exceptions and return whatever
 * list they hold at that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// Members are declared new static, so they hide rather than override the base versions; which
    /// version runs depends on whether a call is written against FrenchSpeechProvider or
    /// BaseSpeechProvider.
    /// </summary>
    internal class FrenchSpeechProvider : BaseSpeechProvider
    {
        /// <summary>
        /// Prefix used only in the warning logged when a number exceeds the readback maximum.
        /// </summary>
        private const string c_PFTTSName = "pfTTSFrench";
        #region Public Methods
        /// <summary>
        /// Convenience overload that discards the last spoken number. If the inner call throws, the
        /// empty list is returned, because the result is only assigned once the call completes.
        /// </summary>
        internal new static List<Workflow.Common.Prompt.IPromptMemberRecording> ConvertNumber(int number, jaltaRen.Lookup.Languages language)
        {
            switch (language)
            {
                case Languages.French_France:
                case Languages.French_Canada:
                    {
                        var returnValue = new List<Workflow.Common.Prompt.IPromptMemberRecording>();
                        try
                        {
                            string lastnumber = string.Empty;
                            returnValue = FrenchSpeechProvider.ConvertNumber(number, language, ref lastnumber);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                        }
                        return returnValue;
                    }
                default:
                    throw new NotSupportedException("Attempting to generate French Number with " + language.ToString());
            }
        }

        /// <summary>
        /// Core integer conversion. lastNumber receives the string of the last number prompt
        /// written: it is set directly for zero and by FormatNumber otherwise. Callers use it to
        /// decide whether the final prompt can be replaced by a feminine or combined recording. On
        /// a caught exception, the prompts gathered so far are returned.
        /// </summary>
        internal static List<Workflow.Common.Prompt.IPromptMemberRecording> ConvertNumber(int number, jaltaRen.Lookup.Languages language, ref string lastNumber)
        {
            switch (language)
            {
                case Languages.French_France:
                case Languages.French_Canada:
                    {
                        var returnValue = new List<Workflow.Common.Prompt.IPromptMemberRecording>();
                        string myLastNumber = string.Empty;
                        try
                        {
                            // The negative prompt is emitted before the magnitude, and the value
                            // is then made positive so the grouping below only sees digits.
                            if (number < 0)
                            {
                                returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_NEGATIVE), language, Workflow.Common.Prompt.PromptTypes.Speech, Guid.Empty));
                                number = -number;
                            }
                            myLastNumber = number.ToString();

                            // special cases
                            if (number == 0)
                            {
                                // Zero needs its own recording, because every group below would be
                                // skipped as all-zero and no prompt would be produced.
                                returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", myLastNumber)), language, Workflow.Common.Prompt.PromptTypes.Speech, Guid.Empty));
                                lastNumber = myLastNumber;
                            }
                            else if (number > 0 && number <= BaseSpeechProvider.cMaxReadbackValue)
                            {
                                // FormatNumber skips a hundreds string equal to "0" and a tens
                                // string equal to "00", so the split is expected to report empty
                                // groups in exactly those forms; any other form is spoken.
                                string millions = string.Empty, hundredsMillions = string.Empty,
                                    thousands = string.Empty, hundredsThousands = string.Empty,
                                    others = string.Empty, hundredsOthers = string.Empty;
                                BaseSpeechProvider.SplitAndFormatNumber(myLastNumber,
                                    ref hundredsMillions, ref millions,
                                    ref hundredsThousands, ref thousands,
                                    ref hundredsOthers, ref others);

                                // Groups are appended from largest to smallest, and each call may
                                // overwrite lastNumber, so after the final call it holds the last
                                // number spoken. A group that is all zero adds nothing and leaves
                                // lastNumber unchanged.
                                returnValue.AddRange(FormatNumber(language, hundredsMillions, millions, ref lastNumber, BaseSpeechProvider.c_MILLION));
                                returnValue.AddRange(FormatNumber(language, hundredsThousands, thousands, ref lastNumber, BaseSpeechProvider.c_THOUSAND));
                                returnValue.AddRange(FormatNumber(language, hundredsOthers, others, ref lastNumber));
                            }
                            else
                            {
                                Logger.Log(Level.Warn, c_PFTTSName + " - Cannot convert number to voice - maximum value has been reached.");
                                // Values above cMaxReadbackValue are read back as the maximum
                                // value itself, after a warning is logged.
                                returnValue = ConvertNumber(BaseSpeechProvider.cMaxReadbackValue, language, ref lastNumber);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                        }
                        return returnValue;
                    }
                default:
                    throw new NotSupportedException("Attempting to generate French Number with " + language.ToString());
            }
        }

        static IEnumerable<Workflow.Common.Prompt.IPromptMemberRecording> FormatNumber(jaltaRen.Lookup.Languages language, string hundreds, string tens, ref string lastNumber)
        {
            return FormatNumber(language, hundreds, tens, ref lastNumber, string.Empty);
        }

        /// <summary>
        /// Speaks one three-digit group in this order: optional hundreds digit, the hundred word,
        /// the tens part, then the unit tag. For example, hundreds "3" and tens "05" with
        /// c_THOUSAND give prompts for "3", hundred, "05" and thousand, and set lastNumber to "05".
        /// </summary>
        static IEnumerable<Workflow.Common.Prompt.IPromptMemberRecording> FormatNumber(jaltaRen.Lookup.Languages language, string hundreds, string tens, ref string lastNumber, string unitTag)
        {
            var returnValue = new List<Workflow.Common.Prompt.IPromptMemberRecording>();
            if (hundreds != "0")
            {
                // A hundreds string of "1" plays only the hundred word with no digit before it,
                // and it leaves lastNumber untouched.
                if (hundreds != "1")
                {
                    returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", hundreds)), language, Workflow.Common.Prompt.PromptTypes.Speech, Guid.Empty));
                    lastNumber = hundreds;
                }
                returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_HUNDRED), language, Workflow.Common.Prompt.PromptTypes.Speech, Guid.Empty));
            }

            if (tens != "00")
            {
                returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", tens)), language, Workflow.Common.Prompt.PromptTypes.Speech, Guid.Empty));
                lastNumber = tens;
            }

            if (!string.IsNullOrEmpty(unitTag))
            {
                // The unit word is skipped for an empty group, so a value with no thousands group
                // does not say thousand.
                if (hundreds != "0" || tens != "00")
                {
                    returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(unitTag), language, Workflow.Common.Prompt.PromptTypes.Speech, Guid.Empty));
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gender-aware integer conversion. After the plain conversion, a female gender replaces
        /// the final prompt with the lastNumber + "f" recording when Words reports a feminine form.
        /// The lookup always uses French_Canada, even for French_France, and only the replacement
        /// prompt is created with isMasked.
        /// </summary>
        internal new static List<Workflow.Common.Prompt.IPromptMemberRecording> ConvertNumber(int number, jaltaRen.Lookup.Languages language, jaltaRen.Common.ePFGender gender, bool isMasked)
        {
            switch (language)
            {
                case Languages.French_France:
                case Languages.French_Canada:
                    {
                        var returnValue = new List<Workflow.Common.Prompt.IPromptMemberRecording>();
                        try
                        {
                            string lastNumber = string.Empty;
                            returnValue = FrenchSpeechProvider.ConvertNumber(number, language, ref lastNumber);
                            if (gender == ePFGender.Female)
                            {
                                if (Words.GetInstance.HasFeminine(lastNumber, Languages.French_Canada))
                                {
                                    returnValue.RemoveAt(returnValue.Count - 1);
                                    returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(lastNumber.ToString() + "f"), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                        }
                        return returnValue;
                    }
                default:
                    throw new NotSupportedException("Attempting to generate French Number with " + language.ToString());
            }
        }

        /// <summary>
        /// Speaks the integer part through the gender overload, then c_POINT and the prompts
        /// ConvertDecimals returns for two places. Unlike the integer overloads, this method has no
        /// try/catch, so exceptions from the base helpers reach the caller.
        /// </summary>
        internal new static List<Workflow.Common.Prompt.IPromptMemberRecording> ConvertNumber(double number, jaltaRen.Lookup.Languages language, jaltaRen.Common.ePFGender gender, bool isMasked)
        {
            switch (language)
            {
                case Languages.French_France:
                case Languages.French_Canada:
                    {
                        var returnValue = new List<Workflow.Common.Prompt.IPromptMemberRecording>();
                        bool negative = BaseSpeechProvider.IsNegative(ref number);
                        int integral = BaseSpeechProvider.GetIntegers(number);
                        List<Workflow.Common.Prompt.IPromptMemberRecording> decimals = BaseSpeechProvider.ConvertDecimals(number, 2, language, isMasked);
                        // The sign prompt is added here only when the integral part is zero or
                        // decimal prompts follow; with a nonzero integral and no decimal prompts,
                        // no negative prompt is added at this point.
                        if ((integral == 0 || (decimals != null && decimals.Count > 0)) && negative)
                        {
                            returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_NEGATIVE), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty));
                        }
                        returnValue.AddRange(FrenchSpeechProvider.ConvertNumber(integral, language, gender, isMasked));
                        if (decimals != null && decimals.Count > 0)
                        {
                            returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_POINT), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty));
                            returnValue.AddRange(decimals);
                        }
                        return returnValue;
                    }
                default:
                    throw new NotSupportedException("Attempting to generate French Number with " + language.ToString());
            }
        }

        /// <summary>
        /// Defaults to no rounding, so seconds are spoken.
        /// </summary>
        internal new static List<Workflow.Common.Prompt.IPromptMemberRecording> ConvertTime(TimeSpan timespan, jaltaRen.Lookup.Languages language, bool isMasked)
        {
            return ConvertTime(timespan, language, false, isMasked);
        }

        /// <summary>
        /// Hours, Minutes and Seconds are TimeSpan components, so whole days and milliseconds are
        /// not spoken: 1 day 2 hours 5 minutes reads as two hours and five minutes.
        /// </summary>
        internal new static List<Workflow.Common.Prompt.IPromptMemberRecording> ConvertTime(TimeSpan timespan, jaltaRen.Lookup.Languages language, bool roundToNearestMinute, bool isMasked)
        {
            switch (language)
            {
                case Languages.French_France:
                case Languages.French_Canada:
                    {
                        var returnValue = new List<Workflow.Common.Prompt.IPromptMemberRecording>();
                        if (timespan.Hours > 0)
                        {
                            returnValue.AddRange(ConvertTime(timespan.Hours, language, BaseSpeechProvider.c_HOURS, isMasked));
                        }
                        if (timespan.Minutes > 0)
                        {
                            returnValue.AddRange(ConvertTime(timespan.Minutes, language, BaseSpeechProvider.c_MINUTES, isMasked));
                        }
                        else if (timespan.Minutes == 0 & roundToNearestMinute && timespan.Hours == 0)
                        {
                            // When rounding, a span with no hours and no minutes is read as one
                            // minute whatever its seconds, and that includes a zero span.
                            returnValue.AddRange(ConvertTime(1, language, BaseSpeechProvider.c_MINUTES, isMasked));
                        }
                        // Rounding suppresses seconds entirely. Otherwise seconds are spoken when
                        // nonzero, and a completely zero span is read as zero seconds so it still
                        // produces prompts.
                        if (!roundToNearestMinute)
                        {
                            if (timespan.Seconds > 0)
                            {
                                returnValue.AddRange(ConvertTime(timespan.Seconds, language, BaseSpeechProvider.c_SECONDS, isMasked));
                            }
                            else if (timespan.Seconds == 0 && timespan.Hours == 0 && timespan.Minutes == 0)
                            {
                                returnValue.AddRange(ConvertTime(timespan.Seconds, language, BaseSpeechProvider.c_SECONDS, isMasked));
                            }
                        }

                        return returnValue;
                    }
                default:
                    throw new NotSupportedException("Attempting to generate French Number with " + language.ToString());
            }
        }

        /// <summary>
        /// Reads the amount as the integer part and unit name, then c_AND, the fractional part and
        /// the fractional name. Digits come from the two-argument ConvertNumber, so those prompts
        /// carry no isMasked flag and no gender agreement.
        /// </summary>
        internal new static List<Workflow.Common.Prompt.IPromptMemberRecording> ConvertCurrency(double number, jaltaRen.Lookup.Languages language, string currencyUnitName, string currencyFractionalName, bool isMasked)
        {
            switch (language)
            {
                case Languages.French_France:
                case Languages.French_Canada:
                    {
                        var returnValue = new List<Workflow.Common.Prompt.IPromptMemberRecording>();
                        try
                        {
                            if (number < 0)
                            {
                                returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_NEGATIVE), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty));
                                number = -number;
                            }
                            int integers = BaseSpeechProvider.GetIntegers(number);
                            int decimals = BaseSpeechProvider.GetDecimals(number, 2);
                            List<Workflow.Common.Prompt.IPromptMemberRecording> integralPrompts = ConvertNumber(integers, language);
                            List<Workflow.Common.Prompt.IPromptMemberRecording> decimalPrompts = ConvertNumber(decimals, language);
                            PromptRecording currencyUnitPrompt;
                            // A count of exactly 1 uses the name with the c_SINGULAR suffix; every
                            // other count, including 0, uses the plain name.
                            if (integers == 1)
                            {
                                currencyUnitPrompt = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyUnitName + BaseSpeechProvider.c_SINGULAR), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty);
                            }
                            else
                            {
                                currencyUnitPrompt = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyUnitName), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty);
                            }
                            PromptRecording currencyFractionalPrompt = null;
                            // An empty fractional name leaves currencyFractionalPrompt null, and
                            // the check below then skips the whole fractional part.
                            if (currencyFractionalName != string.Empty)
                            {
                                if (decimals == 1)
                                {
                                    currencyFractionalPrompt = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyFractionalName + BaseSpeechProvider.c_SINGULAR), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty);
                                }
                                else
                                {
                                    currencyFractionalPrompt = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyFractionalName), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty);
                                }
                            }
                            PromptRecording andPrompt = PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_AND), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty);
                            returnValue.AddRange(integralPrompts.ToArray());
                            returnValue.Add(currencyUnitPrompt);
                            // When decimals is 0, ConvertNumber still returns its "0" prompt, so
                            // the and, zero and fractional-name prompts are still spoken.
                            // decimalPrompts is empty only when that conversion failed and was
                            // logged.
                            if (decimalPrompts.Count > 0 && currencyFractionalName != string.Empty)
                            {
                                returnValue.Add(andPrompt);
                                returnValue.AddRange(decimalPrompts.ToArray());
                                returnValue.Add(currencyFractionalPrompt);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                        }
                        return returnValue;
                    }
                default:
                    throw new NotSupportedException("Attempting to generate French Number with " + language.ToString());
            }
        }
        #endregion Public Methods

        #region Private Helper Methods
        /// <summary>
        /// Speaks one time component with its unit. An hour unit is voiced as a single combined
        /// recording of number and unit, which replaces both the final number prompt and the
        /// separate unit prompt. Any other unit gets an optional feminine number form followed by
        /// the unit recording.
        /// </summary>
        static List<Workflow.Common.Prompt.IPromptMemberRecording> ConvertTime(int timeValue, jaltaRen.Lookup.Languages language, string timeunit, bool isMasked)
        {
            var returnValue = new List<Workflow.Common.Prompt.IPromptMemberRecording>();
            try
            {
                string lastnumber = string.Empty;
                bool sayTimeUnit = true;

                returnValue = FrenchSpeechProvider.ConvertNumber(timeValue, language, ref lastnumber);
                if (timeunit.ToLower() == c_HOUR || timeunit.ToLower() == BaseSpeechProvider.c_HOURS)
                {
                    sayTimeUnit = false;
                    // remove the last number prompt, it is replaced by a combined number and hour prompt
                    returnValue.RemoveAt(returnValue.Count - 1);
                    // check if the hour prompt has to be the plural form
                    if (lastnumber != "0" && lastnumber != "1")
                    {
                        // The number is compared as a string: lastnumber "5" gives the file for "5
                        // " + c_HOURS, while "0" or "1" is paired with the singular c_HOUR.
                        returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0} {1}", lastnumber, BaseSpeechProvider.c_HOURS)), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty));
                    }
                    else
                    {
                        returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0} {1}", lastnumber, c_HOUR)), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty));
                    }
                }
                else
                {
                    // use the feminine form of the number when the time unit is feminine
                    if (Words.GetInstance.IsFeminine(timeunit, jaltaRen.Lookup.Languages.French_Canada) && Words.GetInstance.HasFeminine(lastnumber, jaltaRen.Lookup.Languages.French_Canada))
                    {
                        // Feminine agreement is looked up for French_Canada regardless of the
                        // requested language, and both the unit and the number must qualify before
                        // the final prompt is swapped.
                        returnValue.RemoveAt(returnValue.Count - 1);
                        returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}{1}", lastnumber, "f")), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty));
                    }
                }

                if (sayTimeUnit)
                {
                    returnValue.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(timeunit), language, Workflow.Common.Prompt.PromptTypes.Speech, isMasked, Guid.Empty));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return returnValue;
        }
        #endregion Private Helper Methods
    }
}
