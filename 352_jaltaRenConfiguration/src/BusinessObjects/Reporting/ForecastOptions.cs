/*
 * Holds forecast settings as an object that XmlSerializer turns into text through ToString and
 * back through Load. The settings cover service level and service time, wrap-up, agent efficiency,
 * and changes to average talk time, calls offered and weekly totals. Durations are kept as seconds
 * but exposed as "hh:mm:ss" strings, enums are exposed as ints, and day selections are stored as
 * seven comma-separated "1"/"0" flags, so the XML holds plain values. GetFilterString turns the
 * settings into a localized, semicolon-separated summary through StringTranslator. The remaining
 * public methods give forecasting code typed views such as seconds, parsed change values,
 * reordered day arrays and interval start and end times.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;


using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;


namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    /// <summary>
    /// Forecast options
    /// </summary>
    [System.Serializable()]
    [XmlType("ForecastOptions")]
    public class ForecastOptions
    {
        /// <summary>
        /// Highest interval index accepted for the calls-offered hours; it is the default end hour,
        /// and StartTime and EndTime both map it to 23:59 instead of looking it up in
        /// TimeIntervals.
        /// </summary>
        private const int LastInterval = 95;

        /// <summary>
        /// These enum-typed settings are exposed through int properties below, and their setters
        /// cast any int without checking that it names a member.
        /// </summary>
        private ModifyType modifyAvgTalkType;
        private ModifyType modifyCallsOfferedType;
        private int applyCallOfferedStartHour;
        private ModifyType modifyWeeklyTotalsType;
        private bool m_minsecTimeFormat;

        public ForecastOptions() { }

        [XmlElement("TimeFormatIsMinSec")]
        public bool TimeFormatIsMinSec
        {
            get
            {
                return m_minsecTimeFormat;
            }
            set
            {
                m_minsecTimeFormat = value;
            }
        }

        [XmlElement("ServicePercent")]
        public int ServicePercent { get { return servicePercent; } set { servicePercent = value; } }

        /// <summary>
        /// Stored as seconds; the setter parses "hh:mm:ss" or "mm:ss" through ConvertToSeconds and
        /// the getter always formats back to "hh:mm:ss", so "8:20" is read back as "00:08:20".
        /// </summary>
        [XmlElement("ServiceTime")]
        public string ServiceTime
        {
            get
            {
                return ConvertToString(serviceTime);
            }
            set
            {
                serviceTime = ConvertToSeconds(value);
            }
        }

        /// <summary>
        /// Uses the same seconds round-trip as ServiceTime; the default 15 reads back as
        /// "00:00:15".
        /// </summary>
        [XmlElement("WrapUpTime")]
        public string WrapUpTime
        {
            get
            {
                return ConvertToString(wrapUp);
            }
            set
            {
                wrapUp = ConvertToSeconds(value);
            }
        }
        [XmlElement("AgentEfficiency")]
        public double AgentEfficiency { get { return agentEfficiency; } set { agentEfficiency = value; } }

        [XmlElement("ModifyAverageTalkType")]
        public int ModifyAverageTalkType { get { return (int)modifyAvgTalkType; } set { modifyAvgTalkType = (ModifyType)value; } }

        [XmlElement("ModifyAverageTalkValue")]
        public string ModifyAverageTalkValue { get { return modifyAvgTalkValue; } set { modifyAvgTalkValue = value; } }

        /// <summary>
        /// A stored 1 selects the forecasted wording in GetFilterString, and ApplyData.Historic is
        /// the value the Historical methods test for.
        /// </summary>
        [XmlElement("ApplyAverageTalkChangesToData")]
        public int ApplyAverageTalkChangesToData { get { return (int)applyAvgTalk; } set { applyAvgTalk = (ApplyData)value; } }

        /// <summary>
        /// Holds seven comma-separated flags; getDays reorders them before use.
        /// </summary>
        [XmlElement("ApplyAverageTalkChangesToDays")]
        public string ApplyAverageTalkChangesToDays { get { return applyAvgTalkDaysOfWeek; } set { applyAvgTalkDaysOfWeek = value; } }

        [XmlElement("ModifyCallsOfferedType")]
        public int ModifyCallsOfferedType { get { return (int)modifyCallsOfferedType; } set { modifyCallsOfferedType = (ModifyType)value; } }

        [XmlElement("ModifyCallsOfferedValue")]
        public string ModifyCallsOfferedValue { get { return modifyCallsOfferedValue; } set { modifyCallsOfferedValue = value; } }

        [XmlElement("ApplyCallsOfferedChangesToData")]
        public int ApplyCallsOfferedChangesToData { get { return (int)applyCallsOffered; } set { applyCallsOffered = (ApplyData)value; } }

        [XmlElement("ApplyCallsOfferedChangesToDays")]
        public string ApplyCallsOfferedChangesToDays { get { return applyCallsOfferedDaysOfWeek; } set { applyCallsOfferedDaysOfWeek = value; } }

        /// <summary>
        /// This is an interval index, not a clock hour; StartTime converts it through TimeIntervals
        /// and treats LastInterval as a special case.
        /// </summary>
        [XmlElement("ApplyCallsOfferedChangesToStartHour")]
        public int ApplyCallsOfferedChangesToStartHour { get { return applyCallOfferedStartHour; } set { applyCallOfferedStartHour = value; } }

        [XmlElement("ApplyCallsOfferedChangesToEndHour")]
        public int ApplyCallsOfferedChangesToEndHour { get { return applyCallOfferedEndHour; } set { applyCallOfferedEndHour = value; } }

        [XmlElement("ModifyWeeklyTotalsType")]
        public int ModifyWeeklyTotalsType { get { return (int)modifyWeeklyTotalsType; } set { modifyWeeklyTotalsType = (ModifyType)value; } }

        [XmlElement("ModifyWeeklyTotalsValue")]
        public string ModifyWeeklyTotalsValue { get { return modifyWeeklyTotalsValue; } set { modifyWeeklyTotalsValue = value; } }

        [XmlElement("ApplyToWeeklyTotalsData")]
        public int ApplyToWeeklyTotalsData { get { return (int)applyWeeklyTotals; } set { applyWeeklyTotals = (ApplyData)value; } }

        /// <summary>
        /// These initializers run on construction, before XmlSerializer assigns elements, so an
        /// element missing from the XML keeps the default shown here.
        /// </summary>
        private int servicePercent = 99;
        private int serviceTime = 500;
        private int wrapUp = 15;
        private double agentEfficiency = 100;
        private string modifyAvgTalkValue = "0";
        private ApplyData applyAvgTalk = ApplyData.Current;
        private string applyAvgTalkDaysOfWeek = "1,1,1,1,1,1,1";
        private string modifyCallsOfferedValue = "0";
        private ApplyData applyCallsOffered = ApplyData.Current;
        private string applyCallsOfferedDaysOfWeek = "1,1,1,1,1,1,1";
        private int applyCallOfferedEndHour = LastInterval;
        private string modifyWeeklyTotalsValue = "0";
        private ApplyData applyWeeklyTotals = ApplyData.Current;

        /// <summary>
        /// Parses a duration into total seconds: three parts are hours, minutes and seconds, and
        /// two parts are minutes and seconds. For example, "01:02:03" gives 3600 + 120 + 3 = 3723,
        /// and "8:20" gives 500.
        /// </summary>
        private int ConvertToSeconds(string value)
        {
            int hours = 0, minutes, seconds = 0;
            // Sets minutes to 0 as well, since C# requires it to be definitely assigned on the
            // path where no colon is found.
            minutes = seconds = hours;
            // A value with no colon, such as "90", skips parsing and returns 0.
            if (value.Contains(":"))
            {
                string[] split = value.Split(':');
                if (split.Length == 0)
                {
                    return 0;
                }

                // More than three parts, as in "1:2:3:4", give 0 instead of a partial result.
                if (split.Length > 3)
                {
                    return 0;
                }

                if (split.Length == 3)
                {
                    // A part that fails int.TryParse becomes 0 while the other parts still count,
                    // so "xx:05:00" gives 300.
                    int.TryParse(split[0], out hours);
                    int.TryParse(split[1], out minutes);
                    int.TryParse(split[2], out seconds);

                }
                else
                {
                    //assume a mmss format
                    int.TryParse(split[0], out minutes);
                    int.TryParse(split[1], out seconds);
                }
            }
            return ((hours * 60) * 60) + (minutes * 60) + seconds;
        }

        /// <summary>
        /// Splits total seconds into hours, minutes and remaining seconds and pads each to two
        /// digits; for example, 3723 gives "01:02:03", and hours above 99 simply get more digits.
        /// </summary>
        private string ConvertToString(int value)
        {
            int hours = 0, minutes = 0, seconds = 0;
            hours = value / 3600;
            minutes = (value - (hours * 3600)) / 60;
            seconds = value - (hours * 3600) - (minutes * 60);
            return string.Format("{0}:{1}:{2}", hours.ToString().PadLeft(2, '0'), minutes.ToString().PadLeft(2, '0'), seconds.ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// Uses the same split as ConvertToString and places the result on today's date; 86400
        /// seconds or more give an hour of 24 or above, which the DateTime constructor rejects with
        /// an exception.
        /// </summary>
        private DateTime ConvertToDateTime(int value)
        {
            int hours = 0, minutes = 0, seconds = 0;
            hours = value / 3600;
            minutes = (value - (hours * 3600)) / 60;
            seconds = value - (hours * 3600) - (minutes * 60);

            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hours, minutes, seconds);
        }

        /// <summary>
        /// Moves the first flag to the end: flag i for i ≥ 1 lands at index i - 1 and flag 0 at the
        /// end, so "1,0,0,0,0,0,1" gives F,F,F,F,F,T,T. Any text other than "1" counts as false.
        /// </summary>
        private bool[] getDays(string value)
        {
            bool[] days = new bool[7];
            string[] flags = value.Split(',');
            int idx = 0;
            // Starting at 1 is what performs the shift; with more than seven flags, idx reaches 7
            // and a write to days throws IndexOutOfRangeException.
            for (int i = 1; i < flags.Length; i++)
            {
                if (flags[i] == "1")
                {
                    days[idx++] = true;
                }
                else
                {
                    days[idx++] = false;
                }
            }
            // With fewer than seven flags, the first flag lands right after the others and the
            // remaining slots stay false.
            if (flags[0] == "1")
            {
                days[idx] = true;
            }
            else
            {
                days[idx] = false;
            }
            return days;
        }

        /// <summary>
        /// Appends parts in a fixed order, each ending in ";": average talk change, talk days,
        /// calls days, calls hours, calls change, then weekly change. The talk-days, calls-days and
        /// hours parts always appear; each of the three change parts appears only when its value is
        /// non-zero, or above zero for weekly totals.
        /// </summary>
        public string GetFilterString(Languages language)
        {
            StringTranslator resName = new StringTranslator(language);
            StringBuilder sb = new StringBuilder();
            // Tests the parsed value, so "0", "-0" or text that parses to 0 leaves the whole talk
            // change out.
            if (this.AverageTalkTimeAsFloat() != 0)
            {
                // A stored 1 gives the forecasted wording and any other value the historical one;
                // the same rule holds for calls and weekly totals below.
                if (ApplyAverageTalkChangesToData == 1)
                {
                    sb.Append(resName.getStringForResource("ModifyForecastedAvgTalk"));
                }
                else
                {
                    sb.Append(resName.getStringForResource("ModifyHistoricalAvgTalk"));
                }
                switch ((ModifyType)ModifyAverageTalkType)
                {
                    case ModifyType.ByPercent:
                        sb.Append(resName.getStringForResource("ByPercent"));
                        break;
                    case ModifyType.ByValue:
                        sb.Append(resName.getStringForResource("ByValue"));
                        break;
                    case ModifyType.ToValue:
                        sb.Append(resName.getStringForResource("ToValue"));
                        break;
                }
                // Appends the raw text as typed, for example "-1:30", not the seconds value.
                sb.Append(this.modifyAvgTalkValue);
                sb.Append(";");
            }
                sb.Append(resName.getStringForResource("ModifyAvgApplyForDays"));
                sb.Append(" ");
                sb.Append(getDaysName(this.getDays(this.applyAvgTalkDaysOfWeek),resName));
                sb.Append(";");
            sb.Append(resName.getStringForResource("ModifyCallsApplyForDays"));
            sb.Append(" ");
            sb.Append(getDaysName(this.getDays(this.applyCallsOfferedDaysOfWeek), resName));
            sb.Append(";");
            sb.Append(resName.getStringForResource("ModifyCallsApplyForHours"));
            sb.Append(" ");
            // TimeOfDay.ToString gives "hh:mm:ss", so the default end hour shows as "23:59:00".
            sb.Append(this.StartTime().TimeOfDay.ToString());
            sb.Append("-");
            sb.Append(this.EndTime().TimeOfDay.ToString());
            sb.Append(";");
            if (this.CallsOfferedAsInt() != 0)
            {
                if (ApplyCallsOfferedChangesToData == 1)
                {
                    sb.Append(resName.getStringForResource("ModifyForecastedCalls"));
                }
                else
                {
                    sb.Append(resName.getStringForResource("ModifyHistoricalCalls"));
                }

                switch ((ModifyType)ModifyCallsOfferedType)
                {
                    case ModifyType.ByPercent:
                        sb.Append(resName.getStringForResource("ByPercent"));
                        break;
                    case ModifyType.ByValue:
                        sb.Append(resName.getStringForResource("ByValue"));
                        break;
                    case ModifyType.ToValue:
                        sb.Append(resName.getStringForResource("ToValue"));
                        break;
                }
                // Appends the parsed integer, so an entry of "+15" shows as "15".
                sb.Append(this.CallsOfferedAsInt());
                sb.Append(";");
            }
            if (this.WeeklyTotalChangeValue() > 0)
            {
                if (ApplyToWeeklyTotalsData == 1)
                {
                    sb.Append(resName.getStringForResource("ModifyForecastedWeekly"));
                }
                else
                {
                    sb.Append(resName.getStringForResource("ModifyHistoricalWeekly"));
                }

                // Only ByPercent and ToValue have wording here; any other type appends no mode
                // text before the value.
                switch ((ModifyType)ModifyWeeklyTotalsType)
                {
                    case ModifyType.ByPercent:
                        sb.Append(resName.getStringForResource("ByPercent"));
                        break;
                    case ModifyType.ToValue:
                        sb.Append(resName.getStringForResource("ToValue"));
                        break;
                }
                sb.Append(this.modifyWeeklyTotalsValue);
                sb.Append(";");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds a comma-joined list of localized names for the true entries, using DayOfWeek
        /// names plus "_Textbox" as resource keys; index 6 gives (6 + 1) % 7 = 0, which is
        /// "Sunday_Textbox".
        /// </summary>
        private string getDaysName(bool[] days, StringTranslator resName)
        {
            StringBuilder sb = new StringBuilder();
            int idx = 0;
            foreach (bool day in days)
            {
                if (day)
                {
                    // Index 0 maps to Sunday in DayOfWeek, but getDays puts Monday first, so the
                    // index is shifted by one to follow getDays order.
                    string dayOfWeek = Enum.GetName(typeof(DayOfWeek), (idx + 1) % 7) + "_Textbox";
                    sb.Append(resName.getStringForResource(dayOfWeek));
                    sb.Append(",");
                }
                idx++;
            }
            // Drops the trailing comma; when no day is selected, the result is an empty string.
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Serializes this object to XML in memory and decodes the bytes as ASCII, so any non-ASCII
        /// byte in the output becomes '?'.
        /// </summary>
        public override string ToString()
        {
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(ForecastOptions));
            MemoryStream memorystream = new MemoryStream();
            xs.Serialize(memorystream, this);
            memorystream.Position = 0;
            return Encoding.ASCII.GetString(memorystream.ToArray());
        }

        /// <summary>
        /// Returns a new ForecastOptions and leaves this instance unchanged. An empty string, or
        /// XML that fails to deserialize, yields null because exceptions are swallowed; a null
        /// string throws at the Length check.
        /// </summary>
        public ForecastOptions Load(string data)
        {
            ForecastOptions fcstOpts = null;
            if (data.Length > 0)
            {
                try
                {
                    System.Xml.XmlTextReader textReader = new System.Xml.XmlTextReader(new StringReader(data));
                    // With DTD processing prohibited, a document containing a DTD throws, which is
                    // caught and yields null.
                    textReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(ForecastOptions));
                    fcstOpts = xs.Deserialize(textReader) as ForecastOptions;
                }
                catch (Exception)
                { }
            }
            return fcstOpts;
        }

        public int WrapUpInSeconds()
        {
            return this.wrapUp;
        }

        public int ServiceTimeInSeconds()
        {
            return this.serviceTime;
        }

        /// <summary>
        /// Strips a leading "-", reads the rest as a plain number for ByPercent or as a duration in
        /// seconds otherwise, then restores the sign; "-1:30" by value gives -90, and "12.5" by
        /// percent gives 12.5.
        /// </summary>
        public float AverageTalkTimeAsFloat()
        {
            string v = string.Empty;
            bool neg = false;
            double value = 0;
            v = this.ModifyAverageTalkValue;
            if (v.StartsWith("-"))
            {
                v = v.Remove(0, 1);
                neg = true;
            }
            if (modifyAvgTalkType == ModifyType.ByPercent)
            {
                double.TryParse(v, out value);
            }
            else
            {
                // Non-percent values go through ConvertToSeconds, so a value without a colon, such
                // as "30", gives 0.
                value = ConvertToSeconds(v);
            }
            if (neg)
            {
                value = 0 - value;
            }
            return (float)value;
        }

        /// <summary>
        /// Unparsable or fractional text, such as "2.5", yields 0 because int.TryParse fails.
        /// </summary>
        public int CallsOfferedAsInt()
        {
            int v = 0;
            int.TryParse(this.modifyCallsOfferedValue, out v);
            return v;
        }

        public bool HistoricalChangesToAverageTalkTime()
        {
            return this.applyAvgTalk == ApplyData.Historic;
        }


        public bool MarkupAverageTalkByValue()
        {
            return this.modifyAvgTalkType == ModifyType.ByValue;
        }

        public bool MarkupAverageTalkByPercent()
        {
            return this.modifyAvgTalkType == ModifyType.ByPercent;
        }

        public bool MarkupAverageTalkToValue()
        {
            return this.modifyAvgTalkType == ModifyType.ToValue;
        }

        public bool HistoricalChangesToCallsOffered()
        {
            return this.applyCallsOffered == ApplyData.Historic;
        }


        public bool MarkupCallsOfferedByValue()
        {
            return this.modifyCallsOfferedType == ModifyType.ByValue;
        }

        public bool MarkupCallsOfferedByPercent()
        {
            return this.modifyCallsOfferedType == ModifyType.ByPercent;
        }

        public bool MarkupCallsOfferedToValue()
        {
            return this.modifyCallsOfferedType == ModifyType.ToValue;
        }

        /// <summary>
        /// Reads the single character at position day of the raw string, without the getDays
        /// reordering; the commas sit at the odd positions.
        /// </summary>
        public bool ApplyCallsOfferedToDay(int day)
        {
            return applyCallsOfferedDaysOfWeek.Substring(day, 1) == "1";
        }
        public bool[] ApplyCallsOfferedDays()
        {
            return getDays(this.applyCallsOfferedDaysOfWeek);
        }
        public bool[] ApplyTalkTimeDays()
        {
            return getDays(this.applyAvgTalkDaysOfWeek);
        }

        /// <summary>
        /// Turns the start interval index into a time on today's date by formatting a TimeIntervals
        /// member name and reading its hour and minute.
        /// </summary>
        public DateTime StartTime()
        {
            int startHours = this.applyCallOfferedStartHour;
            string interval = string.Empty;
            if (startHours == LastInterval)
            {
                interval = "_2359_0000";
            }
            else
            {
                // The member name must follow the "_hhmm" layout that ConvertIntervalToDateTime
                // reads; an index with no named member formats as digits with no underscore, and
                // arr[1] then throws.
                interval = ((TimeIntervals)startHours).ToString();
            }
            return ConvertIntervalToDateTime(interval);
        }

        public DateTime EndTime()
        {
            int endHours = this.applyCallOfferedEndHour;
            string interval = string.Empty;
            if (endHours == LastInterval)
            {
                interval = "_2359_0000";
            }
            else
            {
                // Uses the member after the chosen one, so the end time is where the next interval
                // starts.
                interval = ((TimeIntervals)endHours + 1).ToString();
            }

            return ConvertIntervalToDateTime(interval);
        }

        public bool MarkupWeeklyTotalsByPercent()
        {
            return modifyWeeklyTotalsType == ModifyType.ByPercent;
        }

        public bool MarkupWeeklyTotalsToValue()
        {
            return modifyWeeklyTotalsType == ModifyType.ToValue;
        }

        public bool HistoricalChangesToWeeklyTotals()
        {
            return applyWeeklyTotals == ApplyData.Historic;
        }

        /// <summary>
        /// Empty or unparsable text gives 0, which GetFilterString treats as no weekly change;
        /// negative values are left out there too.
        /// </summary>
        public double WeeklyTotalChangeValue()
        {
            double val = 0;
            if (this.modifyWeeklyTotalsValue.Length > 0)
            {
                double.TryParse(this.modifyWeeklyTotalsValue, out val);
            }
            return val;
        }

        /// <summary>
        /// Takes minutes since midnight, so 125 gives 02:05 today; 1440 or more gives an hour that
        /// the DateTime constructor rejects.
        /// </summary>
        private DateTime ConvertHHMMToDateTime(int timeOfDay)
        {
            int hours = timeOfDay / 60;
            int minutes = timeOfDay - hours * 60;

            return new DateTime(
                    DateTime.Now.Year
                    , DateTime.Now.Month
                    , DateTime.Now.Day
                    , hours
                    , minutes
                    , 0);
        }

        /// <summary>
        /// Reads hours and minutes from the part after the first underscore; "_2359_0000" splits
        /// into "", "2359" and "0000", so arr[1] gives 23:59 with seconds set to 0.
        /// </summary>
        private DateTime ConvertIntervalToDateTime(string interval)
        {
            string[] arr = interval.Split(new char[] { '_' });
            if (arr.Length == 0)
            {
                return new DateTime(
                    DateTime.Now.Year
                    , DateTime.Now.Month
                    , DateTime.Now.Day
                    , 23
                    , 59
                    , 59);
            }
            // arr[1] needs at least four characters; with fewer, Substring throws
            // ArgumentOutOfRangeException.
            string strHours = arr[1].Substring(0, 2);
            string strMins = arr[1].Substring(2, 2);
            int hours = 0, mins = 0;
            int.TryParse(strHours, out hours);
            int.TryParse(strMins, out mins);
            return new DateTime(
                    DateTime.Now.Year
                    , DateTime.Now.Month
                    , DateTime.Now.Day
                    , hours
                    , mins
                    , 0);
        }
    }
}
