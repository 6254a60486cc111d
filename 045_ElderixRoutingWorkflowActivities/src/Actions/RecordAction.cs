/*
 * Records audio to a file for a bounded time and lets a workflow cancellation end the recording
 * early. BeginExecute stores two new unsignalled ManualResetEvents as runtime variables on the
 * media record. It then runs PerformAction on a background thread through a delegate.
 * PerformAction starts the recording, waits on the cancel event, stops the recording, and finally
 * signals and closes both events. Cancel signals the cancel event and waits for the stopped
 * signal, and EndExecute collects the result and schedules the next action.
 */
using System;
using System.Activities;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Actions
{
    public sealed class RecordAction : RoutingActivity
    {
        /// <summary>
        /// This is the label/key name of where the variable's data is stored
        /// in the waiting LittleCallVar object.
        /// </summary>
        private const string CancelEventVarName = "0adff397-9a08-4eab-8e2a-824cbb4172bd";

		/// <summary>
        /// This is the label/key name of where the variable's data is stored
        /// in the waiting LittleCallVar object.
		/// </summary>
        private const string RecordingStoppedEventVarName = "db925d68-870d-413e-8d39-3ef0d0b09433";

		/// <summary>
		/// Created once in the constructor, so BeginExecute and EndExecute call BeginInvoke and
		/// EndInvoke on the same delegate.
		/// </summary>
		private readonly Action<IVoiceActions, IMediaRecord, string, int> PerformActionDelegate;

        public InArgument<string> Filename { get; set; }

        /// <summary>
        /// Read as seconds, because PerformAction passes it to TimeSpan.FromSeconds; a value of 30
        /// records for at most 30 seconds unless cancelled.
        /// </summary>
        public InArgument<int> RecordingTimeout { get; set; }
                
		/// <summary>
		/// Constructor
		/// </summary>
		public RecordAction()
        {
            IsAsync = true;
            PerformActionDelegate = PerformAction;
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            var mediaRecord = MediaRecord.Get(context);

            // Both events are created unsignalled here, before the background thread starts, so
            // PerformAction and Cancel can find them by key.
            var cancelEvent = MediaRecord.Get(context).CreateOrGetRuntimeVariable(CancelEventVarName);
            mediaRecord.UpdateVariableData(cancelEvent.ID, new ManualResetEvent(false), cancelEvent);

            var recordingStoppedEvent = mediaRecord.CreateOrGetRuntimeVariable(RecordingStoppedEventVarName);
            MediaRecord.Get(context).UpdateVariableData(recordingStoppedEvent.ID, new ManualResetEvent(false), recordingStoppedEvent);

            // Runs PerformAction asynchronously; the workflow runtime's callback leads to
            // EndExecute once it returns or throws.
            return PerformActionDelegate.BeginInvoke(
                context.GetExtension<IVoiceActions>(), mediaRecord,
                Filename.Get(context), RecordingTimeout.Get(context),
                callback, state);
        }

        private void PerformAction(IVoiceActions voiceProvider, IMediaRecord mediaRecord, string filename, int timeout)
        {
            ManualResetEvent cancelEvent = mediaRecord.GetVariableData<ManualResetEvent>(CancelEventVarName);
            ManualResetEvent recordingStoppedEvent = mediaRecord.GetVariableData<ManualResetEvent>(RecordingStoppedEventVarName);

            try
			{
				// If starting throws, the inner try never runs, but the outer finally still
				// signals the stopped event so a pending Cancel is released.
				voiceProvider.StartRecordingAudioFile(mediaRecord, filename);

				try
				{
                    // The result is ignored: a timeout and a cancel both lead to stopping the
                    // recording.
                    cancelEvent.WaitOne(TimeSpan.FromSeconds(timeout));
				}
				finally
				{
                    voiceProvider.StopRecordingAudioFile(mediaRecord);
				}
            }
            finally
            {
                // The event is signalled before it is closed, so a Cancel already waiting wakes
                // up. A later Cancel then meets closed handles.
                recordingStoppedEvent.Set();
                recordingStoppedEvent.Close();

                cancelEvent.Close();
            }
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
			{
				// EndInvoke rethrows any exception from PerformAction; it is only logged, so the
				// next action is still scheduled.
				this.PerformActionDelegate.EndInvoke(result);
			}
			catch (Exception ex)
			{
				Log(context, ex);
			}


			ScheduleNextAction(context);
        }

		protected override void Cancel(NativeActivityContext context)
		{
			try
			{
				var mediaRecord = MediaRecord.Get(context);

				var cancelEvent = mediaRecord.GetVariableData<ManualResetEvent>(CancelEventVarName);
				cancelEvent.Set();

				var recordingStoppedEvent = mediaRecord.GetVariableData<ManualResetEvent>(RecordingStoppedEventVarName);
				// Waits, up to the inherited Timeout, until the recording has stopped, so
				// base.Cancel runs after it.
				recordingStoppedEvent.WaitOne(Timeout.Get(context));
			}
            catch (ObjectDisposedException ex)
            {
                // Closed handles mean PerformAction has already finished, so there is nothing left
                // to stop.
                Logger.Log(this, Level.Fine, "An EventWaitHandle has already been disposed. {0}", ex);
            }
			catch (Exception ex)
			{
				Log(context, ex);
			}
            finally
            {
                base.Cancel(context);
            }
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);

            // These runtime arguments are bound to the properties, which lets Filename.Get and
            // RecordingTimeout.Get read values at run time.
            RuntimeArgument filename = new RuntimeArgument("Filename", typeof(string), ArgumentDirection.In);
            RuntimeArgument recordingTimeout = new RuntimeArgument("RecordingTimeout", typeof(int), ArgumentDirection.In);

            metadata.Bind(Filename, filename);
            metadata.Bind(RecordingTimeout, recordingTimeout);

            metadata.AddArgument(filename);
            metadata.AddArgument(recordingTimeout);
		}
	}
}
