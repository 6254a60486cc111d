#region Using Directives

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Prompt;

#endregion

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// This class implements the Portuguese Voice Prompt conversion rules.
    /// </summary>
    internal class PortugueseSpeechProvider : BaseSpeechProvider
    {
        #region Members

        private const string c_PFTTSName = "pfTTSPortuguese";

        #endregion

        #region Exposed Methods

        /// <summary>
        /// Takes an integer number and converts it to voice record recordingIds.
        /// </summary>
        /// <param name="number">Number to convert.</param>
        /// <param name="language">Language to construct the recording names.</param>
        /// <param name="isMasked">Flag to indicate whether we are masking or not.</param>
        /// <returns>List of strings representing .wav file recordingIds for number playback.</returns>
        internal static List<IPromptMemberRecording> ConvertNumber(Int32 number, Languages language, Boolean isMasked)
        {
            // This check sits outside the try, so a wrong language throws to the caller instead of
            // being logged.
            if (language != Languages.Portuguese_Portugal)
            {
                throw new NotSupportedException("Attempting to generate Portuguese Number with " + language.ToString());
            }

            var retVal = new List<IPromptMemberRecording>();

            try
            {
                // This overload always speaks ungendered numbers and swallows failures into the
                // log.
                retVal = ConvertNumber(number, language, ePFGender.None, isMasked);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return retVal;
        }

        /// <summary>
        /// Takes an integer number and converts it to voice record recordingIds.
        /// </summary>
        /// <param name="number">Number to convert.</param>
        /// <param name="language">Language to construct the recording names.</param>
        /// <param name="isMaksed">Flag to indicate whether we are masking or not.</param>
        /// <returns>List of strings representing .wav file recordingIds for number playback.</returns>
        internal static List<IPromptMemberRecording> ConvertNumber(Int32 number, Languages language, ePFGender gender,
            Boolean isMaksed)
        {
            if (language != Languages.Portuguese_Portugal)
            {
                throw new NotSupportedException("Attempting to generate Portuguese Number with " + language.ToString());
            }

            var retVal = new List<IPromptMemberRecording>();
            var pluralMasculineSuffix = String.Empty;
            var pluralFeminineSuffix = String.Empty;

            try
            {
                // Suffixes by gender: feminine gives "f" and "f", masculine gives "m" and "m".
                // With no gender, the tens file has no suffix but the hundreds file still gets
                // "m", so hundreds always name a gendered recording.
                switch (gender)
                {
                    case ePFGender.Female:
                        pluralMasculineSuffix = "f";
                        pluralFeminineSuffix = "f";
                        break;

                    case ePFGender.Male:
                        pluralMasculineSuffix = "m";
                        pluralFeminineSuffix = "m";
                        break;

                    case ePFGender.None:
                    default:
                        pluralMasculineSuffix = String.Empty;
                        pluralFeminineSuffix = "m";
                        break;
                }

                // The negative prompt is added first and the rest works on the absolute value.
                if (number < 0)
                {
                    retVal.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMaksed));
                    number = -number;
                }

                // The number is padded to six digits, so only 0 to 999,999 split correctly. For
                // example, 123456 becomes "123456" and 42 becomes "000042".
                var sNumber = String.Format("{0:000000}", number); //This code supports 6 digits number - 999,999, completing with 0 if needed.

                // Zero is handled on its own because every group test below would treat it as
                // empty and add nothing.
                if (number == 0)
                {
                    //We have a number exactly 0 - speak 'zero'
                    retVal.Add(PromptRecording.New(GenerateFilename("0"), language, PromptTypes.System, isMaksed));
                }
                else if (1 <= number && number <= cMaxReadbackValueOld)
                {
                    //Numbers from 1 to the maximum readback value
                    var sMillions = sNumber.Substring(0, 1);  //hundred-thousands digit
                    // With 123456 the parts are "1" (hundred-thousands), "23" (thousands), "4"
                    // (hundreds) and "56" (tens and units). Later tests accept both "0" and "00"
                    // as empty because CropTens may shorten these strings.
                    var sHundredKs = sNumber.Substring(1, 2); //tens of thousands and thousands digits
                    var sMilliards = sNumber.Substring(3, 1); //hundreds digit
                    var sTens = sNumber.Substring(4, 2);      //unites - last 2 digits
                    CropTens(ref sTens);
                    CropTens(ref sHundredKs);

                    //100 - special case - 100 can be spoken cem or cento (dois cem pessoas dois cento e cinco pessoas)
                    if (sMillions != "0" && sMillions != "00")
                    {
                        // The bare "100" recording ("cem") is used only when nothing follows
                        // within the thousands group. For example, 100000 plays "100" and then
                        // "mil". Any other hundreds digit plays "{digit}00{suffix}", so 200000
                        // with no gender plays "200m".
                        if (sMillions == "1" && sHundredKs == "00")
                        {
                            retVal.Add(PromptRecording.New(GenerateFilename("100"), language, PromptTypes.System, isMaksed));
                        }
                        else
                        {
                            retVal.Add(PromptRecording.New(GenerateFilename(string.Format("{0}00{1}", sMillions, pluralFeminineSuffix)), language, PromptTypes.System, isMaksed));
                        }
                    }

                    //Value 1.000 specil case spoken 'mil' instead of 'hum mil'
                    if (sHundredKs != "00" && sHundredKs != "0")
                    {
                        // The leading "um" is dropped only for exactly one thousand with no
                        // hundred-thousands digit, so 1000 is spoken "mil" and 1500 is spoken "mil
                        // e quinhentos". When a hundred-thousands digit is present, the thousands
                        // part is spoken in full.
                        if (sHundredKs == "1" && !(sHundredKs == "1" && sMillions != "00" && sMillions != "0"))
                        {
                            //Do not add recording 'hum mil', only 'mil'
                        }
                        else
                        {
                            //Add the 'e' (and)
                            if (sMillions != "00" && sMillions != "0")
                            {
                                retVal.Add(PromptRecording.New(GenerateFilename(c_AND), language, PromptTypes.System, isMaksed));
                            }

                            // A gendered file is asked for only when Words reports that a gendered
                            // form of this value exists. Otherwise the plain file is used, because
                            // most numbers have a single form.
                            if (gender == ePFGender.Male && Words.GetInstance.HasMasculine(sHundredKs, Languages.Portuguese_Portugal) ||
                                gender == ePFGender.Female && Words.GetInstance.HasFeminine(sHundredKs, Languages.Portuguese_Portugal))
                            {
                                retVal.Add(PromptRecording.New(GenerateFilename(String.Format("{0}{1}", sHundredKs, pluralMasculineSuffix)), language, PromptTypes.System, isMaksed));
                            }
                            else
                            {
                                retVal.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", sHundredKs)), language, PromptTypes.System, isMaksed));
                            }
                        }
                    }

                    //Add the thousand numbers
                    if (sHundredKs != "00" && sHundredKs != "0" || sMillions != "0" && sMillions != "00")
                    {
                        retVal.Add(PromptRecording.New(GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMaksed));
                    }

                    //Add the 'e' (and) before round hundreds following the thousands
                    if (sMillions != "0" && sMillions != "00" || sHundredKs != "0" && sHundredKs != "00")
                    {
                        if (sMilliards != "0" && sMilliards != "00")
                        {
                            if (sTens == "0" || sTens == "00")
                            {
                                retVal.Add(PromptRecording.New(GenerateFilename(c_AND), language, PromptTypes.System, isMaksed));
                            }
                        }
                    }

                    //100 - special case - 100 can be spoken cem or cento (dois cem pessoas dois cento e cinco pessoas)
                    if (sMilliards != "0" && sMilliards != "00")
                    {
                        // This follows the same rule for the lower group. 100 plays "100", while
                        // 105 plays "100m" (or "100f") followed by "e" and "5".
                        if (sMilliards == "1" && sTens == "00")
                        {
                            retVal.Add(PromptRecording.New(GenerateFilename("100"), language, PromptTypes.System, isMaksed));
                        }
                        else
                        {
                            retVal.Add(PromptRecording.New(GenerateFilename(string.Format("{0}00{1}", sMilliards, pluralFeminineSuffix)), language, PromptTypes.System, isMaksed));
                        }
                    }

                    if (sTens != "00" && sTens != "0")
                    {
                        // "e" goes before the last two digits whenever any higher group was
                        // spoken. For example, 1005 plays "mil", "e", "5".
                        if (sMilliards != "0" && sMilliards != "00" || (sHundredKs != "0" && sHundredKs != "00" || sMillions != "0" && sMillions != "00"))
                        {
                            retVal.Add(PromptRecording.New(GenerateFilename(c_AND), language, PromptTypes.System, isMaksed));
                        }

                        if (gender == ePFGender.Male && Words.GetInstance.HasMasculine(sTens, Languages.Portuguese_Portugal) ||
                            gender == ePFGender.Female && Words.GetInstance.HasFeminine(sTens, Languages.Portuguese_Portugal))
                        {
                            retVal.Add(PromptRecording.New(GenerateFilename(String.Format("{0}{1}", sTens, pluralMasculineSuffix)), language, PromptTypes.System, isMaksed));
                        }
                        else
                        {
                            retVal.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", sTens)), language, PromptTypes.System, isMaksed));
                        }    
                    }
                }
                else
                {
                    Logger.Log(Level.ERROR, String.Format("{0} - Cannot convert number to voice - maximum value has been reached.", c_PFTTSName));
                    // Values above cMaxReadbackValueOld are not read out. The logged error is
                    // followed by speaking the cap instead, with the same gender and masking.
                    retVal = ConvertNumber(cMaxReadbackValueOld, language, gender, isMaksed);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return retVal;
        }

        /// <summary>
        /// Takes an number (integer or double) and convert it to voice record recordingIds
        /// </summary>
        /// <param name="number">Number to convert</param>
        /// <param name="language">Language to use to construct the recordings names</param>
        /// <param name="isMasked">Flag to indicate if we are masking or not</param>
        /// <param name="gender">Gender to use to construct the recordings names</param>
        /// <returns>List of strings representing .wav file recordingIds for number playback</returns>
        internal static List<IPromptMemberRecording> ConvertNumber(Double number, Languages language, ePFGender gender, Boolean isMasked)
        {
            var retVal = new List<IPromptMemberRecording>();

            //Detect if number is negative and get value
            //Detect number of integers in double
            var isNegative = IsNegative(ref number);
            var integerValue = GetIntegers(number);

            // At most two decimal places are spoken. A null or empty result means no "point" and
            // no decimals are played.
            var decimalsResult = ConvertDecimals(number, 2, language, isMasked); //We accept up to 2 decimals

            // In this path the negative word is added only when the integer part is zero or
            // decimals follow. An integer zero carries no sign of its own, so without this, -0.5
            // would lose its minus.
            if (integerValue == 0 || (decimalsResult != null && decimalsResult.Count > 0))
            {
                if (isNegative)
                {
                    retVal.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                }
            }

            //Convert Integer value
            retVal.AddRange(ConvertNumber(integerValue, language, gender, isMasked));

            if (decimalsResult != null && decimalsResult.Count > 0)
            {
                // The decimal point prompt is added only when decimal prompts exist, so whole
                // values play no trailing "point".
                retVal.Add(PromptRecording.New(GenerateFilename(c_POINT), language, PromptTypes.System, isMasked));
                retVal.AddRange(decimalsResult);
            }

            return retVal;
        }

        /// <summary>
        /// Function creates a list of voice phrases to speak time 
        /// </summary>
        /// <param name="timespan">Time to speak - currently we are limited to hours, minutes and seconds</param>
        /// <param name="language">Language to use to construct the recordings names</param>
        /// <param name="isMasked">Flag to indicate if we are masking or not</param>
        /// <returns>List of recording to play</returns>
        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language,
            Boolean isMasked)
        {
            return ConvertTime(timespan, language, false, isMasked);
        }

        /// <summary>
        /// Function creates a list of voice phrases to speak time 
        /// </summary>
        /// <param name="timespan">Time to speak - currently we are limited to hours, minutes and seconds</param>
        /// <param name="language">Language to use to construct the recordings names</param>
        /// <param name="roundToNearestMinute">Flag to round time to the nearest minute. If time is less than 1 minute it will round up to 1 minute.</param>
        /// <param name="isMasked">Flag to indicate if we are masking or not</param>
        /// <returns>List of recording to play</returns>
        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language,
            Boolean roundToNearestMinute, Boolean isMasked)
        {
            var retVal = new List<IPromptMemberRecording>();

            //hours
            if (timespan.Hours > 1)
            {
                retVal.AddRange(ConvertTime(timespan.Hours, language, c_HOURS, isMasked));
            }
            else if (timespan.Hours == 1)
            {
                retVal.AddRange(ConvertTime(timespan.Hours, language, c_HOUR, isMasked));
            }

            //minutes
            if (timespan.Minutes > 1)
            {
                retVal.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTES, isMasked));
            }
            else if (timespan.Minutes == 1)
            {
                retVal.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTE, isMasked));
            }
            else if (timespan.Minutes == 0 && timespan.Hours == 0 && roundToNearestMinute == true)
            {
                retVal.AddRange(ConvertTime(1, language, c_MINUTE, isMasked));
            }

            // Seconds are dropped entirely when rounding to the nearest minute.
            if (!roundToNearestMinute)
            {
                //seconds
                if (timespan.Seconds > 1)
                {
                    retVal.AddRange(ConvertTime(timespan.Seconds, language, c_SECONDS, isMasked));
                }
                else if (timespan.Seconds == 1)
                {
                    retVal.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, isMasked));
                }
                else if (timespan.Seconds == 0 && timespan.Hours == 0 && timespan.Minutes == 0)
                {
                    retVal.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, isMasked));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Takes a double number and convert it to voice record recordingIds
        /// </summary>
        /// <param name="number">Number to convert</param>
        /// <param name="language">Language to use to construct the recordings names</param>
        /// <param name="isMasked">Flag to indicate if we are masking or not</param>
        /// <param name="currencyUnitName">The name of the currency to be used in number prompts.</param>
        /// <param name="currencyFractionalName">The name of fractional currency to be used in number prompts.</param>
        /// <returns>List of recordings to be played</returns>
        internal static List<IPromptMemberRecording> ConvertCurrency(Double number, Languages language,
            String currencyUnitName, String currencyFractionalName, Boolean isMasked)
        {
            if (language != Languages.Portuguese_Portugal)
            {
                throw new NotSupportedException("Attempting to generate Portuguese Number with " + language.ToString());
            }

            var retVal = new List<IPromptMemberRecording>();

            try
            {
                // The sign is spoken before anything else, and the rest works on the absolute
                // amount.
                if (number < 0)
                {
                    retVal.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                var integerValue = GetIntegers(number);
                var decimalValue = GetDecimals(number, 2);

                // Both parts go through the ungendered ConvertNumber. A zero part still yields the
                // "0" prompt, so 5.00 plays "5", the unit, "e", "0" and the fraction name.
                var integerList = ConvertNumber(integerValue, language, isMasked);
                var decimalList = ConvertNumber(decimalValue, language, isMasked);

                PromptRecording currencyUnitPrompt;
                // The singular form is the unit name plus c_SINGULAR and is used only for exactly
                // 1. Zero and every other amount use the plain (plural) name.
                if (integerValue == 1)
                {
                    currencyUnitPrompt = PromptRecording.New(GenerateFilename(currencyUnitName + c_SINGULAR), language, PromptTypes.System, isMasked);
                }
                else
                {
                    currencyUnitPrompt = PromptRecording.New(GenerateFilename(currencyUnitName), language, PromptTypes.System, isMasked);
                }

                PromptRecording currencyFractionalPrompt = null;
                // With an empty fractional name, no fraction prompt is built and the cents are
                // never spoken.
                if (currencyFractionalName != String.Empty)
                {
                    if (decimalValue == 1)
                    {
                        currencyFractionalPrompt = PromptRecording.New(GenerateFilename(currencyFractionalName + c_SINGULAR), language, PromptTypes.System, isMasked);
                    }
                    else
                    {
                        currencyFractionalPrompt = PromptRecording.New(GenerateFilename(currencyFractionalName), language, PromptTypes.System, isMasked);
                    }
                }

                retVal.AddRange(integerList.ToArray());
                // The unit is always spoken, even when the integer part is zero, for example "0"
                // followed by the unit.
                retVal.Add(currencyUnitPrompt);

                // The fraction is added only when both the decimal prompts and a fractional name
                // exist, so currencyFractionalPrompt is never added while null.
                if (decimalList.Count > 0 && currencyFractionalName != String.Empty)
                {
                    retVal.Add(PromptRecording.New(GenerateFilename(c_AND), language, PromptTypes.System, isMasked));
                    retVal.AddRange(decimalList.ToArray());
                    retVal.Add(currencyFractionalPrompt);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return retVal;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Create the list of voice prompts for time speaking
        /// </summary>
        /// <param name="timeValue">Integer value of time to speak</param>
        /// <param name="language">Language to use to construct the recordings names</param>
        /// <param name="timeunit">(hour, minute or second) - unit to speak</param>
        /// <param name="isMasked">Flag to indicate if we are masking or not</param>
        /// <returns>List of recording to play</returns>
        private static List<IPromptMemberRecording> ConvertTime(Int32 timeValue, Languages language, String timeunit,
            Boolean isMasked)
        {
            var retVal = new List<IPromptMemberRecording>();

            try
            {
                // Gender follows the unit word, so feminine units such as hours take feminine
                // number forms and the others default to masculine.
                var gender = ePFGender.Male;

                if (Words.GetInstance.IsFeminine(timeunit, Languages.Portuguese_Portugal))
                {
                    gender = ePFGender.Female;
                }

                retVal = ConvertNumber(timeValue, language, gender, isMasked);
                // The unit prompt always follows the number. If ConvertNumber failed and logged,
                // the unit is skipped as well, because the exception is caught here first.
                retVal.Add(PromptRecording.New(GenerateFilename(timeunit), language, PromptTypes.System, isMasked));
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return retVal;
        }

        #endregion
    }
}
