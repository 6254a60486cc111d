/*
 * Records a caller's audio in a workflow and then picks a follow-up branch from the digits the
 * recording child collects. Execute turns the configured name into a sanitized relative name
 * (GenerateFilename). It resolves that name to a language- and site-specific path
 * (GenerateFullPath) and builds a variant with a Guid inserted before the extension. It stores all
 * of these in implementation variables and then schedules the RecordBody child, which is bound to
 * those variables. When the body completes, the digits are matched against the Save, Review and
 * Discard patterns, and ScheduleAction runs that branch's side effect before continuing. Resume
 * re-runs Execute for this activity's own bookmark, or reschedules the branch that owned the
 * bookmark.
 */
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Common.Recording;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// Implementation variables below carry values from Execute to the body and on to the branch
    /// step, so each one must be registered in CacheMetadata.
    /// </summary>
    public sealed class RecordActivity : Base.ReportableActivity
    {
        #region Properties

        /// <summary>
        /// Child that does the recording; its arguments are bound once in the constructor to the
        /// implementation variables, and it is registered as an implementation child.
        /// </summary>
        Activity Body { get; set; }

        Variable<IMediaRecord> MediaRecordVariable { get; set; }

        /// <summary>
        /// Absolute path passed to the body as its Filename. It is the Guid-bearing path when the
        /// generated name contains a dot, else the plain full path; discard log messages also print
        /// it.
        /// </summary>
        Variable<string> RecordingOutputFilenameVariable { get; set; }

        Variable<bool> AppendTimestampToOutputFilenameVariable { get; set; }

        /// <summary>
        /// Whole seconds converted from the RecordingTimeout TimeSpan in Execute.
        /// </summary>
        Variable<int> RecordingTimeoutVariable { get; set; }

        Variable<eDigitNoDefault> TerminatingDigitVariable { get; set; }

        Variable<Guid> RecordingInstructionPromptRefIdVariable { get; set; }

        Variable<Guid> RecordingConfirmationPromptRefIdVariable { get; set; }

        /// <summary>
        /// Digits written back by the body through CollectedDataOut; DetermineBranchToSchedule
        /// treats null or empty as an implicit save.
        /// </summary>
        Variable<string> CollectDataOutVariable { get; set; }

        /// <summary>
        /// Relative name with a fresh Guid inserted before the extension, or the plain name when
        /// there is no dot; the Review branch publishes it as
        /// &lt;&lt;LastRecordingFilename&gt;&gt;.
        /// </summary>
        Variable<string> GeneratedFileNameVariable { get; set; }

        /// <summary>
        /// Relative name from GenerateFilename, after ASCII conversion on the Elderix platform; the
        /// Save branch publishes it as &lt;&lt;LastRecordingFilename&gt;&gt;.
        /// </summary>
        Variable<string> FileNameVariable { get; set; }


		/// <summary>
		/// Chosen when no digits were entered or the digits match its pattern; a prompt recording
		/// is created before it runs.
		/// </summary>
		public ActivityAction SaveBranch { get; set; }

		/// <summary>
		/// Chosen only when the digits match its pattern and neither Save nor Review matched first;
		/// the audio file is deleted before it runs.
		/// </summary>
		public ActivityAction DiscardBranch { get; set; }

		/// <summary>
		/// Chosen on a Review pattern match and also as the fallback when no pattern matches.
		/// </summary>
		public ActivityAction ReviewBranch { get; set; }

        #endregion

        #region Public Properties
        /// <summary>
        /// May contain call variables that are replaced at run time. Validate rejects a blank value
        /// and, once variables are masked, any character other than letters, digits, underscore,
        /// hyphen, dot, whitespace or backslash.
        /// </summary>
        [Category("Recording Options")]
        [GlobalizedProperty(Name = "Text_RecordingOutputFilename", Description = "Desc_RecordingOutputFilename", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public string RecordingOutputFilename { get; set; }

        [Category("Recording Options")]
        [DefaultValue(true)]
        [GlobalizedProperty(Name = "Text_AppendTimestampToOutputFilename", Description = "Desc_AppendTimestampToOutputFilename", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public bool AppendTimestampToOutputFilename { get; set; }

        /// <summary>
        /// Passed to the body through Convert.ToInt32 of TotalSeconds, which rounds, so 90.6
        /// seconds becomes 91.
        /// </summary>
        [Category("Recording Options")]
        [DefaultValue(120)]
        [GlobalizedProperty(Name = "Text_RecordingTimeout", Description = "Desc_RecordingTimeout", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public TimeSpan RecordingTimeout { get; set; }

        [Category("Recording Options")]
        [DefaultValue(eDigitNoDefault.None)]
        [GlobalizedProperty(Name = "Text_TerminatingDigit", Description = "Desc_TerminatingDigit", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public eDigitNoDefault TerminatingDigit { get; set; }

        /// <summary>
        /// Required: Validate caches an error when it is Guid.Empty. The confirmation prompt below
        /// has no such check.
        /// </summary>
        [Category("Prompt")]
        [GlobalizedProperty(Name = "Text_RecordingInstructionPromptRefId", Description = "Desc_RecordingInstructionPromptRefId", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public Guid RecordingInstructionPromptRefId { get; set; }

        [Category("Prompt")]
        [GlobalizedProperty(Name = "Text_RecordingConfirmationPromptRefId", Description = "Desc_RecordingConfirmationPromptRefId", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public Guid RecordingConfirmationPromptRefId { get; set; }
        #endregion

        #region Constructor
        public RecordActivity()
        {
            IsAsync = false;
            // DefaultValue attributes only tell designers the default; the actual starting values
            // come from these assignments, so the two must be kept in step.
            RecordingTimeout = TimeSpan.FromSeconds(120);
            AppendTimestampToOutputFilename = true;
            TerminatingDigit = eDigitNoDefault.None;

            // Local variables
            MediaRecordVariable = new Variable<IMediaRecord>();
            RecordingOutputFilenameVariable = new Variable<string>();
            AppendTimestampToOutputFilenameVariable = new Variable<bool>();
            RecordingTimeoutVariable = new Variable<int>();
            TerminatingDigitVariable = new Variable<eDigitNoDefault>();
            RecordingInstructionPromptRefIdVariable = new Variable<Guid>();
            RecordingConfirmationPromptRefIdVariable = new Variable<Guid>();
            CollectDataOutVariable = new Variable<string>();
            GeneratedFileNameVariable = new Variable<string>();
            FileNameVariable = new Variable<string>();
            // Bindings are made once here. Execute refills the variables before every scheduling,
            // and CollectedDataOut writes the digits back into CollectDataOutVariable for the
            // branch decision.
            Body = new RecordBody
            {
                MediaRecord = new InArgument<IMediaRecord>(MediaRecordVariable),
                Filename = RecordingOutputFilenameVariable,
                RecordingTimeout = RecordingTimeoutVariable,
                TerminatingDigit = TerminatingDigitVariable,
                InstructionPrompt = RecordingInstructionPromptRefIdVariable,
                ConfirmationPrompt = RecordingConfirmationPromptRefIdVariable,
                CollectedDataOut = new OutArgument<string>(CollectDataOutVariable)
            };
            // Each starts without a Handler; the child-listing methods and Resume compare against
            // whatever handler a designer assigns.
            SaveBranch = new ActivityAction();
            ReviewBranch = new ActivityAction();
            DiscardBranch = new ActivityAction();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Substitutes call variables, replaces or strips characters unusable in names, passes the
        /// name through PromptRecorder.FormatPromptName, and optionally appends a timestamp before
        /// the extension. The directory part survives unless the workflow type is CallbackInbound.
        /// </summary>
        public static string GenerateFilename(IMediaRecord mediaRecord, global::Elderix.Routing.Common.Configuration.IConfigProvider configProvider, string outputFilename, bool appendTimeStamp)
        {
            // If outputFilename contains variables, replace them
            var fnAfterReplacementProcessing = ActivityHelper.ReplaceCallVariablesWithValues(outputFilename, mediaRecord).ActualValue;
            // If Filename is not defined, use ANI.wav, ANI+*.wav or ANI+Timestamp.wav
            if (fnAfterReplacementProcessing == string.Empty)
            {
                var ani = mediaRecord.GetVariableData<string>(SystemVariableConstants.CallVariableMapping["<<ANI>>"]);
                fnAfterReplacementProcessing = appendTimeStamp ? ani : string.Format("{0} {1}", ani, TelephonyHelper.GenerateDatedFilename(null, Path.GetExtension(fnAfterReplacementProcessing)));
            }
            // If file name is not defined leave a default value in order to append timestamp to it
            fnAfterReplacementProcessing = fnAfterReplacementProcessing ?? "Recording_";

            string directoryPath = "";

            // If the filename is a fully qualified path, keep its colons
            if (IsValidDirectory(fnAfterReplacementProcessing))
            {
                Logger.Log(Level.Detailed,
                        "FileName is a fully qualified path [{0}] do not replace :",fnAfterReplacementProcessing);
                // An existing directory keeps its drive colon, as in 'C:', while '*' still becomes
                // 'STAR' and '+' is dropped.
                fnAfterReplacementProcessing = fnAfterReplacementProcessing.Replace("*", "STAR").Replace("+", string.Empty);
            }
            else
            {
                // Otherwise colons become dots as well; for example '+1555*9:30' becomes
                // '1555STAR9.30'.
                fnAfterReplacementProcessing = fnAfterReplacementProcessing.Replace(":", ".").Replace("*", "STAR").Replace("+", string.Empty);
            }

            // Remove invalid characters before calling Path.GetInvalidFileNameChars
            // if there is an escape character at the end of the file name, the ending path will be a invalid character.
            // By removing any invalid characters from the names, the path will be fine
            if (mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>") != WorkflowType.CallbackInbound)
            {
                // For CallbackInbound, directoryPath stays empty, so the result is the bare file
                // name. Invalid path characters are stripped from the directory part only.
                directoryPath = Path.GetDirectoryName(fnAfterReplacementProcessing);
                directoryPath = Path.GetInvalidPathChars().Aggregate(directoryPath, (current, c) => current.Replace(c.ToString(), string.Empty));
            }

            // The name is split from its directory before the file-name filter, because that
            // filter would also strip the separators between folders.
            fnAfterReplacementProcessing = Path.GetFileName(fnAfterReplacementProcessing);
            fnAfterReplacementProcessing = Path.GetInvalidFileNameChars().Aggregate(fnAfterReplacementProcessing, (current, c) => current.Replace(c.ToString(), string.Empty));

            // Format with the max limit in IC.
            fnAfterReplacementProcessing = PromptRecorder.FormatPromptName(Guid.Empty, fnAfterReplacementProcessing, configProvider);
            // Appends timestamp
            if (appendTimeStamp)
            {
                // The timestamp goes between base name and extension after a space: 'msg.wav'
                // becomes 'msg ' followed by the GenerateDatedFilename result for '.wav'.
                var noExtension = Path.GetFileNameWithoutExtension(fnAfterReplacementProcessing);
                var extension = Path.GetExtension(fnAfterReplacementProcessing);
                fnAfterReplacementProcessing = string.Format("{0} {1}", noExtension, TelephonyHelper.GenerateDatedFilename(null, extension));
            }

            // Join the resulting filename with the directory path, if the directory path is empty it will not affect the output
            return Path.Combine(directoryPath, fnAfterReplacementProcessing);
        }

        /// <summary>
        /// True only when the directory part of the name exists on disk at call time. A name with
        /// no directory part gives false, and so does any exception from the path calls (such as
        /// invalid path characters).
        /// </summary>
        private static bool IsValidDirectory(string filename)
        {
            try
            {
                var directoryInfo = Directory.Exists(Path.GetDirectoryName(filename));
                return directoryInfo;
            }
            catch (Exception)
            {
            }

            return false;
        }

		/// <summary>
		/// Appends each branch handler that is reportable to the base list, in Save, Review,
		/// Discard order; handlers of other types are skipped.
		/// </summary>
		public override IEnumerable<Interfaces.IReportable> GetReportableChildren()
		{
			var children = new List<Interfaces.IReportable>(base.GetReportableChildren());

			if (SaveBranch.Handler is Interfaces.IReportable)
				children.Add(SaveBranch.Handler as Interfaces.IReportable);

			if (ReviewBranch.Handler is Interfaces.IReportable)
				children.Add(ReviewBranch.Handler as Interfaces.IReportable);

			if (DiscardBranch.Handler is Interfaces.IReportable)
				children.Add(DiscardBranch.Handler as Interfaces.IReportable);

			return children;
		}
		/// <summary>
		/// Unlike GetReportableChildren this does not start from the base list, so only
		/// bookmarkable branch handlers are returned, in Save, Review, Discard order.
		/// </summary>
		public override IEnumerable<Activities.Extensions.IBookmarkable> GetBookmarkableChildren()
		{
			var children = new List<Activities.Extensions.IBookmarkable>();

			if (SaveBranch.Handler is Activities.Extensions.IBookmarkable)
				children.Add(SaveBranch.Handler as Activities.Extensions.IBookmarkable);

			if (ReviewBranch.Handler is Activities.Extensions.IBookmarkable)
				children.Add(ReviewBranch.Handler as Activities.Extensions.IBookmarkable);

			if (DiscardBranch.Handler is Activities.Extensions.IBookmarkable)
				children.Add(DiscardBranch.Handler as Activities.Extensions.IBookmarkable);

			return children;
		}
		/// <summary>
		/// A bookmark equal to this activity's own reruns Execute in full, recomputing file names
		/// and recording again. Any other bookmark must resolve through this activity's indexer to
		/// a Branch, or InvalidOperationException is thrown.
		/// </summary>
		public override void Resume(NativeActivityContext context, Extensions.IBookmarkExtension bookmark)
        {
            //when the bookmark being resumed is this activity call and execute
			if (bookmark.Equals(Bookmark))
			{
				Execute(context);
				return;
			}

            //otherwise get the branch that was bookmarked and schedule it
            Base.Branch branch = this[bookmark] as Base.Branch;
            if (branch == null)
				throw new InvalidOperationException("Unable to Resume Bookmark");

			// The handler is matched by reference, and ScheduleAction runs the same delete,
			// publish or save step as after a live recording. A branch matching none of the three
			// is ignored without error.
			if (SaveBranch.Handler == branch)
			{
				ScheduleAction(context, SaveBranch);
				return;
			}

			if (ReviewBranch.Handler == branch)
			{
				ScheduleAction(context, ReviewBranch);
				return;
			}

			if (DiscardBranch.Handler == branch)
			{
				ScheduleAction(context, DiscardBranch);
			}
		}

        /// <summary>
        /// Resolves a relative name to a FileInfo for the call's language and, with site-based
        /// security, its site. A language value not defined in the Languages enum falls back to
        /// English_UnitedStates, and without site-based security Guid.Empty is passed as the site.
        /// Nothing is created on disk.
        /// </summary>
        public static FileInfo GenerateFullPath(string filename, IMediaRecord mediaRecord, bool siteBasedSecurity)
        {
            var language = mediaRecord.GetVariableData<int>(SystemVariableConstants.ActiveLanguage);
            var isLanguageDefined = Enum.IsDefined(typeof (jaltaRen.Lookup.Languages), language);
            var correctLanguage = isLanguageDefined ? (jaltaRen.Lookup.Languages)language : jaltaRen.Lookup.Languages.English_UnitedStates;
            var siteId = siteBasedSecurity ? mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId) : Guid.Empty; 

            var directory = new FileInfo(TelephonyHelper.GetMediaFullPath(correctLanguage, filename, PromptTypes.Recording, siteId));
            return directory;
        }

        #endregion

        #region protected Methods
        /// <summary>
        /// Variables must be registered as implementation variables so the body's bound arguments
        /// resolve at run time. Branches are added as delegates so they can be scheduled. Validate
        /// runs last and only caches errors, so configuration problems surface as validation errors
        /// rather than exceptions.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

			metadata.AddImplementationVariable(MediaRecordVariable);
            metadata.AddImplementationVariable(RecordingOutputFilenameVariable);
            metadata.AddImplementationVariable(AppendTimestampToOutputFilenameVariable);
            metadata.AddImplementationVariable(RecordingTimeoutVariable);
            metadata.AddImplementationVariable(TerminatingDigitVariable);
            metadata.AddImplementationVariable(RecordingInstructionPromptRefIdVariable);
            metadata.AddImplementationVariable(RecordingConfirmationPromptRefIdVariable);
            metadata.AddImplementationVariable(CollectDataOutVariable);
            metadata.AddImplementationVariable(GeneratedFileNameVariable);
            metadata.AddImplementationVariable(FileNameVariable);
			metadata.AddImplementationChild(Body);
            metadata.AddDelegate(SaveBranch);
            metadata.AddDelegate(ReviewBranch);
			metadata.AddDelegate(DiscardBranch);

			Validate(metadata);
        }

        /// <summary>
        /// Every file name is computed before scheduling the body, because the body reads them only
        /// through its bound arguments.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
			base.Execute(context);

            var mediaRecord = MediaRecord.Get(context);
            var configProvider = context.GetExtension<global::Elderix.Routing.Common.Configuration.IConfigProvider>();

            var aRecordingOutputFilename = RecordingOutputFilename;
            // Leading backslashes are stripped so a name like '\\calls\a.wav' becomes
            // 'calls\a.wav' and stays relative to the media path.
            while (aRecordingOutputFilename.StartsWith("\\"))
            {
                aRecordingOutputFilename = aRecordingOutputFilename.Substring(1);
            }
            aRecordingOutputFilename = GenerateFilename(mediaRecord, configProvider, aRecordingOutputFilename, AppendTimestampToOutputFilename);

            if (mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>") == PlatformType.Elderix)
            {
                var filePath = Path.GetDirectoryName(aRecordingOutputFilename);
                var filename = Path.GetFileName(aRecordingOutputFilename);
                // On the ZENVAFEN platform only the file-name part is converted to ASCII, and the
                // directory part is kept as it is. When there is no directory, the bare file name
                // is used so that Path.Combine does not get an empty directory.
                filename = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording.GetASCIIFilename(filename);
                aRecordingOutputFilename = string.IsNullOrEmpty(filePath) ? filename : Path.Combine(filePath, filename);
            }

            context.SetValue(FileNameVariable, aRecordingOutputFilename);

            var enterprise = configProvider.EntityCache.GetEnterprise();
            // A missing enterprise is treated as site-based security being off.
            bool isSiteBasedSecurityEnabled = enterprise != null && enterprise.UseSiteBasedSecurity;

            var fullRecordingOutputPath = GenerateFullPath(context.GetValue(FileNameVariable), mediaRecord, isSiteBasedSecurityEnabled);

            var directory = fullRecordingOutputPath.DirectoryName;

            // A failure to create the directory is logged and swallowed; execution continues and
            // the body is still scheduled.
            if (!Directory.Exists(directory))
            {
                try
                {
                    //If it doesn't exist create it 
                    Directory.CreateDirectory(directory);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Caution, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - Unable to create directory [{1}]:", this, directory);
                    VwmLogWrapper.Log(this, LoggingTokens.GetRedirectToken(mediaRecord), ex, mediaRecord, true);
                }
            }

            // The plain name is published at once. ScheduleAction later overwrites it with the
            // plain or Guid-bearing name, depending on the branch.
            mediaRecord.UpdateVariableData("<<LastRecordingFilename>>", context.GetValue(FileNameVariable), false);

            // The extension is taken after the last dot. Example: 'calls\msg 0915.wav' yields
            // 'calls\msg 0915' plus a new Guid plus '.wav', with no separator before the Guid, and
            // the body records to that unique path.
            var index = context.GetValue(FileNameVariable).LastIndexOf(".", StringComparison.CurrentCulture);
            var extension = context.GetValue(FileNameVariable).Substring(index + 1);
            if (index != -1)
            {
                context.SetValue(GeneratedFileNameVariable, string.Format("{0}{1}.{2}",
                    context.GetValue(FileNameVariable).Substring(0, index),
                    Guid.NewGuid(), extension));
                mediaRecord.UpdateVariableData("<<UniqueLastRecordedFileName>>",
                    context.GetValue(GeneratedFileNameVariable), false);

                var fullGeneratedRecordingOutput = GenerateFullPath(context.GetValue(GeneratedFileNameVariable), mediaRecord, isSiteBasedSecurityEnabled);
                context.SetValue(RecordingOutputFilenameVariable, fullGeneratedRecordingOutput.FullName);
            }
            else
            {
                // Without a dot, the plain name serves as both the recording path and
                // GeneratedFileNameVariable, so Review and Save publish the same name.
                context.SetValue(RecordingOutputFilenameVariable, fullRecordingOutputPath.FullName);
                context.SetValue(GeneratedFileNameVariable, context.GetValue(FileNameVariable));
            }

			// Settings are copied into the bound variables on every run so the body sees the
			// current property values.
			context.SetValue(MediaRecordVariable, mediaRecord);
            context.SetValue(AppendTimestampToOutputFilenameVariable, AppendTimestampToOutputFilename);
            context.SetValue(RecordingTimeoutVariable, Convert.ToInt32(RecordingTimeout.TotalSeconds));
            context.SetValue(TerminatingDigitVariable, TerminatingDigit);
            context.SetValue(RecordingInstructionPromptRefIdVariable, RecordingInstructionPromptRefId);
            context.SetValue(RecordingConfirmationPromptRefIdVariable, RecordingConfirmationPromptRefId);

            // Logs the configured RecordingOutputFilename property, not the generated path.
            Logger.Log(Level.Detailed, LoggingTokens.GetRedirectToken(mediaRecord),
                "<{0}> - Executing [{1}] with parameters of RecordingOutputFilename:[{2}] " +
                "AppendTimestampToOutputFilename:[{3}] RecordingTimeout:[{4}] ",
                this, DisplayName, RecordingOutputFilename, AppendTimestampToOutputFilename, RecordingTimeout);

            // BodyComplete decides the branch, and BodyFaulted receives any exception from the
            // body.
            context.ScheduleActivity(Body, BodyComplete, BodyFaulted);
        }

        protected override void ScheduleNextAction(NativeActivityContext context)
        {
            // The branch is chosen from the collected digits, and its side effect runs in
            // ScheduleAction.
            var branchToSchedule = DetermineBranchToSchedule(context);
            ScheduleAction(context, branchToSchedule);
        }
        #endregion
        #region private Methods

        /// <summary>
        /// Schedules the next activity depending on the voice actions.
        /// If the user entered nothing the SaveBranch is scheduled; if the input doesn't match any valid branch, ReviewBranch is the default action to schedule.
        /// If the user press one of the diagnostic digits of -Save,Review or Discard, as long as they are configured as a valid digit, they will be used to decided the next activity.
        /// </summary>        
        private void BodyComplete(NativeActivityContext context, ActivityInstance instance)
        {
            ScheduleNextAction(context);
        }

        /// <summary>
        /// Runs the chosen branch's side effect first: Discard deletes the audio, Review publishes
        /// the unique name, Save publishes the plain name and creates a prompt recording.
        /// </summary>
        private void ScheduleAction(NativeActivityContext context, ActivityAction branchToSchedule)
        {
            var voiceActions = context.GetExtension<IVoiceActions>();
            var mediaRecord = MediaRecord.Get(context);
            if (branchToSchedule == DiscardBranch)
            {
                // If user didn't entered valid digits discard recording and continue with Discard branch.
                try
                {
                    Logger.Log(Level.Detailed, LoggingTokens.GetRedirectToken(mediaRecord),
                            "<{0}> - <{1}> Recording {2} discarded, will be deleted", this, DisplayName,
                            context.GetValue(RecordingOutputFilenameVariable));
                    voiceActions.DeleteAudioFile(mediaRecord);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Caution, LoggingTokens.GetRedirectToken(mediaRecord),
                                "<{0}> - <{1}> Unable to delete audio file {2}:", this, DisplayName,
                                context.GetValue(RecordingOutputFilenameVariable));                    
                    // A deletion failure is logged and the Discard branch is still scheduled.
                    Log(context, ex, true);
                }
            }
            else if(branchToSchedule == ReviewBranch)
            {
                // Review publishes the Guid-bearing name that the body recorded to whenever the
                // name had a dot.
                mediaRecord.UpdateVariableData("<<LastRecordingFilename>>", context.GetValue(GeneratedFileNameVariable), false);
            }
            else if (branchToSchedule == SaveBranch)
            {
                mediaRecord.UpdateVariableData("<<LastRecordingFilename>>", context.GetValue(FileNameVariable), false);
                //media_RecordInbound need create DB Recording
                RecordingHelper.CreatePromptRecording(mediaRecord,
                                                    context.GetExtension<global::Elderix.Routing.Common.Reporting.IReportingProvider>(),
                                                    context.GetExtension<global::Elderix.Routing.Common.Configuration.IConfigProvider>(), voiceActions);
            }
            else if (branchToSchedule != SaveBranch && branchToSchedule != ReviewBranch)
            {
                throw new InvalidOperationException(
                    "Invalid branch to schedule in Record Activity: only Save, Discard or Review branches are allowed.");
            }

			// This two-argument overload is a different method from the one-argument
			// ScheduleNextAction override above, so this call does not recurse.
			ScheduleNextAction(branchToSchedule, context);
		}
        /// <summary>
        /// Null or empty input means save. Otherwise patterns are tried in Save, Review, Discard
        /// order, so input matching several patterns takes the first. A branch whose handler is not
        /// a BranchPattern is skipped, and no match falls back to Review.
        /// </summary>
        private ActivityAction DetermineBranchToSchedule(NativeActivityContext context)
        {
            var userInput = CollectDataOutVariable.Get(context);
            var mediaRecord = MediaRecord.Get(context);

            if (string.IsNullOrEmpty(userInput))
            {
                Logger.Log(Level.Detailed, LoggingTokens.GetRedirectToken(mediaRecord),
                    "<{0}> - <{1}> Confirmation is missing -> scheduling up [SaveBranch]", this, DisplayName);
                return SaveBranch;
            }

            Logger.Log(Level.Detailed, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - <{1}> User Input Digits [{2}]", this, DisplayName,
                    userInput);

            var saveBranchPattern = SaveBranch.Handler as Base.BranchPattern;
            if (saveBranchPattern != null)
            {
                var digitPattern = saveBranchPattern.Condition as ConditionDigitPattern;
                // The condition's comparison value is overwritten with this call's input before
                // Evaluate; the same mutation is repeated for each branch tested.
                digitPattern.ValueToCompareAgainst = userInput;

                if (digitPattern.Evaluate(SaveBranch.Handler, context, mediaRecord))
                {
                    return SaveBranch;
                }
            }
            var reviewBranchPattern = ReviewBranch.Handler as Base.BranchPattern;
            if (reviewBranchPattern != null)
            {
                var digitPattern = reviewBranchPattern.Condition as ConditionDigitPattern;
                digitPattern.ValueToCompareAgainst = userInput;

                if (digitPattern.Evaluate(ReviewBranch.Handler, context, mediaRecord))
                {
                    return ReviewBranch;
                }
                
            }

            var discardBranchPattern = DiscardBranch.Handler as Base.BranchPattern;
            if (discardBranchPattern != null)
            {
                var digitPattern = discardBranchPattern.Condition as ConditionDigitPattern;
                digitPattern.ValueToCompareAgainst = userInput;

                if (digitPattern.Evaluate(DiscardBranch.Handler, context, mediaRecord))
                {
                    return DiscardBranch;
                }
            }

            Logger.Log(Level.Detailed, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - <{1}> did not find a match [{2}] -> scheduling up [ReviewBranch]", this, DisplayName,
                CollectDataOutVariable.Get(context));

            // default branch
            return ReviewBranch;
        }

        /// <summary>
        /// Marks the fault handled after logging its message, so the exception does not propagate
        /// further; no branch is scheduled from here.
        /// </summary>
        private void BodyFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
        {
            var mediaRecord = MediaRecord.Get(context);

            Logger.Log(Level.Detailed, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - <{1}>  Failure: {2}", this, DisplayName, exception.Message);

            context.HandleFault();
        }

        /// <summary>
        /// Errors are cached rather than thrown. Call variables are masked first so their syntax
        /// does not fail the character check: each matched variable text is replaced with its
        /// captured group value plus '_PlaceHolder'.
        /// </summary>
        private void Validate(NativeActivityMetadata aMetadata)
        {
            if (RecordingInstructionPromptRefId == Guid.Empty)
            {
                CacheError(aMetadata,
                    Activities.Properties.Resources.ErrorRecordingInstructionPromptNotConfigured);
            }
            // A blank name returns early, so the character check runs only on a non-blank name; a
            // missing instruction prompt is still reported alongside it.
            if (String.IsNullOrWhiteSpace(RecordingOutputFilename))
            {
                CacheError(aMetadata,
                    Activities.Properties.Resources.ErrorRecordingOutputPromptNameNotConfigured);
                return;
            }

            var fileNameWthoutVariables = RecordingOutputFilename;
            var match = ActivityHelper.GetVariableRegex().Match(RecordingOutputFilename);
            while (match.Success)
            {
                for (var i = 1; i < match.Groups.Count; i++)
                {
                    var group = match.Groups[i];
                    if (group.Success) 
                        fileNameWthoutVariables = fileNameWthoutVariables.Replace(match.Value,group.Value+"_PlaceHolder");
                }
                match = match.NextMatch();
            }

            // Allowed: ASCII letters, digits, underscore, hyphen, dot, whitespace and backslash.
            // 'calls\msg-1.wav' passes, while 'C:\msg.wav' fails on the colon and 'calls/msg.wav'
            // fails on the slash.
            var matches = Regex.IsMatch(fileNameWthoutVariables, "^([A-Z]|[a-z]|[0-9]|_|-|\\.|\\s|\\\\)+$");
            
            if(!matches)
                CacheError(aMetadata,
                    Activities.Properties.Resources.ErrorRecordingOutputPromptNameIsInvalid);
        }
        #endregion
    }
}
