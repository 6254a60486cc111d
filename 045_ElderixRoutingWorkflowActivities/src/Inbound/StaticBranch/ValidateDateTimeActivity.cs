/*
 * Checks a caller's preferred callback time against the callback API and branches on the answer.
 * Execute stores the PastDatesAreValid setting as a runtime variable, then reads
 * <<CallbackPreferredDateTime>>. It uses that value directly if it is a DateTime, and otherwise
 * parses it with the formats configured on the variable. It sends the time as ticks, together with
 * caller and line details, to ValidatePreferredTime, saves the returned validity and time zone
 * into the media record, and schedules SuccessBranch or FailureBranch. The Result property
 * remembers that choice, and Resume and GetBookmarkableChildren connect saved bookmarks back to
 * the matching branch or child activity.
 */
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class ValidateDateTimeActivity : ReportableActivity, IBookmarkIndex
    {
        /// <summary>
        /// A fixed name and ID give the runtime variable the same identity on every run, so
        /// CreateOrGetRuntimeVariable finds and reuses it when the activity runs again.
        /// </summary>
        private const string cPastDatesAreValidVarName = "ValidateDateTimeActivity_PastDatesAreValid";
        private const string cPastDatesAreValidVarGuid = "e587446a-2f23-4ca2-8589-1827fffde08f";
        private Variable<int> ResultVar { get; set; }
        private Variable<IMediaRecord> MediaRecordVar { get; set; }
        private Variable<bool> PastDatesAreValidVar { get; set; }

        [GlobalizedProperty("PastDatesAreValid", Description = "Desc_PastDatesAreValid", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Validation")]
        public bool PastDatesAreValid { get; set; }
        /// <summary>
        /// Set in Execute and read by ScheduleNextAction(context) to pick a branch; the values come
        /// from ResultCondition.
        /// </summary>
        public int Result { get; set; }

        public ValidateDateTimeActivity()
        {
            IsAsync = true;
            MediaRecordVar = new Variable<IMediaRecord>();
            ResultVar = new Variable<int>();
            PastDatesAreValidVar = new Variable<bool>();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction TimeoutBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            IReportingProvider reportingProvider = context.GetExtension<IReportingProvider>();
            IMediaRecord mediaRecord = MediaRecord.Get(context);

            // The variable's ID and data are set again on every run and then written back, so the
            // media record always holds this activity's current setting.
            LittleCallVariable pastDatesAreValidVariable = mediaRecord.CreateOrGetRuntimeVariable(cPastDatesAreValidVarName);
            pastDatesAreValidVariable.ID = new Guid(cPastDatesAreValidVarGuid);
            pastDatesAreValidVariable.Data = PastDatesAreValid;
            mediaRecord.UpdateVariableData(pastDatesAreValidVariable);
            context.SetValue(MediaRecordVar, MediaRecord.Get(context));

            // The flag is stored before base.Execute runs.
            base.Execute(context);

            var trackingToken = LoggingTokens.GetRedirectToken(mediaRecord);
            Logger.Log(Level.Info, trackingToken, "ValidateDateTimeActivity - Validating date/time...");

            //Request Date/Time variable
            LittleCallVariable variablePreferredForValidation = mediaRecord.GetVariable("<<CallbackPreferredDateTime>>");
            // The stored data may already be a DateTime; otherwise it is treated as a string
            // below.
            object variablePreferredForDebuggingForValidation = variablePreferredForValidation.Data;

            DateTime dateTime;
            if (variablePreferredForDebuggingForValidation is DateTime)
            {
                dateTime = (DateTime)variablePreferredForDebuggingForValidation;
            }
            else
            {
                // The allowed parse formats come from the variable's own date and time format
                // types.
                var startingFormats = TelephonyHelper.GetDateFormats(variablePreferredForValidation.DateFormatType, variablePreferredForValidation.TimeFormatType).ToArray();

                // The bool return is ignored. On a failed parse, TryParseExact sets dateTime to
                // DateTime.MinValue, which the next check detects.
                DateTime.TryParseExact((string)variablePreferredForDebuggingForValidation, startingFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTime);

                // A parse failure does not stop the activity: it logs the error and continues with
                // MinValue, whose Ticks is 0, so the API receives "0".
                if (dateTime == DateTime.MinValue)
                {
                    Logger.Log(Level.Error, trackingToken, "ValidateDateTimeActivity - Parsing date [{0}] failed, using [{1}]", variablePreferredForDebuggingForValidation, dateTime);
                }
            }

            // Ticks are counted in 100-nanosecond units since 0001-01-01 and sent as a decimal
            // string.
            string callbackPreferredDateTimeTicks = dateTime.Ticks.ToString();
            string ani = mediaRecord.GetVariableData<string>("<<ANI>>");
            string callbackClientNumber = mediaRecord.GetVariableData<string>("<<CallbackClientNumber>>");
            string portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            string endpointSipAddress = mediaRecord.GetVariableData<string>("<<EndpointSipAddress>>");

            // The SIP address is used only when the PortDN data is null; an empty PortDN string is
            // still sent.
            CallbackDateValidationModel model = reportingProvider.CallbackApiProxy.ValidatePreferredTime(callbackPreferredDateTimeTicks,
                                                    callbackClientNumber,
                                                    ani,
                                                    portDn ?? endpointSipAddress,
                                                    "false");

            // Both values are stored before branching, so either branch can read them.
            mediaRecord.UpdateVariableData("<<CallbackIsValid>>", model.IsValidDate, false);
            mediaRecord.UpdateVariableData("<<CallbackTimeZone>>", model.TimeZone, false);

            // Only exactly 1 counts as valid; any other value, such as 0 or 2, goes to
            // FailureBranch.
            if (model.IsValidDate == 1)
            {
                Logger.Log(Level.Info, trackingToken, "ValidateDateTimeActivity - DateTime [{0}] is valid with a timezone of [{1}]", variablePreferredForDebuggingForValidation, model.TimeZone);
                // Recorded so that a later call to ScheduleNextAction(context) repeats the same
                // choice.
                Result = (int)ResultCondition.ValidatedSuccessfully;
                ScheduleNextAction(SuccessBranch, context);
            }
            else
            {
                Logger.Log(Level.Warn, trackingToken, "ValidateDateTimeActivity - DateTime [{0}] is invalid", variablePreferredForDebuggingForValidation);
                Result = (int)ResultCondition.ValidationFailure;
                ScheduleNextAction(FailureBranch, context);
            }
        }

        protected override void ScheduleNextAction(NativeActivityContext context)
        {
            // Failure and timeout each get their own branch. ValidatedSuccessfully and any unknown
            // value both go to SuccessBranch.
            switch (Result)
            {
                case (int)ResultCondition.ValidationFailure:
                    ScheduleNextAction(FailureBranch, context);
                    break;
                case (int)ResultCondition.Timeout:
                    ScheduleNextAction(TimeoutBranch, context);
                    break;
                case (int)ResultCondition.ValidatedSuccessfully:
                default:
                    ScheduleNextAction(SuccessBranch, context);
                    break;
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // The base metadata is cached first, and then the implementation variables are
            // declared so the runtime allows this activity to use them.
            base.CacheMetadata(metadata);
            metadata.AddImplementationVariable(ResultVar);
            metadata.AddImplementationVariable(MediaRecordVar);
            metadata.AddImplementationVariable(PastDatesAreValidVar);
        }

        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            // Child branches come first, then each branch handler that is IBookmarkable. A handler
            // is not checked against the list, so one that is also a child branch appears twice.
            var children = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if (SuccessBranch.Handler is IBookmarkable)
            {
                children.Add(SuccessBranch.Handler as IBookmarkable);
            }
            if (TimeoutBranch.Handler is IBookmarkable)
            {
                children.Add(TimeoutBranch.Handler as IBookmarkable);
            }
            // InvalidBranch is inherited; it is not overridden in this class.
            if (InvalidBranch.Handler is IBookmarkable)
            {
                children.Add(InvalidBranch.Handler as IBookmarkable);
            }
            if (FailureBranch.Handler is IBookmarkable)
            {
                children.Add(FailureBranch.Handler as IBookmarkable);
            }
            return children;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // The activity's own bookmark reruns Execute in full, which validates the time again
            // and calls the API again.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
                return;
            }
            // A bookmark that the indexer does not recognise throws. A recognised one that matches
            // no branch or child returns without scheduling anything.
            if (this[bookmark] != null)
            {
                IBookmarkable body = this[bookmark];
                // Child branches are checked before the handlers, so a body that is both is
                // scheduled as an activity.
                if (ChildBranches.Contains(body as Activity))
                {
                    ScheduleNextActivity(body as Activity, context);
                    return;
                }
                if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                    return;
                }
                if (this[bookmark] == TimeoutBranch.Handler)
                {
                    ScheduleNextAction(TimeoutBranch, context);
                    return;
                }
                if (this[bookmark] == InvalidBranch.Handler)
                {
                    ScheduleNextAction(InvalidBranch, context);
                    return;
                }
                if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                    return;
                }
            }
            else
            {
                throw new InvalidOperationException($"Unable to Resume Bookmark");
            }
        }
    }
}
