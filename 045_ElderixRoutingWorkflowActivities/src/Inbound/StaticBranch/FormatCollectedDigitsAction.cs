/*
 * Formats a caller's collected input, whether keypad digits or a parsed speech result, into call
 * variables, and hands a date value and the raw collected text back to the workflow. Each run
 * takes one of two paths. If IsConfirmed is false, the input is formatted into the system
 * variables "<<LastCollectedDigits>>" and "<<LastDataCollected>>". If it is true, the value
 * already in "<<LastCollectedDigits>>" is copied into the target variable, so an unconfirmed run
 * must come before a confirmed one. The work runs on a delegate thread under a lock, and its out
 * values pass to EndExecute through a dictionary keyed by media record.
 */
using System;
using System.Activities;
using System.Collections.Concurrent;
using System.Globalization;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// An asynchronous routing activity. BeginExecute starts PerformActionSerialized on a worker
    /// thread, and EndExecute publishes that run's results and schedules the next action.
    /// </summary>
    public class FormatCollectedDigitsAction : RoutingActivity
    {

        #region Constructors and Private Variables

        public FormatCollectedDigitsAction()
            : base()
        {
            IsAsync = true;
            // Binding the serialized wrapper rather than PerformAction makes every asynchronous
            // run take the lock and store its results in mResults.
            mPerformActionDelegate = PerformActionSerialized;
        }

        /// <summary>
        /// Matches PerformActionSerialized's signature: media record, variable ID, collected digits
        /// and the confirmed flag.
        /// </summary>
        private Action<IMediaRecord, Guid, String, Boolean> mPerformActionDelegate;

        #endregion

        #region Properties

        public InArgument<Guid> VariableID { get; set; }

        public InArgument<String> CollectedDigits { get; set; }

        public InArgument<Boolean> IsConfirmed { get; set; }

        public OutArgument<DateTime> DateTimeValue { get; set; }

        public OutArgument<String> CollectedData { get; set; }

        #endregion

        /// <summary>
        /// Each argument property is bound to a RuntimeArgument of the same name, type and
        /// direction, and then registered. Without this, the Get and Set calls on these arguments
        /// would fail at run time.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            RuntimeArgument argVariableId = new RuntimeArgument("VariableID", typeof(Guid), ArgumentDirection.In);
            RuntimeArgument argCollectedDigits = new RuntimeArgument("CollectedDigits", typeof(String), ArgumentDirection.In);
            RuntimeArgument argIsConfirmed = new RuntimeArgument("IsConfirmed", typeof(Boolean), ArgumentDirection.In);
            RuntimeArgument argDateTimeValue = new RuntimeArgument("DateTimeValue", typeof(DateTime), ArgumentDirection.Out);
            RuntimeArgument argCollectedData = new RuntimeArgument("CollectedData", typeof(String), ArgumentDirection.Out);

            metadata.Bind(VariableID, argVariableId);
            metadata.Bind(CollectedDigits, argCollectedDigits);
            metadata.Bind(IsConfirmed, argIsConfirmed);
            metadata.Bind(DateTimeValue, argDateTimeValue);
            metadata.Bind(CollectedData, argCollectedData);

            metadata.AddArgument(argVariableId);
            metadata.AddArgument(argCollectedDigits);
            metadata.AddArgument(argIsConfirmed);
            metadata.AddArgument(argDateTimeValue);
            metadata.AddArgument(argCollectedData);
        }

        /// <summary>
        /// All argument values are read here, on the workflow thread, because the context cannot be
        /// used from the worker thread.
        /// </summary>
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            return mPerformActionDelegate.BeginInvoke(MediaRecord.Get(context), VariableID.Get(context), CollectedDigits.Get(context), IsConfirmed.Get(context), callback, state);
        }

        /// <summary>
        /// Looks the target variable up by ID, then either formats fresh input or assigns the
        /// previously formatted value.
        /// </summary>
        protected void PerformAction(IMediaRecord mediaRecord, Guid variableId, String digits, Boolean isConfirmed)
        {

            LittleCallVariable variable = mediaRecord.GetVariable(variableId, false);
            if(variable == null)
            {
                // An unknown variable ID makes the activity a no-op. The out arguments are left
                // at their defaults.
                return;
            }

            // False means the caller has just entered the value, so it is formatted and staged.
            // True means it was accepted, so the staged value is committed.
            if (isConfirmed == false)
            {
                FormatCollectedDigits(mediaRecord, variable, digits);
            }
            else
            {
                SetAssignedVariable(mediaRecord, variable);
            }
        }


        /// <summary>
        /// Copies the data of "&lt;&lt;LastCollectedDigits&gt;&gt;", as staged by an earlier
        /// unconfirmed run, into the target variable. If that system variable does not exist,
        /// nothing changes.
        /// </summary>
        private void SetAssignedVariable(IMediaRecord mediaRecord, LittleCallVariable variable)
        {
            var data = mediaRecord.GetVariable("<<LastCollectedDigits>>");
            if (data != null)
            {
                mediaRecord.UpdateVariableData(variable.ID, data.Data, null, false);
                // The log shows the masked form of the variable's data, not the raw value.
                Logger.Log(Level.Info, LoggingTokens.GetRedirectToken(mediaRecord), "{0} Collected Data for {1} value is {2}", this, variable.Name, variable.MaskedData);
            }
        }

        /// <summary>
        /// Scratch outputs written by FormatCollectedDigits. They are shared by every run on this
        /// instance, so they are only valid while the lock in PerformActionSerialized is held.
        /// </summary>
        DateTime mDatetimeFormatted;
        String mCollectedData;

        /// <summary>
        /// Holds each run's (date, collected text) pair, keyed by media record, from the end of the
        /// worker run until EndExecute removes it.
        /// </summary>
        private readonly ConcurrentDictionary<IMediaRecord, Tuple<DateTime, String>> mResults = new ConcurrentDictionary<IMediaRecord, Tuple<DateTime, String>>();

        /// <summary>
        /// Resets the scratch fields, runs the action and snapshots the fields into mResults, all
        /// under one lock. This stops concurrent runs on the same instance from overwriting each
        /// other's outputs.
        /// </summary>
        private void PerformActionSerialized(IMediaRecord mediaRecord, Guid variableId, String digits, Boolean isConfirmed)
        {
            lock (mResults)
            {
                mDatetimeFormatted = DateTime.MinValue;
                mCollectedData = null;
                PerformAction(mediaRecord, variableId, digits, isConfirmed);
                // This line is reached only if PerformAction returns normally. If it throws, no
                // entry is stored, and EndExecute falls back to default values.
                mResults[mediaRecord] = Tuple.Create(mDatetimeFormatted, mCollectedData);
            }
        }

        /// <summary>
        /// Sets the out arguments first, then calls EndInvoke, which rethrows any exception from
        /// the worker. Only MediaProviderCallAbandonedException is logged here. Any other exception
        /// leaves EndExecute before ScheduleNextAction runs.
        /// </summary>
        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            Tuple<DateTime, String> results;
            // A missing entry happens when the variable lookup or the worker failed before storing
            // a result. The out arguments then get DateTime.MinValue and null.
            if (!mResults.TryRemove(MediaRecord.Get(context), out results))
            {
                results = Tuple.Create(DateTime.MinValue, (String)null);
            }
            DateTimeValue.Set(context, results.Item1);
            CollectedData.Set(context, results.Item2);

            try
            {
                mPerformActionDelegate.EndInvoke(result);
            }
            catch (MediaProviderCallAbandonedException exception)
            {
                Log(context, exception, true);
            }
            ScheduleNextAction(context);
        }

        #region Private Methods

        /// <summary>
        /// Turns a speech-grammar date or time string into a DateTime. Eight-character values use
        /// yyyyMMdd with "?" wildcards, one- or two-character values are relative day offsets, and
        /// five-character values are times with a suffix. Any other length returns
        /// DateTime.MinValue.
        /// </summary>
        private DateTime ConvertSpeechDateTimeToDateTime(string speechDateTime)
        {
            DateTime dateTime = DateTime.MinValue;
            CultureInfo provider = CultureInfo.InvariantCulture;

            // A one- or two-character value other than the four offsets handled below reaches the
            // yyyyMMdd parsing and throws.
            if ((speechDateTime.Length == 8) || (speechDateTime.Length == 1) || (speechDateTime.Length == 2))
            {
                // checking for exact match first
                if (speechDateTime == "0") // Today
                {
                    dateTime = DateTime.Today;
                }
                else if (speechDateTime == "+1" || speechDateTime == "1") // Tomorrow
                {
                    dateTime = DateTime.Today.AddDays(1);
                }
                else if (speechDateTime == "-1") // Yesterday
                {
                    dateTime = DateTime.Today.AddDays(-1);
                }
                else
                {
                    // Replace question marks with today's date
                    if (speechDateTime.Contains("?"))
                    {
                        if (speechDateTime.StartsWith("????"))
                        {
                            // Example: "????0315" keeps "0315" and takes the current year as its
                            // first four characters.
                            speechDateTime = DateTime.Today.Year.ToString("0000") + speechDateTime.Substring(4, 4);
                        }
                        if (speechDateTime.Substring(4, 2) == "??")
                        {
                            speechDateTime = speechDateTime.Substring(0, 4) + DateTime.Today.Month.ToString("00") + speechDateTime.Substring(6);
                        }
                        if (speechDateTime.Substring(6, 2) == "??")
                        {
                            // An unknown day becomes today's day, limited to the last day of the
                            // given month.
                            speechDateTime = speechDateTime.Substring(0, 6) + Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(int.Parse(speechDateTime.Substring(0, 4), provider), int.Parse(speechDateTime.Substring(4, 2), provider))).ToString("00");
                        }
                    }
                    // Once the wildcards are filled in, the string has to be exactly eight digits
                    // in yyyyMMdd form, or ParseExact throws FormatException.
                    dateTime = DateTime.ParseExact(speechDateTime, "yyyyMMdd", provider);
                }
            }
            else if (speechDateTime.Length == 5)
            {
                // 1330p, 1330a, 130p, 130a, 13?? 1330?, 0130h
                if (speechDateTime.EndsWith("h") || (speechDateTime.EndsWith("?") && String.Compare(speechDateTime.Substring(0, 2), "12", StringComparison.Ordinal) > 0))
                {
                    // An h suffix marks 24-hour time: "1330h" becomes 13:30, as does "1330?".
                    speechDateTime = speechDateTime.Substring(0, 4);
                    // ParseExact with only time fields gives that time on the current date.
                    dateTime = DateTime.ParseExact(speechDateTime, "HHmm", provider);
                }
                else
                {
                    // A "?" suffix reaches this point only when the hour is "12" or lower, so it
                    // is read as AM. Example: "0130?" becomes "0130AM", which is 01:30.
                    if (speechDateTime.EndsWith("?") || speechDateTime.EndsWith("a"))
                    {
                        speechDateTime = speechDateTime.Substring(0, 4) + "AM";
                    }
                    else if (speechDateTime.EndsWith("p"))
                    {
                        speechDateTime = speechDateTime.Substring(0, 4) + "PM";
                    }
                    // Example: "0130p" becomes "0130PM", which is 13:30. The hhmmtt pattern
                    // requires a 12-hour value, so any other form throws FormatException.
                    dateTime = DateTime.ParseExact(speechDateTime, "hhmmtt", provider);
                }
            }

            return dateTime;
        }

        /// <summary>
        /// Sets mCollectedData and mDatetimeFormatted, and writes the formatted value into both
        /// system variables using the target variable's type, format, currency, mask and
        /// number-of-characters settings. The target variable itself is not changed here.
        /// </summary>
        private void FormatCollectedDigits(IMediaRecord mediaRecord, LittleCallVariable variable, String digits)
        {
            // Format the digits into the selected format
            bool useSpeechResult = false;
            Double speechConfidence = 0.0;
            SpeechResult speechResult;
            if (SpeechResult.TryParse(digits, out speechResult))
            {
                // A NOMATCH result (compared ignoring case) becomes an empty string, which skips
                // all the formatting below.
                digits = (speechResult.Item.ToUpperInvariant() == "NOMATCH") ? string.Empty : speechResult.Item;
                // The confidence is scaled to a percentage: 0.85 becomes 85.
                speechConfidence = (speechResult.Confidence) * 100;
                useSpeechResult = true;
                
            }

            // Update system variable
            if (useSpeechResult)
            {
                // The raw recognized item is returned, even when it is NOMATCH, while
                // "<<LastDataCollected>>" gets the adjusted digits.
                mCollectedData = speechResult.Item;
                mediaRecord.UpdateVariableData("<<LastRecoginitionConfidence>>", speechConfidence, false);
                mediaRecord.UpdateVariableData("<<LastDataCollected>>", digits, false);
            }
            else
            {
                mCollectedData = digits;
            }

            // Set to correct variables
            mDatetimeFormatted = DateTime.MinValue;
            // Empty input leaves the date at MinValue and does not touch
            // "<<LastCollectedDigits>>".
            if (!string.IsNullOrEmpty(digits))
            {
                // Handle DateTime Variables
                if (variable.VariableType == VariableType.Date)
                {
                    if (useSpeechResult == true)
                    {
                        mDatetimeFormatted = ConvertSpeechDateTimeToDateTime(digits);
                    }
                    else
                    {
                        // Keypad input is read using the variable's own date and time format
                        // types. Speech input uses the grammar format above.
                        mDatetimeFormatted = TelephonyHelper.ConvertDateTimeEnteredByPhoneToDateTime(digits, variable.DateFormatType, variable.TimeFormatType);
                    }
                    // Renders the parsed value as text. That text is stored only when the variable
                    // has no date format. Otherwise the DateTime itself is stored.
                    String output = TelephonyHelper.ExtractDateTimeValue(mDatetimeFormatted, variable.DateFormatType, variable.TimeFormatType);
                    if (variable.DateFormatType == DateFormatType.None)
                    {
                        mediaRecord.UpdateVariableData("<<LastCollectedDigits>>", output, variable.VariableType, variable.DateFormatType,
                                                       variable.TimeFormatType,
                                                       variable.FormatCurrencyType, variable.MaskType, variable.NumberOfCharacterToShow);
                        mediaRecord.UpdateVariableData("<<LastDataCollected>>", output, false);
                    }
                    else
                    {
                        mediaRecord.UpdateVariableData("<<LastCollectedDigits>>", mDatetimeFormatted, variable.VariableType, variable.DateFormatType,
                                                       variable.TimeFormatType,
                                                       variable.FormatCurrencyType, variable.MaskType, variable.NumberOfCharacterToShow);
                        mediaRecord.UpdateVariableData("<<LastDataCollected>>", mDatetimeFormatted, false);
                    }
                }

                    // Handle currency and numbers
                else if (variable.VariableType == VariableType.Integer || variable.VariableType == VariableType.MONEY || variable.VariableType == VariableType.Decimal)
                {
                    Double valueToFormat = 0;
                    // The parse result is ignored, so input that cannot be parsed formats as 0:
                    // "0.00" for dollars and cents, or "0" otherwise.
                    Double.TryParse(digits, out valueToFormat);

                    String formattedVal = "";
                    // Speech data does not have any sort of decimal point, simply the digits. We should force it properly
                    if (useSpeechResult)
                    {
                        if (variable.FormatCurrencyType == CurrencyFormatType.DollarsAndCents)
                        {
                            // Speech gives whole amounts, so "465" becomes "465.00", not 4.65.
                            formattedVal = valueToFormat.ToString("f2");
                        }
                        else
                        {
                            // Round the variable if it's speech
                            formattedVal = Math.Round(valueToFormat, 0).ToString();
                        }
                    }
                        // DTMF results should have no decimal point set like 465, so it's 4.65 or 4, etc
                    else
                    {
                        if (variable.FormatCurrencyType == CurrencyFormatType.DollarsAndCents)
                        {
                            formattedVal = (valueToFormat / 100).ToString("f2");
                        }
                        else
                        {
                            // With the default format, keypad "465" stays "465".
                            formattedVal = valueToFormat.ToString();
                        }
                    }
                    // Both system variables get the same formatted text with the variable's full
                    // format settings. In the date branch, "<<LastDataCollected>>" is written
                    // without them.
                    mediaRecord.UpdateVariableData("<<LastCollectedDigits>>", formattedVal, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType, variable.MaskType, variable.NumberOfCharacterToShow);
                    mediaRecord.UpdateVariableData("<<LastDataCollected>>", formattedVal, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType, variable.MaskType, variable.NumberOfCharacterToShow);
                }
                else
                {
                    // Just copy it over       
                    mediaRecord.UpdateVariableData("<<LastCollectedDigits>>", digits, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType, variable.MaskType, variable.NumberOfCharacterToShow);
                    // Text and other variable types store the digits unchanged in both system
                    // variables.
                    mediaRecord.UpdateVariableData("<<LastDataCollected>>", digits, variable.VariableType, variable.DateFormatType, variable.TimeFormatType, variable.FormatCurrencyType, variable.MaskType, variable.NumberOfCharacterToShow);
                }



            }
        }

        #endregion
    }
}
