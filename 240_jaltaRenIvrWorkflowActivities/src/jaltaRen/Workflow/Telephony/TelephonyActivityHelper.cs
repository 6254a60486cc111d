using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Text.RegularExpressions;
using System.Threading;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities.Telephony;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// What an executing activity reads of its call: the port that the root telephony workflow
    /// runs on, its logging token and its call record.
    /// </summary>
    public static class TelephonyActivityHelper
    {
        /// <summary>
        /// The root workflow's port as T; null outside a telephony workflow or for another port type.
        /// </summary>
        public static T GetPort<T>(this ActivityExecutionContext context) where T : class
        {
            TelephonyWorkflowBase workflow = ActivityHelper.RootActivity(context.Activity) as TelephonyWorkflowBase;
            return workflow == null ? null : workflow.Port as T;
        }

        /// <summary>
        /// The executing activity, or the nearest of its parents, that is a T (ActivityHelper.GetActivity).
        /// </summary>
        public static T GetActivity<T>(this ActivityExecutionContext context) where T : class
        {
            return ActivityHelper.GetActivity<T>(context);
        }

        public static Token GetLoggingToken(this ActivityExecutionContext context)
        {
            IPort port = GetPort<IPort>(context);
            return port == null ? null : port.LoggingToken;
        }

        /// <summary>
        /// The logging token of the device's registered port; null when none is registered.
        /// </summary>
        public static Token GetLoggingToken(jaltaRen.IQInterfaces.IDeviceID deviceId)
        {
            IPort port = TelephonyServiceManagerSingleton.Instance.GetPort(deviceId);
            return port == null ? null : port.LoggingToken;
        }

        public static CallRecord GetCallRecord(this ActivityExecutionContext context)
        {
            IPort port = GetPort<IPort>(context);
            return port == null ? null : port.CallRecord;
        }

        /// <summary>
        /// Clears the call record's value of the variable with this name.
        /// </summary>
        public static void CleanVariable(CallRecord callRecord, string variableName)
        {
            callRecord.ClearVariableData(variableName);
        }

        public static jaltaRen.IQInterfaces.IDeviceID GetDeviceId(this ActivityExecutionContext context)
        {
            IPort port = GetPort<IPort>(context);
            return port == null ? null : port.DeviceID;
        }

        /// <summary>
        /// The language the call's prompts are played in: its call record's active language.
        /// </summary>
        public static jaltaRen.Lookup.Languages GetActiveLanguage(this ActivityExecutionContext context)
        {
            return GetCallRecord(context).ActiveLanguage;
        }

        public static void SetActiveLanguage(ActivityExecutionContext context, jaltaRen.Lookup.Languages language)
        {
            GetCallRecord(context).ActiveLanguage = language;
        }

        public static ICallInfo GetCallInfo(this ActivityExecutionContext context)
        {
            return GetCallRecord(context);
        }

        /// <summary>
        /// A hang-up of the port's line; null when there is no port or its line is already idle.
        /// </summary>
        public static TelephonyRequestLineCommand GetHangupRequest(ActivityExecutionContext context)
        {
            IPort port = GetPort<IPort>(context);
            if (port == null || TelephonyHelper.IsIdle(port.LineState))
            {
                return null;
            }

            return new TelephonyRequestLineCommand(System.Guid.NewGuid(), port.DeviceID, eLineCommand.HANGUP);
        }

        /// <summary>
        /// Asks the port for its phone state up to iterations times, threshHold ms apart, until the
        /// line is in one of lineStates; the last answer (null without a port).
        /// </summary>
        public static TelephonyResponse WaitForLineState(ActivityExecutionContext context, int threshHold, int iterations, params ePrimeLineState[] lineStates)
        {
            TelephonyResponse response = null;
            for (int attempt = 0; attempt < System.Math.Max(iterations, 1); attempt++)
            {
                if (attempt > 0)
                {
                    Thread.Sleep(threshHold);
                }

                response = TelephonyServiceManagerSingleton.Instance.ExecuteCommand(new TelephonyRequestPhoneState(GetDeviceId(context)));
                TelephonyResponsePhoneState phoneState = response as TelephonyResponsePhoneState;
                if (phoneState != null && Array.IndexOf(lineStates, phoneState.PhoneState) >= 0)
                {
                    break;
                }
            }
            return response;
        }

        /// <summary>
        /// Whether the device's line is talking now, as the port answers a phone-state request.
        /// </summary>
        public static bool IsPortTalking(jaltaRen.IQInterfaces.IDeviceID deviceId)
        {
            TelephonyResponsePhoneState phoneState = TelephonyServiceManagerSingleton.Instance.ExecuteCommand(new TelephonyRequestPhoneState(deviceId)) as TelephonyResponsePhoneState;
            return phoneState != null && phoneState.PhoneState == ePrimeLineState.TALKING;
        }

        /// <summary>
        /// The call-variable notation "&lt;&lt;name&gt;&gt;" in a text, as the routing workflows write it.
        /// </summary>
        public static Regex GetVariableRegex()
        {
            return global::Elderix.Routing.Workflow.Common.ActivityHelper.GetVariableRegex();
        }

        /// <summary>
        /// The SQL parameters ("@name") of a statement, as the routing workflows find them.
        /// </summary>
        public static Regex GetSQLParameterRegEx()
        {
            return global::Elderix.Routing.Workflow.Common.ActivityHelper.GetSQLParameterRegEx();
        }

        /// <summary>
        /// Letters become their dial-pad digits ("abc" gives "222"), as the routing workflows do.
        /// </summary>
        public static string StringToNumber(string str)
        {
            return global::Elderix.Routing.Workflow.Common.ActivityHelper.StringToNumber(str);
        }

        /// <summary>
        /// A LIKE pattern matching the letters of each dial-pad digit, as the routing workflows build it.
        /// </summary>
        public static string GetSQLDialPadLikeString(string dialpadString)
        {
            return global::Elderix.Routing.Workflow.Common.ActivityHelper.GetSQLDialPadLikeString(dialpadString);
        }

        /// <summary>
        /// The dial-pad comparison on a column for providers without LIKE, as the routing workflows build it.
        /// </summary>
        public static string GetLDAPSQLDialPadLikeString(string varName, string dialpadString)
        {
            return global::Elderix.Routing.Workflow.Common.ActivityHelper.GetLDAPSQLDialPadLikeString(varName, dialpadString);
        }

        /// <summary>
        /// Each "&lt;&lt;name&gt;&gt;" that names a variable of the call record becomes the variable's value
        /// (empty when it holds none); other text, and names the record lacks, stay as written.
        /// </summary>
        public static string ReplaceCallVariablesWithValues(this string rawString, CallRecord callRecord)
        {
            string result = rawString;
            foreach (Match match in GetVariableRegex().Matches(rawString))
            {
                ICallVariable variable = callRecord.GetVariable(match.Value);
                if (variable != null)
                {
                    object data = variable.GetCastedData();
                    result = result.Replace(match.Value, data == null ? string.Empty : data.ToString());
                }
            }
            return result;
        }
    

        /// <summary>
        /// Writes the patterns to the file as one comma separated line (the form the pattern
        /// dialog's import reads), replacing what the file held: one set of patterns a file.
        /// </summary>
        public static void ExportPatterns(string fileName, List<string> patterns)
        {
            System.IO.File.WriteAllText(fileName, string.Join(",", patterns) + Environment.NewLine);
        }

        /// <summary>
        /// The recordings a prompt's variable member speaks on this call: the file its call
        /// variable holds (the IVR records into files), as a user recording in the member's
        /// language; none when the variable is missing or empty.
        /// </summary>
        public static List<global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberRecording> ConvertToRecordings(this global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberVariable member, CallRecord callRecord)
        {
            List<global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberRecording> recordings = new List<global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberRecording>();
            jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptVariable stored = member as jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptVariable;
            ICallVariable variable = stored != null ? callRecord.GetVariable(stored.VariableId) : callRecord.GetVariable(member.Variable);
            string file = variable == null ? null : callRecord.GetVariableData<string>(variable);
            if (!string.IsNullOrEmpty(file))
            {
                recordings.Add(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording.New(file, member.Language, global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.UserRecording));
            }
            return recordings;
        }

        /// <summary>
        /// The ports as loaded by a port query, each given the callflow stored for it, so that
        /// saving a port's new state writes back the callflow it already has.
        /// </summary>
        public static List<IModeOfOperation> SetPortCallflowToDbValue(IEnumerable<Extension> ports)
        {
            List<IModeOfOperation> result = new List<IModeOfOperation>();
            foreach (Extension port in ports)
            {
                Extension stored = Extension.GetByID(port.ID);
                if (stored != null)
                {
                    port.CallflowRefId = stored.CallflowRefId;
                }
                result.Add(port);
            }
            return result;
        }

        /// <summary>
        /// Gives each port or hunt group the mode of operation and saves it.
        /// </summary>
        public static void UpdatePortState(ActivityExecutionContext context, IEnumerable<IModeOfOperation> entities, global::Elderix.Routing.Workflow.Common.Telephony.PortState state)
        {
            foreach (IModeOfOperation entity in entities)
            {
                entity.PortState = state;
                Csla.Core.ISavable savable = entity as Csla.Core.ISavable;
                if (savable != null)
                {
                    savable.Save();
                }
                Logger.Log(Level.Verbose, GetLoggingToken(context), string.Format("TelephonyActivityHelper - {0} [{1}] set to {2}.", entity.Name, entity.Reporting, state));
            }
        }
    }
}
