/*
 * Turns integers, decimals, durations, currency amounts and dates into ordered lists of Italian
 * prompt recordings, each one named by a filename built from a digit group, a word key or a
 * suffix. The gendered integer overload does most of the work. The decimal, currency and duration
 * methods pass their integer parts to it and add unit, point or conjunction recordings around its
 * output. The date method builds weekday, month, day, year and clock recordings itself. The
 * non-private number, duration and currency methods first reject any language other than
 * Italian_Italy, while the date method does no language check. Several methods catch exceptions,
 * log them and return whatever list was built so far.
 */
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// Implementation class for the IntelliPrompt Speech converter for Italian
    /// </summary>
    internal class ItalianSpeechProvider : BaseSpeechProvider
    {
        #region Constants

        /// <summary>
        /// Tag placed in the warning logged when a number exceeds the readback limit; no recording
        /// filename is built from it.
        /// </summary>
        private const string c_PFTTSName = "pfTTSItalian";

        #endregion Constants

        #region Static Methods

        /// <summary>
        /// Converts an integer to a collection of recordings
        /// </summary>
        /// <param name="number">number to convert</param>
        /// <param name="language">Language in which to convert</param>
        internal static List<IPromptMemberRecording> ConvertNumber(int number, Languages language, bool isMasked)
        {
            // The guard sits outside the try, so an unsupported language reaches the caller as an
            // exception instead of being logged and turned into an empty list.
            if (language != Languages.Italian_Italy)
                throw new NotSupportedException("Attempting to generate Italian Number with " + language);

            List<IPromptMemberRecording> recordingCollection = new List<IPromptMemberRecording>();

            try
            {
                // ePFGender.None gives the hundreds-digit files the "m" suffix like any non-female
                // gender, but never a gendered ending for the last two digits, since neither
                // gender test in the core overload matches None.
                recordingCollection = ConvertNumber(number, language, ePFGender.None, isMasked);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return recordingCollection;
        }

        /// <summary>
        /// Converts a number
        /// </summary>
        internal static List<IPromptMemberRecording> ConvertNumber(int number, Languages language, ePFGender gender, bool isMasked)
        {
            if (language != Languages.Italian_Italy)
                throw new NotSupportedException("Attempting to generate Italian Number with " + language);

            List<IPromptMemberRecording> recordingCollection = new List<IPromptMemberRecording>();
            string singular = string.Empty;
            string plural = string.Empty;

            try
            {
                // singular is appended to the file for the last two digits and plural to the
                // hundreds-digit files; female gives "f" for both, any other gender gives an empty
                // singular and "m" for plural.
                if (gender == ePFGender.Female)
                {
                    singular = "f";
                    plural = "f";
                }
                else
                {
                    singular = string.Empty;
                    plural = "m";
                }

                // A negative value gets the negative recording first and is then spoken as its
                // absolute value.
                if (number < 0)
                {
                    recordingCollection.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                // Zero-padding to six digits fixes the positions of the digit groups cut out
                // below, e.g. 7042 becomes "007042".
                string numberString = String.Format("{0:000000}", number);

                if (number == 0)
                {
                    recordingCollection.Add(PromptRecording.New(GenerateFilename("0"), language, PromptTypes.System, isMasked));
                }
                else if ((number >= 1) && (number <= cMaxReadbackValueOld))
                {
                    // The six digits split as 1 + 2 + 1 + 2: hundredK holds the hundred-thousands
                    // digit, tenThousand the ten-thousands and thousands digits, thousand the
                    // hundreds digit and hundreds the last two digits; for 123456 these are "1",
                    // "23", "4", "56".
                    string hundredK = numberString.Substring(0, 1);
                    string tenThousand = numberString.Substring(1, 2);
                    string thousand = numberString.Substring(3, 1);
                    string hundreds = numberString.Substring(4, 2);

                    // The checks below accept both "0" and "00" as an empty group, so a zero pair
                    // is skipped whichever form it has after CropTens.
                    CropTens(ref hundreds);
                    CropTens(ref tenThousand);

                    // A hundred-thousands digit of 1 with a zero pair uses the plain "100" file;
                    // otherwise the digit, "00" and the plural suffix are used, e.g. "100m" for
                    // 123456 or "300f" for a feminine 300000.
                    if ((hundredK != "0") && (hundredK != "00"))
                    {
                        if ((hundredK == "1") && (tenThousand == "00"))
                        {
                            recordingCollection.Add(PromptRecording.New(GenerateFilename("100"), language, PromptTypes.System, isMasked));
                        }
                        else
                        {
                            recordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}00{1}", hundredK, plural)), language, PromptTypes.System, isMasked));
                        }
                    }

                    // Convert.ToInt32 reads the pair as a number, so a leading zero does not
                    // affect the range tests below.
                    int tenThousandInt = Convert.ToInt32(tenThousand);

                    if ((tenThousand != "00") && (tenThousand != "0"))
                    {
                        // A pair from 1 to 9 is spoken with one combined file, the pair followed
                        // by "000", so no separate thousand word is added later; when the pair is
                        // exactly 1 and a hundred-thousands digit was spoken, a "1" file with the
                        // plural suffix comes first, e.g. "100m", "1m", then the combined file for
                        // 101000.
                        if ((tenThousandInt >= 1) && (tenThousandInt <= 9))
                        {
                            if ((tenThousandInt == 1) && (Convert.ToInt32(hundredK) > 0))
                                recordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("1{0}", plural)), language, PromptTypes.System, isMasked));
                            recordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}000", tenThousand)), language, PromptTypes.System, isMasked));
                        }
                        else
                            recordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", tenThousand)), language, PromptTypes.System, isMasked));
                    }

                    // The thousand word follows only a pair above 9; smaller pairs already carry
                    // it in their combined file.
                    if ((tenThousand != "00") && (tenThousand != "0") || ((hundredK != "0") && (hundredK != "00")))
                    {
                        if (tenThousandInt > 9)
                            recordingCollection.Add(PromptRecording.New(GenerateFilename(c_THOUSAND), language, PromptTypes.System, isMasked));
                    }

                    // The hundreds digit follows the same rule as the hundred-thousands digit:
                    // "100" when it is 1 and the last two digits are zero, otherwise digit, "00"
                    // and the plural suffix, e.g. "400m" for 123456.
                    if ((thousand != "0") && (thousand != "00"))
                    {
                        if ((thousand == "1") && (hundreds == "00"))
                        {
                            recordingCollection.Add(PromptRecording.New(GenerateFilename("100"), language, PromptTypes.System, isMasked));
                        }
                        else
                        {
                            recordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}00{1}", thousand, plural)), language, PromptTypes.System, isMasked));
                        }
                    }

                    if ((hundreds != "00") && (hundreds != "0"))
                    {
                        // The last two digits take the singular suffix only when Words reports a
                        // form for them in the requested gender; because the masculine singular is
                        // empty, a male result is the same bare filename either way, and a female
                        // one is the two digits followed by "f".
                        if (((gender == ePFGender.Male) && Words.GetInstance.HasMasculine(hundreds, Languages.Italian_Italy)) || ((gender == ePFGender.Female) && Words.GetInstance.HasFeminine(hundreds, Languages.Italian_Italy)))
                        {
                            recordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}{1}", hundreds, singular)), language, PromptTypes.System, isMasked));
                        }
                        else
                        {
                            recordingCollection.Add(PromptRecording.New(GenerateFilename(String.Format("{0}", hundreds)), language, PromptTypes.System, isMasked));
                        }
                    }
                }
                else
                {
                    // Values above cMaxReadbackValueOld are logged and read back as that maximum
                    // instead; the recursive result replaces the whole list built so far.
                    Logger.Log(Level.Warn, String.Format("[{0}] - Cannot convert number to voice - " + "maximum value has been reached.", c_PFTTSName));
                    recordingCollection = ConvertNumber(cMaxReadbackValueOld, language, gender, isMasked);
                }
            }
            catch (Exception ex)
            {
                // On an exception the recordings added before the failure are returned, so the
                // caller may get part of a number.
                Logger.Log(ex);
            }

            return recordingCollection;
        }

        internal static List<IPromptMemberRecording> ConvertNumber(double number, Languages language, ePFGender gender, bool isMasked)
        {
            if (language != Languages.Italian_Italy)
                throw new NotSupportedException("Attempting to generate Italian Number with " + language);

            List<IPromptMemberRecording> recordingCollection = new List<IPromptMemberRecording>();
            bool isNegative = IsNegative(ref number);
            // The integer part is spoken through the gendered integer overload, and the two-place
            // decimal recordings, if any, follow a point recording.
            int integers = GetIntegers(number);
            List<IPromptMemberRecording> decimals = ConvertDecimals(number, 2, language, isMasked);

            // The negative recording is added here only when the integer part is zero or decimals
            // follow; a negative value with a nonzero integer part and no decimals gets no
            // negative recording from this method.
            if (((integers == 0) || ((decimals != null) && (decimals.Count > 0))) && isNegative == true)
            {
                recordingCollection.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
            }

            recordingCollection.AddRange(ConvertNumber(integers, language, gender, isMasked));

            if ((decimals != null) && (decimals.Count > 0))
            {
                recordingCollection.Add(PromptRecording.New(GenerateFilename(c_POINT), language, PromptTypes.System, isMasked));
                recordingCollection.AddRange(decimals);
            }

            return recordingCollection;
        }

        #region Time Methods

        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool isMasked)
        {
            // Defaults to no rounding, so seconds are spoken.
            return ConvertTime(timespan, language, false, isMasked);
        }

        internal static List<IPromptMemberRecording> ConvertTime(TimeSpan timespan, Languages language, bool roundToNearestMinute, bool isMasked)
        {
            if (language != Languages.Italian_Italy)
                throw new NotSupportedException("Attempting to generate Italian Number with " + language);

            List<IPromptMemberRecording> recordings = new List<IPromptMemberRecording>();

            // TimeSpan.Hours, Minutes and Seconds are components, not totals, so whole days are
            // never spoken and 90 minutes reads as 1 hour 30 minutes; a count of exactly 1 selects
            // the singular unit file.
            int hours = timespan.Hours;
            if (hours > 1)
            {
                recordings.AddRange(ConvertTime(hours, language, c_HOURS, isMasked));
            }
            else if (hours == 1)
            {
                recordings.AddRange(ConvertTime(hours, language, c_HOUR, isMasked));
            }

            int minutes = timespan.Minutes;
            if (minutes > 1)
            {
                recordings.AddRange(ConvertTime(minutes, language, c_MINUTES, isMasked));
            }
            else if (minutes == 1)
            {
                recordings.AddRange(ConvertTime(minutes, language, c_MINUTE, isMasked));
            }
            else if ((minutes == 0) && (hours == 0) && (roundToNearestMinute == true))
            {
                // With rounding on, a span under one minute is spoken as one minute rather than
                // nothing.
                recordings.AddRange(ConvertTime(1, language, c_MINUTE, isMasked));
            }

            // When rounding is on, seconds are simply not spoken and the minutes are not adjusted
            // for them, so 0:02:50 is read as 2 minutes.
            if (roundToNearestMinute == false)
            {
                int seconds = timespan.Seconds;
                if (seconds > 1)
                {
                    recordings.AddRange(ConvertTime(seconds, language, c_SECONDS, isMasked));
                }
                else if (seconds == 1)
                {
                    recordings.AddRange(ConvertTime(seconds, language, c_SECOND, isMasked));
                }
                else if ((seconds == 0) && (hours == 0) && (minutes == 0))
                {
                    // A zero span with rounding off is spoken as 0 with the singular second unit,
                    // so the list is not empty in that case.
                    recordings.AddRange(ConvertTime(seconds, language, c_SECOND, isMasked));
                }
            }

            return recordings;
        }

        #endregion Time Methods

        #region Currency Methods

        /// <summary>
        /// Converts a number to a representation of currency
        /// </summary>
        /// <param name="number">Number to convert</param>
        /// <param name="currencyUnitName">Currency unit in which to convert</param>
        /// <param name="currencyFractionalName">Fractional currency unit in which to convert</param>
        internal static List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, string currencyUnitName, string currencyFractionalName, bool isMasked)
        {
            if (language != Languages.Italian_Italy)
                throw new NotSupportedException("Attempting to generate Italian Number with " + language);

            List<IPromptMemberRecording> recordingCollection = new List<IPromptMemberRecording>();

            try
            {
                int tempIntegerPart;
                int tempDecimalPart;
                IPromptMemberRecording currencyPluralRecording;
                IPromptMemberRecording currencyFracPluralRecording = null;
                List<IPromptMemberRecording> tempInRecording;
                List<IPromptMemberRecording> tempDecRecording;

                if (number < 0)
                {
                    // The sign is spoken once up front and the rest is built from the absolute
                    // value.
                    recordingCollection.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                tempIntegerPart = GetIntegers(number);
                tempDecimalPart = GetDecimals(number, 2);

                // Both parts use the gender-less integer overload, so each one is read without
                // gendered endings on its last two digits.
                tempInRecording = ConvertNumber(tempIntegerPart, language, isMasked);
                tempDecRecording = ConvertNumber(tempDecimalPart, language, isMasked);

                // Exactly 1 selects the unit name plus c_SINGULAR; any other count, including 0,
                // uses the bare unit name.
                if (tempIntegerPart == 1)
                {
                    currencyPluralRecording = PromptRecording.New(GenerateFilename(currencyUnitName + c_SINGULAR), language, PromptTypes.System, isMasked);
                }
                else
                {
                    currencyPluralRecording = PromptRecording.New(GenerateFilename(currencyUnitName), language, PromptTypes.System, isMasked);
                }

                // An empty fractional name leaves the fractional unit null, and the check below
                // then drops the whole fractional part.
                if (currencyFractionalName != string.Empty)
                {
                    if (tempDecimalPart == 1)
                    {
                        currencyFracPluralRecording = PromptRecording.New(GenerateFilename(currencyFractionalName + c_SINGULAR), language, PromptTypes.System, isMasked);
                    }
                    else
                    {
                        currencyFracPluralRecording = PromptRecording.New(GenerateFilename(currencyFractionalName), language, PromptTypes.System, isMasked);
                    }
                }

                recordingCollection.AddRange(tempInRecording.ToArray());
                recordingCollection.Add(currencyPluralRecording);

                // The decimal list is non-empty even for a zero fractional part, because the
                // integer overload speaks 0 as the "0" file; so with a fractional name set, the
                // conjunction, digits and fractional unit follow every amount.
                if ((tempDecRecording.Count > 0) && (currencyFractionalName != string.Empty))
                {
                    recordingCollection.Add(PromptRecording.New(GenerateFilename(c_AND), language, PromptTypes.System, isMasked));
                    recordingCollection.AddRange(tempDecRecording.ToArray());
                    recordingCollection.Add(currencyFracPluralRecording);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return recordingCollection;
        }

        #endregion Currency Methods

        private static List<IPromptMemberRecording> ConvertTime(int timeValue, Languages languageIQ, string timeunit, bool isMasked)
        {
            List<IPromptMemberRecording> recordingCollection = new List<IPromptMemberRecording>();

            try
            {
                // Masculine is the default, and Words decides whether the unit word is feminine so
                // the number agrees with it, e.g. the hundreds-digit files get "f" instead of "m".
                ePFGender gender = ePFGender.Male;

                if (Words.GetInstance.IsFeminine(timeunit, Languages.Italian_Italy))
                    gender = ePFGender.Female;

                recordingCollection = ConvertNumber(timeValue, languageIQ, gender, isMasked);

                // The unit file always comes after the number.
                recordingCollection.Add(PromptRecording.New(GenerateFilename(timeunit), languageIQ, PromptTypes.System, isMasked));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return recordingCollection;
        }

        public static List<IPromptMemberRecording> ConvertDateTime(DateTime datetime,
            DateFormatType dateFormat, TimeFormatType timeFormat, Languages language, Token token, bool isMasked)
        {
            var recordings = new List<IPromptMemberRecording>();

            // DateTime.MinValue is treated as no date: it is logged and an empty list is returned
            // before any recording is built.
            if (datetime == DateTime.MinValue)
            {
                Logger.Log(Level.Information, "BaseSpeechProvider::ConvertDateTime - Failed to Convert DateTime, Invalid date {0}", datetime);
                return recordings;
            }

            // converting day of a week in text file
            const string DayOfWeekConst = "DayOfWeek_";

            // DayOfWeek converts to 0 for Sunday through 6 for Saturday, giving DayOfWeek_0 to
            // DayOfWeek_6; months give Month_1 to Month_12, and the day number is used directly as
            // a filename.
            IPromptMemberRecording dayOfWeekText = PromptRecording.New(GenerateFilename(DayOfWeekConst + Convert.ToInt32(datetime.DayOfWeek)),
                language, PromptTypes.System, isMasked);

            //convert month in text file 
            const string MonthConst = "Month_";
            IPromptMemberRecording monthText = PromptRecording.New(GenerateFilename(MonthConst + datetime.Month),
                                       language, PromptTypes.System, isMasked);

            //converting day of a month
            IPromptMemberRecording dayText = PromptRecording.New(GenerateFilename(datetime.Day.ToString()),
                                     language, PromptTypes.System, isMasked);

            // When masked, the date is replaced by asterisks in the log.
            Logger.Log(Level.Verbose, token, string.Format("{0} - FormatDateTime [{1}] Language [{2}]", "pfTTSBase", isMasked ? "****" : datetime.ToString(), language));
         
            // Weekday, month and day are added in this fixed order for every format other than
            // None; the format only decides whether the year follows.
            if (dateFormat != DateFormatType.None)
            {
                //speak day of week, month, day
                recordings.Add(dayOfWeekText);
                recordings.Add(monthText);
                recordings.Add(dayText);

                //convert year to 2 pieces and speak
                if (dateFormat != DateFormatType.DDMMNoYear && dateFormat != DateFormatType.MMDDNoYear)
                {
                    // The last two digits of a four-digit year are parsed as a number, so 1905
                    // gives 5 and 2024 gives 24.
                    int number = int.Parse(datetime.Year.ToString().Substring(2, 2));
                    var yearForYearMinus2000 = PromptRecording.New(GenerateFilename(number.ToString()),
                              language, PromptTypes.System, isMasked);

                    // Years before 2000 are spoken as two pairs, e.g. 1987 becomes the "19" file
                    // then the "87" file.
                    if (datetime.Year < 2000)
                    {
                        //add only 19
                        number = int.Parse(datetime.Year.ToString().Substring(0, 2));
                        var yearForYearLessThan2000 = PromptRecording.New(GenerateFilename(number.ToString()),
                                                 language, PromptTypes.System, isMasked);

                        recordings.Add(yearForYearLessThan2000);
                        recordings.Add(yearForYearMinus2000);
                    }
                    else if (datetime.Year >= 2011 && datetime.Year <= 2019)
                    {
                        // Years 2011 to 2019 each use one file named by the full year, e.g.
                        // "2015".
                        number = int.Parse(datetime.Year.ToString());
                        recordings.Add(PromptRecording.New(GenerateFilename(number.ToString()),
                            language, PromptTypes.System, isMasked));
                    }
                    else
                    {
                        // Other years from 2000 on are built as "2", "thousand" and the last two
                        // digits, e.g. 2024 gives "2", "thousand", "24", and 2000 stops after
                        // "thousand".
                        recordings.Add(PromptRecording.New(GenerateFilename("2"), language, PromptTypes.System, isMasked));
                        recordings.Add(PromptRecording.New(GenerateFilename("thousand"), language, PromptTypes.System, isMasked));

                        if (datetime.Year != 2000)
                        {
                            recordings.Add(yearForYearMinus2000);
                        }
                    }
                }
            }

            if (timeFormat != TimeFormatType.None)
            {
                // The code handles part lists of two, three or four entries; the first entry is
                // the hour, and with three or four entries the last one is compared with "PM".
                List<string> times = TelephonyHelper.GetTimeParts(datetime);
                int timeHours = 0;
                // TryParse leaves timeHours at 0 if the first part is not a number.
                int.TryParse(times[0], out timeHours);
                string timePeriod = string.Empty;

                if (times.Count == 3)
                {
                    timePeriod = times[2];
                }
                else if (times.Count == 4)
                {
                    timePeriod = times[3];
                }

                //adjust to 24 hour time
                if (timeFormat == TimeFormatType.AMPM && timePeriod == "PM" && timeHours < 12)
                {
                    // In AMPM format a PM hour below 12 gets 12 added, e.g. 3 PM is spoken with
                    // the "15" file.
                    timeHours += 12;
                }

                recordings.Add(PromptRecording.New(GenerateFilename(timeHours.ToString()),
                                         language, PromptTypes.System, isMasked));

                if (times.Count == 2)
                {
                    // With two parts, a zero second part is spoken as the hundred file and any
                    // other value as its own file; this method has no try, so a non-numeric part
                    // throws to the caller.
                    if (Convert.ToInt32(times[1]) == 0)
                    {
                        recordings.Add(PromptRecording.New(GenerateFilename(c_HUNDRED),
                                                 language, PromptTypes.System, isMasked));
                    }
                    else
                    {
                        recordings.Add(PromptRecording.New(GenerateFilename(times[1]),
                                                 language, PromptTypes.System, isMasked));
                    }
                }
                else if (times.Count == 4)
                {
                    // With four parts, a third part other than "0" is spoken after an "Oh" file;
                    // Military then adds the fourth part, and AMPM with both middle parts "0" adds
                    // the hundred and hours files.
                    if (times[2] != "0")
                    {
                        recordings.Add(PromptRecording.New(GenerateFilename("Oh"),
                            language, PromptTypes.System, isMasked));
                        recordings.Add(PromptRecording.New(GenerateFilename(times[2].ToString()),
                                 language, PromptTypes.System, isMasked));
                    }

                    //speak minutes as words if used time format is 24 hours
                    if (timeFormat == TimeFormatType.Military)
                    {
                        recordings.Add(PromptRecording.New(GenerateFilename(times[3]),
                                                 language, PromptTypes.System, isMasked));
                    }
                    else if (timeFormat == TimeFormatType.AMPM && times[1] == "0" && times[2] == "0")
                    {
                        recordings.Add(PromptRecording.New(GenerateFilename(c_HUNDRED),
                                                  language, PromptTypes.System, isMasked));

                        recordings.Add(PromptRecording.New(GenerateFilename(c_HOURS),
                                                 language, PromptTypes.System, isMasked));
                    }
                }
                else
                {
                    // With three parts, a positive second part is spoken, and Military then adds
                    // the third part.
                    if (Convert.ToInt32(times[1]) > 0)
                    {
                        recordings.Add(PromptRecording.New(GenerateFilename(times[1]),
                                                 language, PromptTypes.System, isMasked));
                    }

                    //speak minutes as words if used time format is 24 hours
                    if (timeFormat == TimeFormatType.Military)
                    {
                        recordings.Add(PromptRecording.New(GenerateFilename(times[2]),
                                                 language, PromptTypes.System, isMasked));
                    }
                }
            }
            
            return recordings;
        }

        #endregion Static Methods
    }
}
