/*
 * Records the caller's voice to a wave file as one state of a telephony state machine, then stores
 * the file name it used in the call record variable <<LastRecordingFilename>>. Execute works out
 * that name: a generated dated name when none was given, otherwise the given name with call
 * variables substituted, '*' replaced by 'STAR' and an optional date stamp. It checks the name by
 * constructing a FileInfo, and only then starts recording and registers for a timeout. Recording
 * ends on a timeout or, when barge-in is enabled, on any DTMF digit. Both paths stop recording,
 * store the name and move to the Complete child, which Initialize maps to the end state.
 */
using System;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Common;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common.Messages;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// This state is responsible for perform the actual recording and filing of voice messages
    /// from the caller.
    /// </summary>
    public class ActivityStateRecord : ActivityStateTelephony
    {
        #region class members
        private const string cStateName = "stRecord";

        /// <summary>
        /// Name as configured; the constructor appends .wav and it may contain call variables.
        /// Execute replaces a blank name with a generated one.
        /// </summary>
        private string m_filename = string.Empty;
        private bool m_bargeInEnabled;
        #endregion

        #region properties
        public string Filename
        {
            get
            {
                return m_filename;
            }
            protected set
            {
                m_filename = value;
            }
        }

        /// <summary>
        /// Name actually passed to the recorder and stored in the call record; set in Execute.
        /// </summary>
        public string FormattedFilename { get; protected set; }
        public bool BargeInEnabled
        {
            get
            {
                return m_bargeInEnabled;
            }
            protected set
            {
                m_bargeInEnabled = value;
            }
        }
        /// <summary>
        /// When true, generateFormattedFilename keeps only the name without its extension and adds
        /// a generated dated name after a space.
        /// </summary>
        public bool AppendDateTimeStampToFilename { get; set; }
        #endregion

        #region construction
        /// <summary>
        /// The overloads fill in defaults: an empty filename (generated in Execute), barge-in
        /// enabled and a timeout of 0, unless the caller supplies these.
        /// </summary>
        public ActivityStateRecord(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : this(context, string.Empty, stateMachine)
        {
        }


        public ActivityStateRecord(ActivityExecutionContext context, string stateName, ActivityStateMachine stateMachine)
            : this(context, stateName, stateMachine, true)
        {
        }

        public ActivityStateRecord(ActivityExecutionContext context, string stateName, ActivityStateMachine stateMachine, int timeout)
            : this(context, stateName, stateMachine, string.Empty, true, timeout)
        {
        }

        public ActivityStateRecord(ActivityExecutionContext context, string stateName, ActivityStateMachine stateMachine, bool bargeInEnabled)
            : this(context, stateName, stateMachine, string.Empty, bargeInEnabled, 0)
        {
        }

        public ActivityStateRecord(ActivityExecutionContext context, string stateName, ActivityStateMachine stateMachine, string filename)
            : this(context, stateName, stateMachine, filename, true, 0)
        {
        }

        public ActivityStateRecord(ActivityExecutionContext context, string stateName, ActivityStateMachine stateMachine, string filename, bool bargeInEnabled, int timeout)
            : base(context, stateName, stateMachine, timeout)
        {
            this.FormattedFilename = string.Empty;
            // Appends .wav unless the name is null, empty or whitespace, or already ends in .wav
            // ignoring case and trailing spaces. For example, 'greeting' becomes 'greeting.wav',
            // while 'Msg.WAV ' is kept as is.
            Filename = string.IsNullOrEmpty(filename) || string.IsNullOrWhiteSpace(filename) || filename.TrimEnd().ToLowerInvariant().EndsWith(".wav") ? filename : filename + ".wav";


            BargeInEnabled = bargeInEnabled;
        }
        #endregion

        #region properties
        public override string StateIdentifier
        {
            get
            {
                return ActivityStateRecord.cStateName;
            }
        }
        #endregion

        #region methods
        public override void Initialize()
        {
            // Complete, Failure and Timeout all lead to the shared end state.
            SetChild(ActivityStateEnd.Instance, eActivityReturns.Complete, eActivityReturns.Failure, eActivityReturns.Timeout);
        }

        /// <summary>
        /// Begin recording audio regardless of the fileformat as WFPromptHelper and the WaveFormat will choose the correct wave format to use and assign it.
        /// </summary>
        /// <param name="executionContext"></param>
        /// <returns></returns>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            // The base result is reused; ExecutionSuccess is then set from the filename check
            // below.
            ActivityStateExecutionResult returnResult = base.Execute(executionContext);

            bool bValidFilename = false;
            if (string.IsNullOrEmpty(Filename) || string.IsNullOrWhiteSpace(Filename))
            {
                // With no configured name, both properties get the same generated dated name, so a
                // later Execute on this instance formats that name instead of generating a new
                // one.
                FormattedFilename = Filename = TelephonyHelper.GenerateDatedFilename(executionContext.GetDeviceId(), executionContext.GetCallInfo(), ".wav");
            }
            else
                FormattedFilename = generateFormattedFilename(executionContext);

            string badFNreason = string.Empty;
            //validate the filename
            try
            {
                // The FileInfo is built only for its constructor's path checks; each catch records
                // the reason the name was rejected.
                new FileInfo(FormattedFilename);
                bValidFilename = true;
            }
            catch (ArgumentException)
            {
                badFNreason = "The file name is empty, contains only white spaces, or contains invalid characters.";
                VwmLogWrapper.Log(Level.Warning, badFNreason, executionContext.GetCallRecord());
            }
            catch (PathTooLongException)
            {
                badFNreason= "The specified path, file name, or both exceed the system-defined maximum length. For example, on Windows-based platforms, paths must be less than 248 characters, and file names must be less than 260 characters.";
                VwmLogWrapper.Log(Level.Warning, badFNreason, executionContext.GetCallRecord());
            }
            catch (NotSupportedException)
            {
                badFNreason= "The file name contains a colon (:) in the middle of the string.";
                VwmLogWrapper.Log(Level.Warning, badFNreason, executionContext.GetCallRecord());
            }
            // Recording starts and the timeout is registered only for a valid, non-blank name;
            // otherwise the result reports failure and nothing is recorded.
            if (bValidFilename && !string.IsNullOrEmpty(FormattedFilename) && !string.IsNullOrWhiteSpace(FormattedFilename))
            {
                returnResult.ExecutionSuccess = true;
                WFPromptHelper.Record(executionContext, FormattedFilename);
                RegisterForTimeoutEvent(executionContext);

                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Recording Started [{1}].", this, Filename));
            }
            else
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warning, TelephonyActivityHelper.GetLoggingToken(executionContext), "The file name {0} is invalid. {1}", Filename, badFNreason);
                returnResult.ExecutionSuccess = false;                
            }

            return returnResult;
        }

        /// <summary>
        /// Handle digit events from the telephony service.
        /// </summary>
        /// <param name="executionContext"></param>
        /// <param name="digit"></param>
        /// <returns></returns>
        protected override ActivityStateBase HandleDigitMessage(ActivityExecutionContext executionContext, TelephonyResponseDTMFDigit digitResponse)
        {
            ActivityStateBase child = null;

            // With barge-in off, digits are ignored and null is returned, so the state keeps
            // recording. An exception while stopping or storing is logged and also yields null.
            try
            {
                if (BargeInEnabled)
                {
                    // The timeout is unregistered along with stopping, so a later timeout cannot
                    // end this recording a second time.
                    WFPromptHelper.StopRecording(executionContext);
                    UnregisterForTimeoutEvent(executionContext);
                    StoreFilenameVariable(executionContext, FormattedFilename);
                    child = GetChild(eActivityReturns.Complete);
                    Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Recording Complete. Caller Barged-In.", this));
                }
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, executionContext.GetCallRecord());
            }

            // No child work to be done.. stay right here.
            return child;
        }

        /// <summary>
        /// Stop recording and store the recorded filename.
        /// </summary>
        /// <param name="executionContext"></param>
        /// <param name="responseTimeout"></param>
        /// <returns></returns>
        protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext executionContext, ActivityTimeoutEventArgs responseTimeout)
        {
            // The Complete child is returned if one is programmed; otherwise the base class
            // decides how to handle the timeout.
            WFPromptHelper.StopRecording(executionContext);
            StoreFilenameVariable(executionContext, FormattedFilename);
            ActivityStateBase retstate = GetChild(eActivityReturns.Complete);
            Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Recording Complete. Timed out.", this));

            if (retstate == null)
                retstate = base.HandleTimeoutMessage(executionContext, responseTimeout);

            return retstate;
        }

        /// <summary>
        /// Null or empty names are skipped, so an unset name never overwrites the variable.
        /// </summary>
        protected static void StoreFilenameVariable(ActivityExecutionContext context, string filename)
        {
            if ((filename != null) && (filename != string.Empty))
            {
                CallRecord cr = context.GetCallRecord();
                cr.UpdateVariableData("<<LastRecordingFilename>>", filename);
            }
        }

        /// <summary>
        /// Call variables in the name are replaced from the call record, then every '*' becomes
        /// 'STAR', so '1*2.wav' gives '1STAR2.wav'. With the date stamp on,
        /// GetFileNameWithoutExtension drops any directory and the extension, and a generated dated
        /// name ending in .wav follows after a space.
        /// </summary>
        private string generateFormattedFilename(ActivityExecutionContext executionContext)
        {
            string unformattedFilename = string.Empty;
        
            unformattedFilename = this.Filename.ReplaceCallVariablesWithValues(executionContext.GetCallRecord()).Replace("*", "STAR");

            if (this.AppendDateTimeStampToFilename)
            {
                unformattedFilename = string.Format("{0} {1}", Path.GetFileNameWithoutExtension(unformattedFilename), TelephonyHelper.GenerateDatedFilename(null, ".wav"));
            }

            return unformattedFilename;
        }

        #endregion
    }
}
