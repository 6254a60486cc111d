/*
 * Carries media sync progress, job cancellation and information messages as named remote events:
 * it sends them, and it raises incoming ones to local subscribers. Each event has a private
 * handler chain and a RemoteEvent field, which RemoteEventUtil updates as local handlers are added
 * or removed, registering a received callback under the event's qualified name. When a message
 * arrives, the callback converts the generic ReceivedEventArgs to the event's own args type and
 * invokes the local chain with this messager as sender. Sending needs only the event name and
 * args, so the send methods do not depend on any subscription held by this instance.
 */
using System;
using jaltaRen.EnterpriseServices.Client.Communications;

namespace jaltaRen.EnterpriseServices.SyncServices.MediaSync
{
    public class MediaSyncMessager
    {
        private const string cEventHeader = "MediaSync";

        /// <summary>
        /// Each name is the shared MediaSync prefix plus a suffix, qualified through
        /// MessagingConsts so that senders and receivers use the same string.
        /// </summary>
        private static readonly string ProgressUpdateEventName = 
            jaltaRen.EnterpriseServices.Communications.MessagingConsts.QualifyEventName(cEventHeader + "ProgressUpdate");
        private static readonly string CancelJobEventName =
            jaltaRen.EnterpriseServices.Communications.MessagingConsts.QualifyEventName(cEventHeader + "CancelJobs");
        private static readonly string InformationEventName =
            jaltaRen.EnterpriseServices.Communications.MessagingConsts.QualifyEventName(cEventHeader + "Information");

        /// <summary>
        /// Local subscribers to progress updates; ProgressUpdateReceived invokes them when a
        /// message arrives.
        /// </summary>
        private EventHandler<ProgressUpdateEventArgs> mProgressUpdateEventHandler;
        private RemoteEvent mProgressUpdateEvent;
        public event EventHandler<ProgressUpdateEventArgs> ProgressUpdate
        {
            add
            {
                RemoteEventUtil.AddEvent(value, ref mProgressUpdateEventHandler,
                    ref mProgressUpdateEvent, ProgressUpdateReceived, ProgressUpdateEventName);
            }
            remove
            {
                RemoteEventUtil.RemoveEvent(value, ref mProgressUpdateEventHandler,
                    ref mProgressUpdateEvent, ProgressUpdateReceived);
            }
        }
        /// <summary>
        /// Reports an in-progress step with no site changes and no error.
        /// </summary>
        public void SendProgressUpdate(Phase aPhase, SubPhase aSubPhase)
        {
            SendProgressUpdate(aPhase, aSubPhase, ProgressStatus.InProgress, null, null);
        }
        /// <summary>
        /// aError is forwarded as the failed exception; it may be null.
        /// </summary>
        public void SendFinishedJob(ProgressStatus aStatus, Configuration.Types.DSYourSite aYourSite, Exception aError)
        {
            // A finished job is sent as a progress update whose phase step is Finish and whose
            // sub-phase is null.
            SendProgressUpdate(new Phase { Step = Phase.PhaseStep.Finish }, null, aStatus, aYourSite, aError);
        }

        private EventHandler<CancelJobEventArgs> mCancelJobEventHandler;
        private RemoteEvent mCancelJobEvent;
        public event EventHandler<CancelJobEventArgs> CancelJobs
        {
            add
            {
                RemoteEventUtil.AddEvent(value, ref mCancelJobEventHandler,
                    ref mCancelJobEvent, CancelJobReceived, CancelJobEventName);
            }
            remove
            {
                RemoteEventUtil.RemoveEvent(value, ref mCancelJobEventHandler,
                    ref mCancelJobEvent, CancelJobReceived);
            }
        }
        /// <summary>
        /// Sends a cancel request with CancelAllJobs false; SendCancelAllJobs sends the same event
        /// with it set to true.
        /// </summary>
        public void SendCancelJob()
        {
            RemoteEventUtil.FireEvent(CancelJobEventName, new CancelJobEventArgs(), true);
        }
        public void SendCancelAllJobs()
        {
            RemoteEventUtil.FireEvent(CancelJobEventName, new CancelJobEventArgs(true), true);
        }

        private EventHandler<InformationEventArgs> mInformationEventHandler;
        private RemoteEvent mInformationEvent;
        public event EventHandler<InformationEventArgs> Information
        {
            add
            {
                RemoteEventUtil.AddEvent(value, ref mInformationEventHandler,
                    ref mInformationEvent, InformationReceived, InformationEventName);
            }
            remove
            {
                RemoteEventUtil.RemoveEvent(value, ref mInformationEventHandler,
                    ref mInformationEvent, InformationReceived);
            }
        }
        public void SendInformation(InformationType aInformationType)
        {
            RemoteEventUtil.FireEvent(InformationEventName, new InformationEventArgs { Type = aInformationType }, true);
        }

        private void CancelJobReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mCancelJobEventHandler, aArgs);
        }

        private void InformationReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mInformationEventHandler, aArgs);
        }

        private void ProgressUpdateReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mProgressUpdateEventHandler, aArgs);
        }

        /// <summary>
        /// Does nothing when there are no local subscribers. Otherwise it converts the received
        /// args to T through RemoteEventUtil and raises the chain with this messager as sender.
        /// </summary>
        private void InvokeHandler<T>(EventHandler<T> aEventHandler, ReceivedEventArgs aArgs) where T : EventArgs
        {
            if (aEventHandler != null)
            {
                aEventHandler.Invoke(this, RemoteEventUtil.GetEventArgs<T>(aArgs));
            }
        }

        /// <summary>
        /// Builds the progress args, converting any exception to an ESException so it can travel in
        /// the message. Only the site's pending changes are attached, and only when there are some.
        /// </summary>
        private static void
            SendProgressUpdate(Phase aPhase, SubPhase aSubPhase, ProgressStatus aStatus, Configuration.Types.DSYourSite aYourSite, Exception aFailedException)
        {
            var lArgs = new ProgressUpdateEventArgs
                            {
                                Phase = aPhase, 
                                SubPhase = aSubPhase, 
                                Status = aStatus, 
                                FailedException = aFailedException == null ? 
                                    null : Types.ESException.FromException(aFailedException)
                            };

            lArgs.SetYourSiteDelta(aYourSite);

            RemoteEventUtil.FireEvent(ProgressUpdateEventName, lArgs, true);
        }
    }
}
