/*
 * Builds ordered lists of Spanish prompt recordings that, played in sequence, speak a date and
 * time, an integer, a decimal, a duration or a currency amount. Each piece is a system recording
 * named through GenerateFilename. Integers go through ConvertNumber(int), which splits the value
 * into million, thousand and final groups with BaseSpeechProvider.SplitAndFormatNumber.
 * FormatNumber then speaks each group with gendered hundreds and tens files, and FormatUnit adds
 * the million or thousand word, using a plural file when one exists on disk. The decimal, duration
 * and currency conversions all send their whole-number parts through ConvertNumber(int), choosing
 * gender from the unit word or the language.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elderix;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// Holds no instance state; every member is static, and the methods marked new hide the
    /// base-class versions, so the Spanish rules apply only when a caller names this type.
    /// </summary>
    internal class SpanishSpeechProvider: BaseSpeechProvider
    {
        /// <summary>
        /// Used only as the bracketed prefix of the warning logged when a number exceeds the
        /// readback maximum.
        /// </summary>
        private const string c_PFTTSName = "pfTTSSpanish";
		
        //Function
		public static new List<IPromptMemberRecording> ConvertDateTime(DateTime datetime, DateFormatType dateFormat, TimeFormatType timeFormat, Languages language, Token token, bool isMasked)
		{
			// Stays empty, and is returned as is, when the date is the default value.
			List<IPromptMemberRecording> voiceRecordingList = new List<IPromptMemberRecording>();
			// new DateTime() is the default value, 01/01/0001 00:00:00, and is treated as "no
			// date", so nothing is spoken for it.
			if (datetime == new DateTime())
			{
                Logger.Log(Level.Info, "BaseSpeechProvider::ConvertDateTime - Failed to Convert DateTime, Invalid date {0}", datetime);
				return voiceRecordingList;
			}

            string shortDayOfWeek = "DayOfWeek_"; //This is what the recordings are named as
			// The DayOfWeek enum runs from Sunday = 0 to Saturday = 6, so a Sunday selects the
			// "DayOfWeek_0" recording.
			int dayOfWeek = System.Convert.ToInt32(datetime.DayOfWeek);
            IPromptMemberRecording dowRecording = PromptRecording.New(GenerateFilename(shortDayOfWeek + dayOfWeek.ToString()), language, PromptTypes.System, isMasked);
            string shortMonth = "Month_"; //Here the recordings are named with a number rather than with the string name of the month
            // From here on the dayOfWeek variable is reused as scratch space for the month, the
            // day and the year, so it no longer holds the weekday.
            dayOfWeek = datetime.Month;
            IPromptMemberRecording monthRecording = PromptRecording.New(GenerateFilename(shortMonth + dayOfWeek.ToString()), language, PromptTypes.System, isMasked);
			// Days 1 to 31 are spoken with the plain number recordings, not with special ordinal
			// files.
			dayOfWeek = (int) datetime.Day;
            IPromptMemberRecording dayRecording = PromptRecording.New(GenerateFilename(dayOfWeek.ToString()), language, PromptTypes.System, isMasked);
            // A single "of" recording is created here and added both between day and month and
            // before the year.
            IPromptMemberRecording ofRecording = PromptRecording.New(GenerateFilename("of"), language, PromptTypes.System, isMasked);
			
			Logger.Log(Level.Debug, token, string.Format("{0} - FormatDateTime [{1}] Language [{2}]", "pfTTSBase", datetime, language));
			if (dateFormat != DateFormatType.None)
			{
				// Day-first formats speak weekday, day, "of", month, e.g. Tuesday 5 of 3. Every
				// other non-None format, including the month-first ones, speaks month, weekday,
				// day.
				switch(dateFormat)
				{
					case DateFormatType.DDMMYY:
					case DateFormatType.DDMM:
					case DateFormatType.DDMMNoYear:
						voiceRecordingList.Add(dowRecording);
						voiceRecordingList.Add(dayRecording);
						voiceRecordingList.Add(ofRecording);
						voiceRecordingList.Add(monthRecording);
						break;
					default:
						voiceRecordingList.Add(monthRecording);
						voiceRecordingList.Add(dowRecording);
						voiceRecordingList.Add(dayRecording);
						break;
				}
	            // Only the two NoYear formats leave the year out; every other date format appends
	            // "of" and the year.
	            if (!(dateFormat == DateFormatType.DDMMNoYear || dateFormat == DateFormatType.MMDDNoYear))
				{
					// Ok, we have the day of the week, day and month, now we do the year, also rather convoluted
					voiceRecordingList.Add(ofRecording);
					dayOfWeek = datetime.Year;
					// The year is now always two digits - might not be in the future
					dayOfWeek = int.Parse(dayOfWeek.ToString().Substring(2, 2));
	                IPromptMemberRecording yearRecording = PromptRecording.New(GenerateFilename(dayOfWeek.ToString()), language, PromptTypes.System, isMasked);

					// Check if 19xx, if so record the first two digits "19" and then "YY", else we need to record "2", "thousand", YY
					if (datetime.Year < 2000)
					{
	                    dayOfWeek = datetime.Year;
	                    IPromptMemberRecording yearPrefixRecording = PromptRecording.New(GenerateFilename(dayOfWeek.ToString().Substring(0, 2)), language, PromptTypes.System, isMasked);
						voiceRecordingList.Add(yearPrefixRecording);
						voiceRecordingList.Add(yearRecording);
					}
					else
					{
	                    // Years from 2000 on play "2", "thousand", then the last two digits, e.g.
	                    // 2024 gives "2", "thousand", "24".
	                    voiceRecordingList.Add(PromptRecording.New(GenerateFilename("2"), language, PromptTypes.System, isMasked));
	                    voiceRecordingList.Add(PromptRecording.New(GenerateFilename("thousand"), language, PromptTypes.System, isMasked));
						// The year 2000 stops after "thousand", because its last two digits are 0.
						if (datetime.Year != 2000)
							voiceRecordingList.Add(yearRecording);
					}
				}
			}

            // The "@" connector is added only when both a date and a time are spoken.
            if (!(dateFormat == DateFormatType.None ||
                timeFormat == TimeFormatType.None))
            {
                voiceRecordingList.Add(PromptRecording.New(GenerateFilename("@"), language, PromptTypes.System, isMasked));
            }

            if (!(timeFormat == TimeFormatType.None))
			{
                // The code reads element 0 as the hour and chooses what follows by the element
                // count: 2, 3 or 4. With 3 elements the marker compared with "PM" sits at index 2,
                // and with 4 elements at index 3.
                List<string> timeStrings = TelephonyHelper.GetTimeParts(datetime);

				// clock hour
				int hour = 0;
				// If the hour text does not parse, TryParse leaves the hour at 0.
				int.TryParse(timeStrings[0], out hour);
				
				string ampm = string.Empty;
				// First or second?
				if (timeStrings.Count == 3)
					ampm = timeStrings[2];
				else if (timeStrings.Count == 4)
					ampm = timeStrings[3];

				// Shifts afternoon hours onto the 24-hour scale, so "3" with PM plays the "15"
				// recording. 12 PM stays at 12.
				if (timeFormat == TimeFormatType.AMPM &&
					ampm == "PM" &&
                    hour < 12)
				{
					hour += 12;
				}
				
				voiceRecordingList.Add(PromptRecording.New(GenerateFilename(hour.ToString()), language, PromptTypes.System, isMasked));

				// With two parts, a minute value of 0 plays c_HUNDRED after the hour (e.g. 15,
				// hundred). Any other value plays its own number. A non-numeric minute makes
				// Convert.ToInt32 throw.
				if (timeStrings.Count == 2)
				{	
					if (System.Convert.ToInt32(timeStrings[1]) == 0)
						voiceRecordingList.Add(PromptRecording.New(GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked));
					else
						voiceRecordingList.Add(PromptRecording.New(GenerateFilename(timeStrings[1]), language, PromptTypes.System, isMasked));
				}
				else if (timeStrings.Count == 4)
				{
					// With four parts, element 2 is spoken after "Oh" unless it is "0".
					if (timeStrings[2] != "0")
					{
						voiceRecordingList.Add(PromptRecording.New(GenerateFilename("Oh"), language, PromptTypes.System, isMasked));
						voiceRecordingList.Add(PromptRecording.New(GenerateFilename(timeStrings[2]), language, PromptTypes.System, isMasked));
					}

					// Military format appends element 3. AMPM format adds hundred and hours only
					// when elements 1 and 2 are both "0".
					if (timeFormat == TimeFormatType.Military)
						voiceRecordingList.Add(PromptRecording.New(GenerateFilename(timeStrings[3]), language, PromptTypes.System, isMasked));
					else if (timeFormat == TimeFormatType.AMPM)
					{
						if (timeStrings[1] == "0" && timeStrings[2] == "0")
						{
							voiceRecordingList.Add(PromptRecording.New(GenerateFilename(c_HUNDRED), language, PromptTypes.System, isMasked));
							voiceRecordingList.Add(PromptRecording.New(GenerateFilename(c_HOURS), language, PromptTypes.System, isMasked));
						}
					}
				}
				else
				{
					// With any other count, element 1 is spoken only when it is above zero.
					// Military format then appends element 2.
					if (System.Convert.ToInt32(timeStrings[1]) > 0)
						voiceRecordingList.Add(PromptRecording.New(GenerateFilename(timeStrings[1]), language, PromptTypes.System, isMasked));

					if (timeFormat == TimeFormatType.Military)
						voiceRecordingList.Add(PromptRecording.New(GenerateFilename(timeStrings[2]), language, PromptTypes.System, isMasked));
				}
			}

			return voiceRecordingList;
		}

		/// <summary>
		/// Convert a number into a number voice recording, this function doesn't format decimals
		/// </summary>
		/// <param name="number">Number to record</param>
		/// <param name="language">Language</param>
		/// <param name="gender">Masculine, Feminine, Neitr</param>
		/// <returns>List of recordings, which need to be combined to result in the number recording(s)</returns>
		internal static new List<IPromptMemberRecording> ConvertNumber(int number, Languages language, ePFGender gender, bool isMasked)
		{
			// This check sits outside the try block, so an unsupported language throws to the
			// caller instead of being logged.
			if (language != Languages.Spanish_Spain && language != Languages.Spanish_Chile)
				throw new NotSupportedException("Attempting to generate Spanish Number with " + language);
            
            List<IPromptMemberRecording> recordings = new List<IPromptMemberRecording>();
			// Any exception below is logged, and whatever recordings were gathered before it are
			// returned.
			try
			{
				// The negative prefix comes first, and the rest of the method works on the
				// absolute value.
				if (number < 0)
				{
                    recordings.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
					number = -number;
				}
				//we have 6 value digits
				string partXXXXXX = string.Format("{0:000000}", number);
									
                // If the number is zero, then just say "Zero"
                if (number == 0)
                {
                    // Zero plays the single "0" recording. It is padded to "000000" above but
                    // never split into groups.
                    recordings.Add(PromptRecording.New(GenerateFilename("0"), language, PromptTypes.System, isMasked));
                }
                else if (number >= 1 && number <= BaseSpeechProvider.cMaxReadbackValue)
                {
                    // Covers 1 through BaseSpeechProvider.cMaxReadbackValue. The six-digit padding
                    // above turns 4500 into "004500" before the split.
                    string sMillions, sMillionsRemainder, sThousands, sThousandsRemainder, sHunderds, sHundredsRemainder;
                    sMillions = sMillionsRemainder = sThousands = sThousandsRemainder = sHunderds = sHundredsRemainder = string.Empty;

                    // Each group comes back as a hundreds string and a remainder string.
                    // FormatNumber treats them as hundreds and tens, and treats "0" or "00" as
                    // empty.
                    BaseSpeechProvider.SplitAndFormatNumber(partXXXXXX, ref sMillions, ref sMillionsRemainder, ref sThousands, ref sThousandsRemainder, ref sHunderds, ref sHundredsRemainder);

                    // Cater for potential issue where 4000000
                    // Should really be a generic fix
                    if (((sMillions != "0" && sMillions != "00") || (sMillionsRemainder != "0" && sMillionsRemainder != "00")))
                    {
                        // When only the millions group is non-zero, e.g. 4000000, the millions
                        // words are followed by "of", and the method returns without speaking the
                        // empty lower groups.
                        if (((sThousands == "0" || sThousands == "00") && (sThousandsRemainder == "0" || sThousandsRemainder == "00")) &&
                            ((sHunderds == "0" || sHunderds == "00") && (sHundredsRemainder == "0" || sHundredsRemainder == "00")))
                        {
                            recordings.AddRange(FormatNumber(language, sMillions, sMillionsRemainder, gender, BaseSpeechProvider.c_MILLION, isMasked));
                            recordings.Add(PromptRecording.New(GenerateFilename("of"), language, PromptTypes.System, isMasked));
                            return recordings;
                        }
                    }

                    // Otherwise the groups are spoken from largest to smallest. Empty groups add
                    // nothing, and the last group gets no unit word.
                    recordings.AddRange(FormatNumber(language, sMillions, sMillionsRemainder, gender, BaseSpeechProvider.c_MILLION, isMasked));
                    recordings.AddRange(FormatNumber(language, sThousands, sThousandsRemainder, gender, BaseSpeechProvider.c_THOUSAND, isMasked));
                    recordings.AddRange(FormatNumber(language, sHunderds, sHundredsRemainder, gender, isMasked));
                }
                else
                {
                    Logger.Log(Level.Warning, string.Format("[{0}] - Cannot convert number to voice - maximum value has been reached.", c_PFTTSName));
                    // Values above the maximum are clamped: the recursive call speaks
                    // cMaxReadbackValue itself, and its list replaces the one built so far.
                    recordings = ConvertNumber(BaseSpeechProvider.cMaxReadbackValue, language, gender, isMasked);
                }
            }
			catch(Exception ex)
			{
				Logger.Log(ex);
			}
			return recordings;
		}
		
        /// <summary>
        /// Male gives "m" for both parts and Female gives "f". None and any other value leave tens
        /// unsuffixed but still use the masculine "m" hundreds files.
        /// </summary>
        private static void FormatGenders(ePFGender gender, ref string sGenderHundreds, ref string sGenderTens)
        {
            switch(gender)
            {
                case ePFGender.None:
                    break;
                case ePFGender.Male:
                    sGenderTens = "m";
                    sGenderHundreds = "m";
                    return;
                case ePFGender.Female:
                    sGenderTens = "f";
                    sGenderHundreds = "f";
                    return;
                default:
                    break;
            }
            sGenderTens = string.Empty;
            sGenderHundreds = "m";
        }

        /// <summary>
        /// Used for the final group, which has no unit word after it.
        /// </summary>
        private static List<IPromptMemberRecording> FormatNumber(Languages language, string hundreds, string tens, ePFGender gender, bool isMasked)
        {
            return FormatNumber(language, hundreds, tens, gender, string.Empty, isMasked);
        }

        private static List<IPromptMemberRecording> FormatNumber(Languages language, string hundreds, string tens, ePFGender gender, string unitTag, bool isMasked)
        {
            List<IPromptMemberRecording> recordings = new List<IPromptMemberRecording>();

            // Gender Transcode
            string sGenderTens = string.Empty;
            string sGenderHundreds = string.Empty;            
            // The suffixes chosen here are appended to file names below, e.g. "300" plus "f" gives
            // "300f".
            FormatGenders(gender, ref sGenderHundreds, ref sGenderTens);

            // A group of exactly one hundred plays "hundred" for an empty, thousand or million
            // unit tag. Any other tag gets the "100m" file.
            if (hundreds != "0" && hundreds != "00")
            {
                if(hundreds == "1" && tens == "00")
                {
                    // Cater for thousands and millions
                    if (unitTag == string.Empty || unitTag == c_THOUSAND || unitTag == c_MILLION)
                        recordings.Add(PromptRecording.New(GenerateFilename("hundred"), language, PromptTypes.System, isMasked));
                    else
                        recordings.Add(PromptRecording.New(GenerateFilename(hundreds + "00m"), language, PromptTypes.System, isMasked));
                }
                else
                {
                    // Other hundreds use the gendered hundreds suffix, so 300 plays "300m" or
                    // "300f". The feminine file is used only where one exists, and never before
                    // a million, which is masculine.
                    if (sGenderHundreds == "f" && (unitTag == c_MILLION || !Words.GetInstance.HasFeminine(hundreds + "00", language)))
                        sGenderHundreds = "m";
                    // For example, hundreds "3" with Female gender and a feminine "300" file plays
                    // "300f". In a million group it plays "300m".
                    recordings.Add(PromptRecording.New(GenerateFilename(hundreds + "00" + sGenderHundreds), language, PromptTypes.System, isMasked));
                }
            }
            if (tens != "00" && tens != "0")
            {
                // A lone 1 in the thousands group, with no hundreds, says nothing. The unit word
                // that FormatUnit adds is spoken alone, so 1000 plays just the thousand recording.
                if (tens == "1" && unitTag == c_THOUSAND && (hundreds == "00" || hundreds == "0"))
                {    // do nothing this is already implied as "one thousand" is untidy
                }
                else
                {
                    // Any other 1 in a million, thousand or unit-less group plays the "1-singular"
                    // recording, e.g. 101 thousand or a standalone 1.
                    if (tens == "1" && (unitTag == BaseSpeechProvider.c_MILLION || unitTag == BaseSpeechProvider.c_THOUSAND || unitTag == string.Empty))
                        recordings.Add(PromptRecording.New(GenerateFilename("1-singular"), language, PromptTypes.System, isMasked));
                    else
                    {
                        // Male gender takes the "m" suffix whenever a masculine file exists.
                        // Female takes "f" only for 21, 31 through 91, and only when a feminine
                        // file exists. All other cases play the plain number, e.g. Female 5 plays
                        // "5".
                        if ((gender == ePFGender.Male && Words.GetInstance.HasMasculine(tens, language)) ||
                            (gender == ePFGender.Female && Words.GetInstance.HasFeminine(tens, language) && (tens == "21" || tens == "31" || tens == "41" || tens == "51" || tens == "61" || tens == "71" || tens == "81" || tens == "91")))
                            recordings.Add(PromptRecording.New(GenerateFilename(tens + sGenderTens), language, PromptTypes.System, isMasked));
                        else
                            recordings.Add(PromptRecording.New(GenerateFilename(tens), language, PromptTypes.System, isMasked));
                    }
                }
            }

            // Adds the group's unit word after its digits. FormatUnit returns null when there is
            // no tag or the group is empty.
            IPromptMemberRecording unitRecort = FormatUnit(hundreds, tens, unitTag, language, isMasked);
            if (unitRecort != null)
            {
                recordings.Add(unitRecort);
            }

            return recordings;
        }

        private static IPromptMemberRecording FormatUnit(string hundreds, string tens, string unitTag,
            Languages language, bool isMasked)
        {
            IPromptMemberRecording sUnitRecording = null;
            // An empty tag means the final group, which never has a unit word.
            if (!string.IsNullOrEmpty(unitTag))
            {
                // Only the exact pair "0" and "00" counts as an empty group here, and it gets no
                // unit.
                if (!(hundreds == "0" && tens == "00"))
                {
                    try
                    {
                        // Plural formatting for millions
                        if (unitTag.ToLower().Contains(c_MILLION.ToLower()))
                        {
                            // Every million count other than exactly one tries the "_plur" variant
                            // of the tag. That variant is used only if its file exists in the
                            // speech media folder for the language.
                            if (!(hundreds == "0" && tens == "1"))
                            {
                                // get string value from language enum
                                StringEnum.GetStringValue(language);
                                string filename = GenerateFilename(unitTag + "_plur");
                                if (File.Exists(Path.Combine(jaltaRen.BAL.Settings.Common.GetSpeechMediaDir(language), filename)))
                                {
                                    sUnitRecording = PromptRecording.New(filename, language, PromptTypes.System, isMasked);
                                }
                            }
                        }
                        // Falls back to the singular unit file when no plural applied or the
                        // plural file was missing.
                        if (sUnitRecording == null)
                            sUnitRecording = PromptRecording.New(GenerateFilename(unitTag), language, PromptTypes.System, isMasked);
                    }
                    catch (Exception)
                    {
                        // Any failure, such as in the media-folder lookup, drops the unit word
                        // instead of stopping the number.
                        return null;
                    }
                }
            }
            return sUnitRecording;
        }
		
		/// <summary>
        /// Convert a number into a number voice recording, this function does format decimals
        /// </summary>
        /// <param name="number">Number to record</param>
        /// <param name="language">Language</param>
        /// <param name="gender">Masculine, Feminine, Netural (not currently used)</param>
        /// <returns>List of recordings, which need to be combined to result in the number recording(s)</returns>
        internal static new List<IPromptMemberRecording> ConvertNumber(double number, Languages language, ePFGender gender, bool isMasked)
        {
            // Voice number formater, formates ints and decimals into voice ala: 10.34 -> "ten", "point", "three", "four"
            if (language != Languages.Spanish_Spain && language != Languages.Spanish_Chile)
                throw new NotSupportedException("Attempting to generate Spanish Number with " + language);
            
            List<IPromptMemberRecording> recordings = new List<IPromptMemberRecording>();

            // number is passed by reference, so the value used below is whatever IsNegative leaves
            // in it.
            bool bIsNegative = BaseSpeechProvider.IsNegative(ref number);
            int intVal = BaseSpeechProvider.GetIntegers(number);
            // Up to two decimal digits are converted. A null or empty result is treated as having
            // no fractional part.
            List<IPromptMemberRecording> decimalRecordings = BaseSpeechProvider.ConvertDecimals(number, 2, language, isMasked);

            // The sign is added here when the integer part is 0, because ConvertNumber(int) adds
            // its own prefix only for values below zero. It is also added when decimals follow.
            // For example, -0.5 plays negative, 0, point, then the decimal digits.
            if ((intVal == 0 || (decimalRecordings != null && decimalRecordings.Count > 0)) && bIsNegative)
                recordings.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));

            recordings.AddRange(ConvertNumber(intVal, language, gender, isMasked));

            if (decimalRecordings != null && decimalRecordings.Count > 0)
            {
                // The "point" recording appears only when decimal recordings exist, so a whole
                // value plays just the integer.
                recordings.Add(PromptRecording.New(GenerateFilename(c_POINT), language, PromptTypes.System, isMasked));
                recordings.AddRange(decimalRecordings);
            }

            return recordings;
        }

        internal static new List<IPromptMemberRecording> ConvertTime(System.TimeSpan timespan, Languages language, bool isMasked)
        {
            // Leaves seconds in the output, because rounding is off by default.
            return ConvertTime(timespan, language, false, isMasked);
        }

        internal static new List<IPromptMemberRecording> ConvertTime(System.TimeSpan timespan, Languages language, bool roundToNearestMinute, bool isMasked)
        {
            if (language != Languages.Spanish_Spain && language != Languages.Spanish_Chile)
                throw new NotSupportedException("Attempting to generate Spanish Number with " + language);

            List<IPromptMemberRecording> recordings = new List<IPromptMemberRecording>();

            // TimeSpan.Hours is the hours component only, from 0 to 23, so days are not spoken: 26
            // hours plays 2 hours. The singular unit is used only for exactly 1.
            if (timespan.Hours > 1)
            {
                recordings.AddRange(ConvertTime(timespan.Hours, language, c_HOURS, isMasked));
            }
            else if (timespan.Hours == 1)
            {
                recordings.AddRange(ConvertTime(timespan.Hours, language, c_HOUR, isMasked));
            }

            // Minutes follow the same rule: plural above 1, singular for exactly 1, nothing for 0.
            if (timespan.Minutes > 1)
            {
                recordings.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTES, isMasked));
            }
            else if (timespan.Minutes == 1)
            {
                recordings.AddRange(ConvertTime(timespan.Minutes, language, c_MINUTE, isMasked));
            }
            else if (timespan.Minutes == 0 & roundToNearestMinute && timespan.Hours == 0)
            {
                // With rounding on, a span under one minute and under one hour is spoken as 1
                // minute. Seconds are otherwise dropped, not rounded, so 2 minutes 50 seconds
                // plays 2 minutes.
                recordings.AddRange(ConvertTime(1, language, c_MINUTE, isMasked));
            }

            // Seconds are spoken only when rounding is off.
            if (!roundToNearestMinute)
            {
                if (timespan.Seconds > 1)
                {
                    recordings.AddRange(ConvertTime(timespan.Seconds, language, c_SECONDS, isMasked));
                }
                else if (timespan.Seconds == 1)
                {
                    recordings.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, isMasked));
                }
                else if (timespan.Seconds == 0 && timespan.Hours == 0 && timespan.Minutes == 0)
                {
                    // A completely zero span plays 0 with the singular second unit, so the list is
                    // never empty for it.
                    recordings.AddRange(ConvertTime(timespan.Seconds, language, c_SECOND, isMasked));
                }
            }

            return recordings;
        }

        internal static new List<IPromptMemberRecording> ConvertCurrency(double number, Languages language, string currencyUnitName, string currencyFractionalName, bool isMasked)
        {
            if (language != Languages.Spanish_Spain && language != Languages.Spanish_Chile)
                throw new NotSupportedException("Attempting to generate Spanish Number with " + language);

            List<IPromptMemberRecording> recordings = new List<IPromptMemberRecording>();

            try
            {
                // The sign prefix comes before both the whole and fractional parts, which are then
                // computed from the absolute amount.
                if (number < 0)
                {
                    recordings.Add(PromptRecording.New(GenerateFilename(c_NEGATIVE), language, PromptTypes.System, isMasked));
                    number = -number;
                }

                int intVal = BaseSpeechProvider.GetIntegers(number);
                // The fractional part is taken to two digits and spoken as a whole number, e.g.
                // 12.05 gives 12 and 5.
                int decVal = BaseSpeechProvider.GetDecimals(number, 2);

                ePFGender gender = ePFGender.None;
                // Chilean amounts use feminine number forms for both parts. Other Spanish amounts
                // use None, which means masculine hundreds and unsuffixed tens.
                if (language == Languages.Spanish_Chile)
                    gender = ePFGender.Female;

                List<IPromptMemberRecording> intRecordings = ConvertNumber(intVal, language, gender, isMasked);
                List<IPromptMemberRecording> decRecordings = ConvertNumber(decVal, language, gender, isMasked);
                
                IPromptMemberRecording intUnitRecording;
                // Exactly one unit adds c_SINGULAR to the currency file name. Zero, and any value
                // above one, use the plain name.
                if (intVal == 1)
                {
                    intUnitRecording = PromptRecording.New(GenerateFilename(currencyUnitName + c_SINGULAR), language, PromptTypes.System, isMasked);
                }
                else
                {
                    intUnitRecording = PromptRecording.New(GenerateFilename(currencyUnitName), language, PromptTypes.System, isMasked);
                }

                IPromptMemberRecording decUnitRecording = null;
                // An empty fractional name means the currency has no fractional unit, so no
                // fraction unit recording is built.
                if (currencyFractionalName != string.Empty)
                {
                    if (decVal == 1)
                        decUnitRecording = PromptRecording.New(GenerateFilename(currencyFractionalName + c_SINGULAR), language, PromptTypes.System, isMasked);
                    else
                        decUnitRecording = PromptRecording.New(GenerateFilename(currencyFractionalName), language, PromptTypes.System, isMasked);
                }
                
                // The order is: whole-number words, currency unit, then "and", fraction words and
                // fraction unit when a fractional name is set.
                recordings.AddRange(intRecordings.ToArray());
                recordings.Add(intUnitRecording);

                if (decRecordings.Count > 0 && currencyFractionalName != string.Empty)
                {
                    recordings.Add(PromptRecording.New(GenerateFilename(c_AND), language, PromptTypes.System, isMasked));
                    recordings.AddRange(decRecordings.ToArray());
                    recordings.Add(decUnitRecording);
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }
            return recordings;
        }
		
        internal static List<IPromptMemberRecording> ConvertTime(int timeValue, Languages language, string timeunit, bool isMasked)
        {
            if (language != Languages.Spanish_Spain && language != Languages.Spanish_Chile)
                throw new NotSupportedException("Attempting to generate Spanish Number with " + language);

            List<IPromptMemberRecording> recordings = new List<IPromptMemberRecording>();
            try
            {
                ePFGender gender = ePFGender.Male;
                // Gender comes from whether the unit word is feminine in the Spain Spanish word
                // table, whatever language was requested, so Chile uses the same agreement.
                if (Words.GetInstance.IsFeminine(timeunit, Languages.Spanish_Spain))
                    gender = ePFGender.Female;

                // The number list replaces the empty list, and the unit word is appended after it,
                // e.g. 3 with c_MINUTES plays "3" then the minutes recording.
                recordings = ConvertNumber(timeValue, language, gender, isMasked);
                recordings.Add(PromptRecording.New(GenerateFilename(timeunit), language, PromptTypes.System, isMasked));
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }

            return recordings;
        }        
    }
}
