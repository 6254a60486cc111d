/*
 * Turns integers, decimals, time spans and currency amounts into ordered lists of system prompt
 * recordings for Simplified Chinese speech, and every internal entry point throws
 * NotSupportedException for any other language. The integer converter is the core. It pads the
 * value to six digits and splits them into a ten-thousands group, a thousands digit, a hundreds
 * digit and a final two-digit group. It then emits digit recordings, unit words and zero fillers,
 * reading the last two digits as one recording. The decimal, currency and time methods wrap its
 * output with sign, point, unit and fraction prompts, and time passes on whether an earlier unit
 * was spoken. Errors inside the converters are logged, and whatever was built so far is returned.
 */
using System;
using System.Collections.Generic;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// Holds only static conversion methods; the constants, CropTens, GenerateFilename and
    /// cMaxReadbackValueOld it uses come from BaseSpeechProvider.
    /// </summary>
    class ChineseSpeechProvider : BaseSpeechProvider
    {
        #region Constants
        /// <summary>
        /// Used only as the tag in the log message written when a value exceeds the readback limit.
        /// </summary>
        private const string c_PFTTSName = "pfTTSChinese";
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Forwards with forceTensPrefix off, so single-digit values are spoken without a leading
        /// zero.
        /// </summary>
        static internal List<IPromptMemberRecording> ConvertNumber(Int32 number, Languages language)
        {
            return ConvertNumber(number, language, false);
        }

        /// <summary>
        /// Converts an integer into its prompt equivelant.
        /// </summary>
        /// <param name="number"></param>
        /// <param name="language"></param>
        /// <param name="forceTensPrefix">Should include a "o" for numbers less than 10? (ie. useful for PIN codes)</param>
        /// <returns></returns>
        static internal List<IPromptMemberRecording> ConvertNumber(Int32 number, Languages language, bool forceTensPrefix)
        {
            // The language check sits outside the try, so this exception reaches the caller
            // instead of being logged.
            if (language != Languages.Chinese_Simplified)
            {
                throw new NotSupportedException("Attempting to generate Chinese Number with " + language.ToString());
            }

            List<IPromptMemberRecording> promptRecordingCollection = new List<IPromptMemberRecording>();

            try
            {
                // The negative prompt is added first, and the rest of the method works on the
                // magnitude.
                if (number < 0)
                {
                    promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System));
                    number = -number;
                }

                // Padding to six digits lines up the fixed Substring offsets below: 2305 becomes
                // "002305", giving wanPart "00", qianPart "2", baiPart "3" and shiPart "05".
                string strNumber = String.Format("{0:000000}", number);
                // Zero needs its own case because every later branch skips zero parts and would
                // add nothing.
                if (number == 0)
                {
                    promptRecordingCollection.Add(PromptRecording.New(GenerateFilename("0"), language, PromptTypes.System));
                }
                else if (1 <= number && number <= cMaxReadbackValueOld)
                {
                    // 从左向右分解整数,依次为 万千百十个位
                    string wanPart = strNumber.Substring(0, 2);
                    string qianPart = strNumber.Substring(2, 1);
                    string baiPart = strNumber.Substring(3, 1);
                    string shiPart = strNumber.Substring(4, 2);

                    // The checks below accept both "0" and "00", so they hold whatever length
                    // CropTens leaves.
                    BaseSpeechProvider.CropTens(ref wanPart);

                    if (wanPart != "0" && wanPart != "00")
                    {
                        // The ten-thousands group, up to two digits, is spoken as one recording
                        // followed by the 万 word.
                        promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", wanPart)), language, PromptTypes.System));
                        // "万"
                        promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", c_TENTHOUSAND)), language, PromptTypes.System));
                    }

                    // "千"
                    if (qianPart != "0")
                    {
                        //十万位也等于0, 加一个TO, 千以前千以后有非0数字都要加TO, 千以前千以后都为0, 则不加TO
                        if (wanPart.Length > 1 && wanPart[1] == '0' && wanPart[0] != '0')
                        {
                            // Adds a spoken zero when wanPart keeps two characters ending in '0',
                            // as "10" from 105000, so the empty ten-thousands place is read before
                            // the thousands.
                            promptRecordingCollection.Add(PromptRecording.New(GenerateFilename("0")));
                        }
                        promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", qianPart)), language, PromptTypes.System));
                        promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", c_THOUSAND)), language, PromptTypes.System));
                    }
                    else if (baiPart != "0" && wanPart != "0" && wanPart != "00")
                    {
                        //千为0但前后面有非0值
                        promptRecordingCollection.Add(PromptRecording.New(GenerateFilename("0"), language, PromptTypes.System));
                    }

                    // "百"
                    if (baiPart != "0" && baiPart != "00")
                    {
                        // For 20500 ("020500"), qianPart is "0" but wanPart and baiPart are not,
                        // so the branch above has already added one zero before this 5 and 百.
                        promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", baiPart)), language, PromptTypes.System));
                        promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", c_HUNDRED)), language, PromptTypes.System));
                    }
                    else //百为0
                    {       
                        //不是末尾数为0,则要拼"O"
                        if (shiPart[0] != '0')
                        {
                            // Only one zero is read per gap. When the tens digit is non-zero the
                            // filler is added here; when it is zero the tens step adds it instead.
                            // So 1020 gives 1, 千, 0, "20", and 1005 gives 1, 千, then 0 and the
                            // units from the tens step. Because && binds tighter than ||, this
                            // tests qian non-zero or wan non-zero.
                            if (qianPart != "0" || wanPart != "0" && wanPart != "00")
                            {
                                promptRecordingCollection.Add(PromptRecording.New(GenerateFilename("0"), language, PromptTypes.System));
                            }
                        }
                    }

                    // Nothing is spoken for a final "00", so 3000 ends at 千.
                    if (shiPart != "00" && shiPart != "0")
                    {
                        // With forceTensPrefix, a zero tens digit is spoken as "0" even with no
                        // higher digits: 7 becomes "0" followed by the units recording.
                        if (forceTensPrefix && shiPart[0] == '0')
                        {
                            promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(shiPart[0].ToString()), language, PromptTypes.System));
                        }
                        else
                        {
                            //十为0, 后面两位不全0且前面数有值,则拼第一位"O"  
                            if (shiPart[0] == '0' && (baiPart != "0" || qianPart != "0" || wanPart != "0" && wanPart != "00"))
                            {
                                // A zero tens digit after any non-zero higher part gets one zero,
                                // so 105 reads 1, 百, 0, then the units.
                                promptRecordingCollection.Add(PromptRecording.New(GenerateFilename("0"), language, PromptTypes.System));
                            }
                            //十为1, 前面数有值,则拼第一位"1"
                            else if (shiPart[0] == '1' && (baiPart != "0" || qianPart != "0" || wanPart != "0" && wanPart != "00"))
                            {
                                // A tens digit of 1 gets its own "1" only after a higher digit:
                                // 115 speaks 1, 百, 1 and then the shiPart recording, while 15
                                // alone gets only its single recording.
                                promptRecordingCollection.Add(PromptRecording.New(GenerateFilename("1"), language, PromptTypes.System));
                            }
                        }

                        // The last two digits, after CropTens, form one recording name, so the
                        // whole tens-and-units value is a single prompt.
                        CropTens(ref shiPart);
                        promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", shiPart)), language, PromptTypes.System));
                    }                  
                }
                else
                {
                    Logger.Log(Level.INFO, String.Format("[{0}] - Cannot convert number to voice - maximum value has been reached.", c_PFTTSName));
                    // Values above cMaxReadbackValueOld are read as that maximum. Assigning the
                    // new list drops a negative prompt added above, and forceTensPrefix is not
                    // passed on.
                    promptRecordingCollection = ConvertNumber(cMaxReadbackValueOld, language);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, and the recordings gathered before the
                // failure are still returned.
                Logger.Log(ex);
            }

            return promptRecordingCollection;
        }

        /// <summary>
        /// Converts a decimal value into its prompt equivelant.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        static internal List<IPromptMemberRecording> ConvertNumber(double number, Languages language, bool isMasked)
        {
            if (language != Languages.Chinese_Simplified)
            {
                throw new NotSupportedException("Attempting to generate Chinese Number with " + language.ToString());
            }

            List<IPromptMemberRecording> promptRecordingCollection = new List<IPromptMemberRecording>();

            // IsNegative takes number by ref, so the integer and decimal helpers below see
            // whatever value it leaves.
            bool isNegative = IsNegative(ref number);

            int integerPortion = GetIntegers(number);
            List<IPromptMemberRecording> decimalPortions = ConvertDecimals(number, 2, language, isMasked);

            // The sign is added here only for a negative value whose integer part is zero or that
            // has decimal prompts, as in -0.5, since converting an integer part of 0 adds no sign.
            if ((integerPortion == 0 || (decimalPortions != null && decimalPortions.Count > 0)) && isNegative)
            {
                promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
            }

            // The integer part is always spoken, so 0.25 starts with the "0" recording.
            promptRecordingCollection.AddRange(ConvertNumber(integerPortion, language));

            if (decimalPortions != null && decimalPortions.Count > 0)
            {
                // The point and decimals follow only when ConvertDecimals, at two places, returns
                // recordings.
                promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(c_POINT), language, PromptTypes.System, isMasked));
                promptRecordingCollection.AddRange(decimalPortions);
            }

            return promptRecordingCollection;
        }

        /// <summary>
        /// Forwards with rounding off, so seconds are spoken.
        /// </summary>
        static internal List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool isMasked)
        {
            return ConvertTime(timespan, language, false, isMasked);
        }

        static internal List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool roundToNearestMinute, bool isMasked)
        {
            if (language != Languages.Chinese_Simplified)
            {
                throw new NotSupportedException("Attempting to generate Chinese Number with " + language.ToString());
            }

            List<IPromptMemberRecording> promptRecordingCollection = new List<IPromptMemberRecording>();

            bool IsFollowed = false;

            // Hours, Minutes and Seconds are TimeSpan components, so whole days are not spoken: 1
            // day 2 hours reads as 2 hours. Plural or singular unit names are chosen by value
            // greater than 1 versus exactly 1, and IsFollowed records that an earlier unit was
            // spoken.
            if (timespan.Hours > 1)
            {
                // Hours never take the zero prefix because nothing is spoken before them.
                promptRecordingCollection.AddRange(ConvertTime(timespan.Hours, language, c_HOURS, false, isMasked));
                IsFollowed = true;
            }
            else if (timespan.Hours == 1)
            {
                promptRecordingCollection.AddRange(ConvertTime(timespan.Hours, language, c_HOUR, false, isMasked));
                IsFollowed = true;
            }

            if (timespan.Minutes > 1)
            {
                // Passing IsFollowed makes a single-digit value after hours start with a spoken
                // zero: 1:05:00 gives 1, hour, 0, the units recording, minutes.
                promptRecordingCollection.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTES, IsFollowed, isMasked));
                IsFollowed = true;
            }
            else if (timespan.Minutes == 1)
            {
                promptRecordingCollection.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTE, IsFollowed, isMasked));
                IsFollowed = true;
            }
            else if (timespan.Minutes == 0 & roundToNearestMinute && timespan.Hours == 0)
            {
                // When rounding is on and the minutes are zero, one minute is spoken. This happens
                // only if no hours were spoken before it.
                promptRecordingCollection.AddRange(ConvertTime(1, language, c_MINUTE, IsFollowed, isMasked));
            }

            // With rounding on, seconds are dropped rather than carried: 0:05:40 reads as five
            // minutes, and 0:00:40 as one minute through the branch above.
            if (!roundToNearestMinute)
            {
                if (timespan.Seconds > 1)
                {
                    // Zero seconds is spoken only when the whole span is zero, and then with the
                    // singular unit and no zero prefix.
                    promptRecordingCollection.AddRange(ConvertTime(timespan.Seconds, language, c_SECONDS, IsFollowed, isMasked));
                    IsFollowed = true;
                }
                else if (timespan.Seconds == 1)
                {
                    promptRecordingCollection.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, IsFollowed, isMasked));
                    IsFollowed = true;
                }
                else if (timespan.Seconds == 0 && timespan.Hours == 0 && timespan.Minutes == 0)
                {
                    //if its zero seconds, then just add 0 seconds
                    promptRecordingCollection.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, false, isMasked));
                    IsFollowed = true;
                }
            }

            // Every span yields at least one unit. A zero span gives 0 and the singular second, or
            // one minute with rounding on.
            return promptRecordingCollection;
        }

        static internal List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, string currencyUnitName, string currencyFractionalName, bool isMasked)
        {
            if (language != Languages.Chinese_Simplified)
            {
                throw new NotSupportedException("Attempting to generate Chinese Number with " + language.ToString());
            }

            List<IPromptMemberRecording> promptRecordingCollection = new List<IPromptMemberRecording>();

            try
            {
                // The sign is handled here and only the magnitude goes on, so the integer
                // converter never sees a negative value.
                if (number < 0)
                {
                    promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                int integerPortion = GetIntegers(number);
                int decimalPortion = GetDecimals(number, 2);
                // For "euro" or "euros" in any case, the fractional name becomes "fen", whatever
                // the caller passed.
                if (currencyUnitName.ToLower() == "euro" || currencyUnitName.ToLower() == "euros")
                {
                    currencyFractionalName = "fen";
                }
                List<IPromptMemberRecording> integerPortions = ConvertNumber(integerPortion, language);
                // ConvertNumber returns a "0" recording for zero, so a zero fractional amount
                // still gives a non-empty list, and the check below depends on the fractional
                // name.
                List<IPromptMemberRecording> decimalPortions = ConvertNumber(decimalPortion, language);

                PromptRecording currencyUnitPrompt = PromptRecording.New(GenerateFilename(currencyUnitName), language, PromptTypes.System, isMasked);
                PromptRecording currencyFractionalPrompt = null;
                // An empty fractional name leaves this prompt null and also skips the decimals
                // below, so 12.34 reads as just 12 and the unit.
                if (currencyFractionalName != String.Empty)
                {
                    currencyFractionalPrompt = PromptRecording.New(GenerateFilename(currencyFractionalName), language, PromptTypes.System, isMasked);
                }

                promptRecordingCollection.AddRange(integerPortions.ToArray());

                // The unit prompt is added even when the integer part is zero, so 0.50 begins with
                // 0 and the unit.
                promptRecordingCollection.Add(currencyUnitPrompt);

                if (decimalPortions.Count > 0 && currencyFractionalName != String.Empty)
                {
                    promptRecordingCollection.AddRange(decimalPortions.ToArray());
                    promptRecordingCollection.Add(currencyFractionalPrompt);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the partly built list is returned.
                Logger.Log(ex);
            }

            return promptRecordingCollection;
        }


        /// <summary>
        /// Speaks one time component followed by its unit. preceededByOtherTimeValue becomes
        /// forceTensPrefix, so 5 spoken after an earlier unit gains a leading zero.
        /// </summary>
        static private List<IPromptMemberRecording> ConvertTime(Int32 timeValue, Languages language, String timeunit, bool preceededByOtherTimeValue, bool isMasked)
        {
            List<IPromptMemberRecording> promptRecordingCollection = new List<IPromptMemberRecording>();

            try
            {
                // The number's list becomes the result, and the unit recording is appended to its
                // end.
                promptRecordingCollection = ConvertNumber(timeValue, language, preceededByOtherTimeValue);
                promptRecordingCollection.Add(PromptRecording.New(GenerateFilename(timeunit), language, PromptTypes.System, isMasked));
            }
            catch (Exception ex)
            {
                // A failure is logged, and only what was built before it is returned.
                Logger.Log(ex);
            }

            return promptRecordingCollection;
        }
        #endregion
    }
}
