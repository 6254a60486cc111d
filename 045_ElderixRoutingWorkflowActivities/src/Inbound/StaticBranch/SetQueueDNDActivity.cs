/*
 * Sets or clears do-not-disturb on one queue, or on every member of a queue group, chosen by the
 * value of a named call variable. CacheMetadata reports a design error when no input variable name
 * is set. Execute reads that variable as text and resolves it to a queue on the call's node or,
 * failing that, to a queue group. It then calls the real-time device control client once per queue
 * id, using QueueDNDState to pick set or remove. Completion or an exception picks the success or
 * failure branch, and Resume re-enters Execute or a branch from a bookmark.
 */
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SetQueueDNDActivity : ReportableActivity, IBookmarkIndex
    {
        public SetQueueDNDActivity() : base()
        {
        }

        #region Properties
        private bool mQueueDNDState;
        /// <summary>
        /// InputVariable starts empty, so CacheMetadata reports an error until a variable name is
        /// set.
        /// </summary>
        private string mInputVariable = string.Empty;
        private Guid mInputVariableRefId = Guid.Empty;

        /// <summary>
        /// This is the Call variable that will be checked as the trigger for dnd switch.
        /// </summary>
        [Browsable(false)]
        public Guid InputVariableRefId
        {
            get { return mInputVariableRefId; }
            set { this.Set<Guid>(ref mInputVariableRefId, value, "InputVariableRefId"); }
        }

        /// <summary>
        /// Input variable designated for giving the name of the input call variable
        /// </summary>
        [GlobalizedProperty("InputVariable", Name = "Text_InputVariable",
                            Description = "Desc_InputVariable",
                            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Browsable(true)]
        [Category("Activity")]
        public string InputVariable
        {
            get { return mInputVariable; }
            set { this.Set<string>(ref mInputVariable, value, "InputVariable"); }
        }

        /// <summary>
        /// Option to set queue state to Do Not Disturb.
        /// </summary>
        [GlobalizedProperty("QueueDNDState", 
                            Description = "Desc_QueueDNDState", 
                            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Browsable(true)]
        [Category("Activity")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QueueDNDState
        {
            get { return mQueueDNDState; }
            set { this.Set<bool>(ref mQueueDNDState, value, "QueueDNDState"); }
        }
        #endregion

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // IsNullOrWhiteSpace also covers null and empty, so null, "" and "   " all raise
            // ErrorNoInputVariableProgrammed.
            if (string.IsNullOrEmpty(InputVariable) || String.IsNullOrWhiteSpace(InputVariable))
            {
                CacheError(metadata, global::Elderix.Routing.Workflow.Activities.Properties.Resources.ErrorNoInputVariableProgrammed);
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);

            // values are null when activity executes for the first time. rather than reading these values
            // from inside constructor, load from inside execute().
            var mediaRecord = MediaRecord.Get(context);
            // A device control client is fetched for each execution and used for every queue
            // below.
            DeviceCtrlHandler rtClient = RealTimeFactory.GetDeviceControlClient();
            Token redirectToken = LoggingTokens.GetRedirectToken(mediaRecord);
            Logger.Log(Level.Info, redirectToken, "{0} - Executing...", this);

            try
            {
                // An empty or unmatched variable value yields an empty list, so no queue changes
                // but the success branch is still scheduled.
                List<Guid> queueIds = getQueueDevices(context, getDeviceDNFromInputVariable(context));
                                
                Logger.Log(Level.Warning, redirectToken, "{0} - Found {1} Devices to alter state to {2}.", this, queueIds.Count, QueueDNDState);

                // Queues are switched one at a time; an exception on one stops the loop, leaves
                // earlier queues already changed and sends the call to the failure branch.
                queueIds.ForEach(queueId =>
                {
                    if (QueueDNDState)
                    {
                        rtClient.QueueSetDND(queueId);
                    }
                    else
                    {
                        rtClient.QueueRemDND(queueId);
                    }
                });

                Logger.Log(Level.Info, redirectToken, "{0} - Successfully changed DeviceMode of operation to [{1}] - Scheduling Success Branch.", this, QueueDNDState.ToString());
                ScheduleNextAction(SuccessBranch, context);
            }
            catch (Exception ex)
            {
                // The failure branch is scheduled before the error is logged, and the exception is
                // not rethrown.
                ScheduleNextAction(FailureBranch, context);
                Logger.Log(Level.Error, redirectToken, "{0} - Error attempting to change queue state to [{1}] - Scheduling Failure Branch:", this, QueueDNDState);
                Log(context, ex, true);
            }
        }

        /// <summary>
        /// Returns the variable's Data as text, so a variable holding 5001 gives "5001"; a missing
        /// media record or variable gives the empty string after a warning.
        /// </summary>
        private string getDeviceDNFromInputVariable(NativeActivityContext context)
        {
            var userDigits = string.Empty;
            var mediaRecord = MediaRecord.Get(context);
            var token = LoggingTokens.GetRedirectToken(mediaRecord);

            if (mediaRecord != null)
            {
                LittleCallVariable inputVariable = mediaRecord.GetVariable(mInputVariable);

                if (inputVariable != null)
                {
                    userDigits = inputVariable.Data.ToString();
                }
                else
                {
                    Logger.Log(Level.Warning, token, "{0} - Failure, cannot get call variable {1}", this, mInputVariable);
                }
            }
            else
            {
                Logger.Log(Level.Warning, token, "{0} - Failure, cannot find port or its callrecord.", this);
            }

            return userDigits;
        }

        /// <summary>
        /// A queue matches when its ID text, Reporting or Dialable value equals the digits and its
        /// media server is on the call's "&lt;&lt;NodeId&gt;&gt;" node. A queue group, tried only
        /// when no queue matches, needs just its ID text or Reporting to match, with no node check
        /// and no Dialable value.
        /// </summary>
        private List<Guid> getQueueDevices(NativeActivityContext context, string userDigits)
        {
            var configProvider = context.GetExtension<global::Elderix.Routing.Common.Configuration.IConfigProvider>();
            var mediaRecord = MediaRecord.Get(context);
            var token = LoggingTokens.GetRedirectToken(mediaRecord);
            int nodeID = mediaRecord.GetVariableData<int>("<<NodeId>>");

            var queueMemberIds = new List<Guid>();
            // The IsNullOrEmpty test inside the predicate makes empty digits match no queue.
            var queue = configProvider.Queues.Query(qs => qs.FirstOrDefault(q => !string.IsNullOrEmpty(userDigits) && (q.ID.ToString() == userDigits
                || q.Reporting == userDigits
                || q.Dialable == userDigits)
                && q.GetMediaServer().NodeID == nodeID));

            // first, try the queue
            if (queue == null && !string.IsNullOrEmpty(userDigits))
            {
                // if null, then the queue was not found yet. Try the queue group.
                QueueGroup queueGroup = configProvider.QueueGroups.Query((qs) => qs.FirstOrDefault(
                                        q => q.ID.ToString() == userDigits
                                        || q.Reporting == userDigits));

                if (queueGroup != null)
                {
                    // Every member id of the group is returned; for example, digits "5001"
                    // matching no queue but a group whose Reporting is "5001" yield all of that
                    // group's queues.
                    queueMemberIds.AddRange(queueGroup.MemberIds);
                }
            }
            else if (queue != null)
            {
                queueMemberIds.Add(queue.ID);
            }

            // An empty result is logged as an error but still returned, and the caller treats it
            // as nothing to change.
            if (!queueMemberIds.Any())
            {
                Logger.Log(Level.Error, token, "{0} - Could not find Queue or Queue Group with ID or Reporting Number of [{1}].", this, userDigits);
            }

            return queueMemberIds;
        }

        /// <summary>
        /// Gathers child branch activities plus bookmarkable success and failure handlers, so
        /// Resume can find where a bookmark was set.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            var children = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if (SuccessBranch.Handler is IBookmarkable)
            {
                children.Add(SuccessBranch.Handler as IBookmarkable);
            }
            if (FailureBranch.Handler is IBookmarkable)
            {
                children.Add(FailureBranch.Handler as IBookmarkable);
            }

            return children;
        }

        /// <summary>
        /// An own bookmark re-runs Execute, and a child or success/failure handler bookmark
        /// schedules that target. Any other bookmark throws.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(this.Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                if (ChildBranches.Contains(this[bookmark] as Activity))
                    ScheduleNextActivity(this[bookmark] as Activity, context);
                else if (this[bookmark] == SuccessBranch.Handler)
                    ScheduleNextAction(SuccessBranch, context);
                else if (this[bookmark] == FailureBranch.Handler)
                    ScheduleNextAction(FailureBranch, context);
            }
            else
                throw new InvalidOperationException("Unable to Resume Bookmark");
        }

    }
}
