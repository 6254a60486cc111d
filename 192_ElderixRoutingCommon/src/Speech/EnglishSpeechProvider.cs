/*
 * Turns integers, doubles, currency amounts and time spans into ordered lists of English prompt
 * recordings, with one recording for each spoken word or number chunk. The integer ConvertNumber
 * does the core work: base helpers split the number into millions, thousands and units groups, and
 * FormatNumber emits the hundreds, tens and group-unit prompts for each group. The double,
 * currency and time converters all call it and add their own sign, point, "and", currency-unit and
 * time-unit prompts around its output. Each recording built here is a System prompt that carries
 * the caller's isMasked flag.
 */
using System;
using System.Collections.Generic;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Common.Speech
{
    internal class EnglishSpeechProvider : BaseSpeechProvider
    {
        /// <summary>
        /// Used only as the tag in the log message written when a number is too large to read back.
        /// </summary>
        private const string c_PFTTSName = "pfTTSEnglish";

        /// <summary>
        /// Accepts US, UK and Australian English, while the double, currency and time converters
        /// below accept only US and UK English.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertNumber(Int32 number, Languages language, bool isMasked)
        {
            switch (language)
            {
                case Languages.English_UnitedStates:
                case Languages.English_UnitedKingdom:
                case Languages.English_AU:
                    List<IPromptMemberRecording> retVal = new List<IPromptMemberRecording>();
                    string numberString = string.Empty;
                    try
                    {
                        // The sign is spoken first, and the rest of the method then works on the
                        // magnitude.
                        if (number < 0)
                        {
                            //Indicate that this is a negative number
                            retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_NEGATIVE), language, PromptTypes.System, isMasked));
                            number = -number;
                        }
                        numberString = number.ToString();
                        // Zero needs its own prompt because FormatNumber emits nothing for a "0"
                        // hundreds and "00" tens group, so the group path would return an empty
                        // list.
                        if (number == 0)
                        {
                            retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", numberString)), language, PromptTypes.System, isMasked));
                        }
                        else if (number > 0 && number <= cMaxReadbackValue)
                        {
                            string nHundversion = string.Empty;
                            string nTenversion = string.Empty;
                            string mHundversion = string.Empty;
                            string mTenversion = string.Empty;
                            string sHundversion = string.Empty;
                            string sTenversion = string.Empty;

                            // Fills the million, thousand and units groups through the ref
                            // strings, each as a hundreds string and a tens string.
                            BaseSpeechProvider.SplitAndFormatNumber(numberString, ref nHundversion, ref nTenversion, ref mHundversion, ref mTenversion, ref sHundversion, ref sTenversion);
                            // Groups are emitted from largest to smallest, and the units group
                            // passes no unit tag.
                            retVal.AddRange(FormatNumber(language, nHundversion, nTenversion, c_MILLION, isMasked));
                            retVal.AddRange(FormatNumber(language, mHundversion, mTenversion, c_THOUSAND, isMasked));
                            retVal.AddRange(FormatNumber(language, sHundversion, sTenversion, isMasked));
                        }
                        else
                        {
                            // The list is replaced by the conversion of cMaxReadbackValue, so the
                            // caller hears the cap in place of the number, and any negative prompt
                            // added above is discarded.
                            Logger.Log(Level.Error, string.Format("[{0}] - Cannot convert number to voice - maximum value has been reached.", c_PFTTSName));
                            retVal = ConvertNumber(cMaxReadbackValue, language, isMasked);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and not rethrown, so the caller gets whatever prompts
                        // were added before the failure.
                        Logger.Log(ex);
                    }
                    return retVal;
                default:
                    // This throw sits outside the try, so an unsupported language reaches the
                    // caller as an exception.
                    throw new NotSupportedException("Attempting to generate English Number with " + language.ToString());
            }
        }

        /// <summary>
        /// Used for the units group, which is spoken with no trailing unit word.
        /// </summary>
        private static List<IPromptMemberRecording> FormatNumber(Languages language, string hundreds, string tens, bool isMasked)
        {
            return EnglishSpeechProvider.FormatNumber(language, hundreds, tens, string.Empty, isMasked);
        }

        /// <summary>
        /// Builds one group's prompts. For example, hundreds "3", tens "10" and the thousand tag
        /// give 3, hundred, 10, thousand. The tens part is always spoken as a single recording
        /// named after the whole tens string, never split into separate digits.
        /// </summary>
        private static List<IPromptMemberRecording> FormatNumber(Languages language, string hundreds, string tens, string unitTag, bool isMasked)
        {
            List<IPromptMemberRecording> retVal = new List<IPromptMemberRecording>();
            // These prompts carry the isMasked argument, like the sign prompt and the unit
            // prompts elsewhere in this file.
            if (hundreds != "0")
            {
                retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", hundreds)), language, PromptTypes.System, isMasked));
                retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_HUNDRED), language, PromptTypes.System, isMasked));
            }
            if (tens != "00")
            {
                retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(string.Format("{0}", tens)), language, PromptTypes.System, isMasked));
            }
            if (!string.IsNullOrEmpty(unitTag))
            {
                // The unit word is dropped for an all-zero group, so the empty thousands group of
                // 1,000,005 adds no "thousand".
                if (hundreds != "0" || tens != "00")
                {
                    retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(unitTag), language, PromptTypes.System, isMasked));
                }
            }
            return retVal;
        }


        /// <summary>
        /// Has no try/catch, so unlike the integer overload, exceptions from the base helpers reach
        /// the caller.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertNumber(double number, Languages language, bool isMasked)
        {
            switch (language)
            {
                case Languages.English_UnitedStates:
                case Languages.English_UnitedKingdom:
                    List<IPromptMemberRecording> retVal = new List<IPromptMemberRecording>();
                    bool negative = BaseSpeechProvider.IsNegative(ref number);
                    int integers = BaseSpeechProvider.GetIntegers(number);
                    // Decimal prompts are requested to two places.
                    List<IPromptMemberRecording> decimals = BaseSpeechProvider.ConvertDecimals(number, 2, language, isMasked);

                    // The sign prompt is added here only when the integer part is zero or there
                    // are decimal prompts. For -0.5 the integer part is 0, and the integer
                    // converter cannot voice a negative zero, so the sign must come from here.
                    if ((integers == 0 || (decimals != null && decimals.Count > 0)) && negative)
                    {
                        retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_NEGATIVE), language, PromptTypes.System, isMasked));
                    }
                    retVal.AddRange(ConvertNumber(integers, language, isMasked));
                    // "point" and the decimal prompts are added only when decimal prompts exist,
                    // so 3.25 speaks as 3, point, then the decimal prompts.
                    if (decimals != null && decimals.Count > 0)
                    {
                        retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_POINT), language, PromptTypes.System, isMasked));
                        retVal.AddRange(decimals);
                    }
                    return retVal;
                default:
                    throw new NotSupportedException("Attempting to generate English Number with " + language.ToString());
            }
        }

        /// <summary>
        /// Speaks an amount as the integer part, the currency unit, and then, when a fractional
        /// name is given, "and", the fractional value and the fractional unit.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, string currencyUnitName, string currencyFractionalName, bool isMasked)
        {
            switch (language)
            {
                case Languages.English_UnitedStates:
                case Languages.English_UnitedKingdom:
                    List<IPromptMemberRecording> retVal = new List<IPromptMemberRecording>();
                    try
                    {
                        if (number < 0)
                        {
                            //Indicate that this is a negative number
                            retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(BaseSpeechProvider.c_NEGATIVE), language, PromptTypes.System, isMasked));
                            number = -number;
                        }
                        // The fractional part is taken to two places and voiced with
                        // ConvertNumber, the same as the integer part.
                        var integers = BaseSpeechProvider.GetIntegers(number);
                        var decimals = BaseSpeechProvider.GetDecimals(number, 2);
                        List<IPromptMemberRecording> vocalIntegers = ConvertNumber(integers, language, isMasked);
                        List<IPromptMemberRecording> vocalDecimals = ConvertNumber(decimals, language, isMasked);
                        PromptRecording unitName;
                        // The singular recording name is the unit name with c_SINGULAR appended.
                        // For 1.01 this gives 1, the singular unit, and, 1, the singular
                        // fractional unit.
                        if (integers == 1)
                        {
                            unitName = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyUnitName + c_SINGULAR), language, PromptTypes.System, isMasked);
                        }
                        else
                        {
                            unitName = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyUnitName), language, PromptTypes.System, isMasked);
                        }
                        PromptRecording decimalUnitName = null;
                        // With an empty fractional name, decimalUnitName stays null and the
                        // fractional part is never spoken.
                        if (currencyFractionalName != string.Empty)
                        {
                            if (decimals == 1)
                            {
                                decimalUnitName = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyFractionalName + c_SINGULAR), language, PromptTypes.System, isMasked);
                            }
                            else
                            {
                                decimalUnitName = PromptRecording.New(BaseSpeechProvider.GenerateFilename(currencyFractionalName), language, PromptTypes.System, isMasked);
                            }
                        }

                        // The integer part and the unit are always spoken, even when the integer
                        // part is zero.
                        retVal.AddRange(vocalIntegers.ToArray());
                        retVal.Add(unitName);

                        if (vocalDecimals.Count > 0 && currencyFractionalName != string.Empty)
                        {
                            retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(c_AND), language, PromptTypes.System, isMasked));
                            retVal.AddRange(vocalDecimals.ToArray());
                            retVal.Add(decimalUnitName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // As in the integer converter, errors are logged and a possibly partial
                        // list is returned.
                        Logger.Log(ex);
                    }
                    return retVal;
                default:
                    throw new NotSupportedException("Attempting to generate English Number with " + language.ToString());
            }
        }

        /// <summary>
        /// Keeps seconds, by passing false for roundToNearestMinute.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool isMasked)
        {
            return ConvertTime(timespan, language, false, isMasked);
        }

        /// <summary>
        /// Reads only the Hours, Minutes and Seconds components of the TimeSpan, so days and
        /// milliseconds are not spoken: a span of 1 day 2 hours speaks as 2 hours. Each non-zero
        /// part picks the plural or singular unit by whether its value is above one.
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool roundToNearestMinute, bool isMasked)
        {
            switch (language)
            {
                case Languages.English_UnitedStates:
                case Languages.English_UnitedKingdom:
                    List<IPromptMemberRecording> retVal = new List<IPromptMemberRecording>();

                    if (timespan.Hours > 1)
                    {
                        retVal.AddRange(ConvertTime(timespan.Hours, language, c_HOURS, isMasked));
                    }
                    else if (timespan.Hours == 1)
                    {
                        retVal.AddRange(ConvertTime(timespan.Hours, language, c_HOUR, isMasked));
                    }
                    if (timespan.Minutes > 1)
                    {
                        retVal.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTES, isMasked));
                    }
                    else if (timespan.Minutes == 1)
                    {
                        retVal.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTE, isMasked));
                    }
                    else if (timespan.Minutes == 0 & roundToNearestMinute && timespan.Hours == 0)
                    {
                        // With rounding on, a span under one minute speaks as "1 minute" so the
                        // result is not empty. Seconds are simply dropped, so 2 minutes 50 seconds
                        // speaks as two minutes.
                        retVal.AddRange(ConvertTime(1, language, c_MINUTE, isMasked));
                    }
                    // Seconds are spoken only when rounding is off.
                    if (roundToNearestMinute == false)
                    {
                        if (timespan.Seconds > 1)
                        {
                            retVal.AddRange(ConvertTime(timespan.Seconds, language, c_SECONDS, isMasked));
                        }
                        else if (timespan.Seconds == 1 || (timespan.Seconds == 0 && timespan.Hours == 0 && timespan.Minutes == 0))
                        {
                            // A span that is zero in all three parts speaks as 0 with the singular
                            // second unit, so the result is never empty.
                            retVal.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, isMasked));
                        }
                    }
                    return retVal;
                default:
                    throw new NotSupportedException("Attempting to generate English Number with " + language.ToString());
            }
        }

        /// <summary>
        /// Speaks a number followed by a single unit prompt. If adding the unit fails, the error is
        /// logged and the number prompts already converted are returned.
        /// </summary>
        private static List<IPromptMemberRecording> ConvertTime(Int32 timeValue, Languages language, string timeunit, bool isMasked)
        {
            List<IPromptMemberRecording> retVal = new List<IPromptMemberRecording>();
            try
            {
                retVal = ConvertNumber(timeValue, language, isMasked);
                retVal.Add(PromptRecording.New(BaseSpeechProvider.GenerateFilename(timeunit), language, PromptTypes.System, isMasked));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return retVal;
        }
    }
}
