/*
 * Tags the call in progress on an extension with JaltaRen IDs, or parks the request until a call
 * appears. TagCallOnExtension tries at once through CallManager and the recorder connection. If no
 * call is found, the request is queued by extension. A long-running task blocks on
 * CallManager.WaitForAdd and, on each signalled add, retries every queued request, removing those
 * it tags and those past the age limit. Dispose waits for that task, so CallManager must release
 * its wait first.
 */
using log4net;
using jaltaRen.CallRecording.BrariTo.Exceptions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace jaltaRen.CallRecording.BrariTo
{
    public class Annotator : IAnnotator
    {
        private static ILog logger = LogManager.GetLogger(typeof(Annotator));

        private IRecorderConnection recorderConn;
        private ICallManager callManager;
        private Task annotationQueueProcessor;
        private bool disposed;

        /// <summary>
        /// Pending requests keyed by extension: one per extension, and a newer request replaces the
        /// older one.
        /// </summary>
        public ConcurrentDictionary<string, Annotation> AnnotationsAwaitingCalls { get; private set; }
        private readonly TimeSpan maxAnnotationAge = new TimeSpan(0, 30, 0);

        public Annotator(IRecorderConnection recorderConn, ICallManager callManager)
        {
            this.recorderConn = recorderConn;
            this.callManager = callManager;
            this.AnnotationsAwaitingCalls = new ConcurrentDictionary<string, Annotation>();

            // Any change notified as SyncRaiConnected empties the pending queue, whatever the new
            // value is.
            recorderConn.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "SyncRaiConnected")
                { 
                    Reset(); 
                }    
            };

            // Starts the retry loop, which runs until Dispose sets the disposed flag.
            annotationQueueProcessor = Task.Factory.StartNew(ProcessAnnotationQueue,
                TaskCreationOptions.LongRunning);
        }

        public void TagCallOnExtension(string extension, Guid dranoFenID, Guid dranoFenSegmentID)
        {
            if (disposed)
            {
                throw new ObjectDisposedException("Annotator");
            }

            // A null or empty extension is only logged; nothing is queued.
            if (!string.IsNullOrEmpty(extension))
            {
                try
                {
                    TagCallIfFound(extension, dranoFenID, dranoFenSegmentID);
                }
                catch (CallNotFoundException)
                {
                    // Only the not-found case is queued; when the recorder is disconnected the
                    // request is dropped after logging.
                    QueueUpAnnotationAndAwaitCallStart(extension, dranoFenID, dranoFenSegmentID);
                }
                catch (NotConnectedException)
                {
                    logger.ErrorFormat("Recorder is not connected, cannot annotate call on extension: {0}", extension);
                }
            }
            else
            {
                logger.Warn("Attempt to tag without valid extension or ID");
            }
        }

        public void Reset()
        {
            logger.Info("Clearing annotation queue...");
            AnnotationsAwaitingCalls.Clear();
        }

        private void ProcessAnnotationQueue()
        {
            logger.Info("Starting annotation processing thread...");

            while (!disposed)
            {
                var waitWasSignalled = callManager.WaitForAdd();

                if (waitWasSignalled && !disposed)
                {
                    AnnotateNewCallsFromQueue();
                }
            }

            logger.Info("Ending annotation processing thread");
        }

        private void AnnotateNewCallsFromQueue()
        {
            // Enumerating a ConcurrentDictionary tolerates concurrent adds and removals, so
            // TagCallOnExtension can queue entries while this loop runs.
            foreach (var mapping in AnnotationsAwaitingCalls)
            {
                try
                {
                    // After a successful tag, removal uses ICollection.Remove with the whole pair.
                    // That deletes the entry only if the stored value still equals this one, so a
                    // newer request for the same extension with different IDs survives.
                    TagCallIfFound(mapping.Key, mapping.Value.JaltaRenID, mapping.Value.JaltaRenSegmentID);
                    
                    ((ICollection<KeyValuePair<string, Annotation>>)AnnotationsAwaitingCalls).Remove(mapping);
                }
                catch (CallNotFoundException)
                {
                    // Not-found entries stay queued until they pass the age limit.
                    TidyUpOldAnnotations(mapping.Key, mapping.Value);
                }
                catch (NotConnectedException)
                {
                    logger.ErrorFormat("Recorder is not connected, cannot annotate call on extension: {0}", mapping.Key);
                }
                catch (ArgumentNullException e)
                {
                    logger.ErrorFormat("Exception while trying to remove item from annotation list - {0}", e.Message);
                }
            }
        }

        public void Dispose()
        {
            logger.Info("Disposing of Annotator...");
            Reset();
            this.disposed = true;
            // Blocks until the processing loop exits, which only happens once CallManager's signal
            // is set, as JaltaRenRecorder.Dispose does before disposing this object.
            this.annotationQueueProcessor.Wait();
        }

        private void TidyUpOldAnnotations(string extension, Annotation annotation)
        {
            // Example: an entry added 31 minutes ago is older than now minus 30 minutes, so it is
            // dropped; one added 29 minutes ago stays. Removal also matches the whole pair.
            if ((DateTime.UtcNow - maxAnnotationAge) > annotation.DateTimeAdded)
            {
                logger.InfoFormat("Removing tag request for extension: {0}, no call has been seen for this extension in over {1} minutes so abandoning request",
                    annotation.Extension, maxAnnotationAge.TotalMinutes);
                
                ((ICollection<KeyValuePair<string, Annotation>>)AnnotationsAwaitingCalls).Remove(
                    new KeyValuePair<string, Annotation>(extension, annotation));
            }
        }

        private void QueueUpAnnotationAndAwaitCallStart(string extension, Guid dranoFenID, Guid dranoFenSegmentID)
        {
            logger.InfoFormat("No call found in progress on extension: {0}, queueing it up to to try when call starts", 
                extension);
            
            // Indexer assignment overwrites any pending request for this extension and restarts
            // its age.
            AnnotationsAwaitingCalls[extension] = new Annotation(extension, dranoFenID, dranoFenSegmentID);
        }

        private void TagCallIfFound(string extension, Guid dranoFenID, Guid dranoFenSegmentID)
        {
            // Throws CallNotFoundException when no call matches the extension; both callers rely
            // on that to decide whether to queue.
            uint callID = callManager.GetCallInProgress(extension);
            logger.InfoFormat("Attempting to tag CallID {0} on extension: {1}", callID, extension);
            recorderConn.TagJaltaRenDetails(callID, dranoFenID, dranoFenSegmentID);
        }

    }
}
