using Microsoft.Rtc.Sip;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace jaltaRen.Services.SipBroadcaster.Sip
{
    /// <summary>
    ///     Writes received SIP messages to a daily log file or to a given output stream.
    /// </summary>
    public class SipMessageSerializer : ISipMessageSerializer, IDisposable
    {
        #region Fields

        /// <summary>
        /// Separates the fields of the full RQ and RS records. Deserialize splits every line on
        /// this character and reads fields by position, so the positions it reads back hold only
        /// while no written value contains it.
        /// </summary>
        private const char FieldDelimeter = '~';

        /// <summary>
        /// logging format; yyyyMMddHHmmss like 20090701121212 for July 1st 2009 12:12:12pm
        /// </summary>
        private const string DATETIME_FORMAT = "yyyyMMddHHmmss";

        /// <summary>
        /// Directory holding the daily files, taken from ServiceUtility by the file-mode
        /// constructor. It stays null in stream mode, where WriteToStream never calls
        /// UpdateLoggingWriter and so never uses it.
        /// </summary>
        private readonly string mSipDataDirectory;

        /// <summary>
        ///     log filename is like p20130916
        /// </summary>
        private const string FileTimeFormat = "yyyyMMdd";

        /// <summary>
        /// Value of field 0 in a full request record. Deserialize compares it ordinally, so the
        /// match is case-sensitive, and uses it to choose DeserializeRequest.
        /// </summary>
        private const string RequestHeader = "RQ";

        /// <summary>
        /// Value of field 0 in a full response record; an exact ordinal match sends the line to
        /// DeserializeResponse and to request pairing.
        /// </summary>
        private const string ResponseHeader = "RS";

        /// <summary>
        /// Written into the Version field of every full record produced here, by both the instance
        /// writers and the static Serialize methods.
        /// </summary>
        private static readonly Version mCurrentRecordVersion = new Version(1, 0);
        /// <summary>
        /// Lowest record version that DeserializeRequest and DeserializeResponse accept. Both
        /// version constants are 1.0, so only records whose parsed version is below 1.0 are turned
        /// away.
        /// </summary>
        private static readonly Version mRecordVersion10 = new Version(1, 0);

        /// <summary>
        /// Day file open in file mode. UpdateLoggingWriter compares its Name with the path built
        /// for the current day to decide whether to roll over. It is closed through mLoggingWriter,
        /// which wraps it.
        /// </summary>
        private FileStream mFileStream;

        /// <summary>
        /// If this stream is not null, all logs will be written to this stream instead of a file
        /// </summary>
        private readonly Stream mOutputStream;

        /// <summary>
        /// The single writer used by WriteToStream. In stream mode it wraps mOutputStream from the
        /// start. In file mode it stays null until the first record, when UpdateLoggingWriter
        /// creates it over the day's FileStream. Dispose closes it after the worker has stopped.
        /// </summary>
        private StreamWriter mLoggingWriter;

        /// <summary>
        /// Dedicated worker that runs SerializeSipMessages. It is created as a foreground thread,
        /// so it keeps the process alive until Dispose makes its loop exit.
        /// </summary>
        private readonly Thread mSerializeThread;

        /// <summary>
        /// Set once, by Dispose, while it holds mLocker. It is volatile because the worker loop
        /// reads it without the lock on every pass.
        /// </summary>
        private volatile bool mIsDisposed;

        /// <summary>
        /// Messages handed over by Serialize tasks and drained by the worker. Every read and write
        /// of it happens under mLocker.
        /// </summary>
        private readonly Queue<SipMessage> _sipMessages = new Queue<SipMessage>();

        /// <summary>
        /// Auto-reset signal that wakes the worker. Several Set calls before one WaitOne collapse
        /// into a single wake-up, and nothing is lost because the worker drains the whole queue
        /// each time it wakes.
        /// </summary>
        private readonly AutoResetEvent mDispatchThreadHandle = new AutoResetEvent(false);

        /// <summary>
        /// Guards _sipMessages, mPendingSerializations, the disposal check in Serialize tasks, and
        /// the closing of mDispatchThreadHandle in Dispose.
        /// </summary>
        private readonly object mLocker = new object();

        /// <summary>
        /// Number of Serialize calls whose task has not yet reached the queue. HasPendingMessages
        /// counts it together with the queue length, so Flush also waits for messages still in
        /// flight on the thread pool.
        /// </summary>
        private int mPendingSerializations;

        #endregion

        #region Constructors
        /// <summary>
        /// Creates a serializer that writes to daily files in the SIP data directory
        /// </summary>
        /// <param name="fullSerialization"></param>
        public SipMessageSerializer(bool fullSerialization)
        {
            // File mode. FullSerialization is set before the worker starts, so the first batch is
            // already written in the chosen format.
            FullSerialization = fullSerialization;
            // Only the directory is resolved here; no file is opened. The first write opens the
            // day's file through UpdateLoggingWriter.
            mSipDataDirectory = ServiceUtility.SipDataDirectory();
            // A failure to create the directory is only logged, so construction still succeeds.
            // Later writes then fail when the FileStream is opened, and WriteToStream logs each of
            // those failures.
            SetupLoggingDirectory();
            // The worker starts at once and blocks on mDispatchThreadHandle until Serialize or
            // Dispose signals it.
            mSerializeThread = new Thread(SerializeSipMessages)
                {
                    Name    = "SipMessageSerializerThread",
                };
            mSerializeThread.Start();
        }

        /// <summary>
        ///     Creates a serializer that writes to the given stream
        /// </summary>
        /// <param name="outputStream">
        /// </param>
        /// <exception cref="ArgumentException">
        /// </exception>
        public SipMessageSerializer(Stream outputStream)
        {
            // Stream mode. The stream is checked before any thread is created, so a rejected
            // argument leaves nothing running.
            if (outputStream == null)
            {
                throw new ArgumentNullException("outputStream");
            }
            if (!outputStream.CanWrite)
            {
                throw new ArgumentException("The output stream must support writing", "outputStream");
            }
            // A non-null mOutputStream is what makes WriteToStream skip the daily-file logic.
            // FullSerialization keeps its default of false here, so summary lines are written
            // until a caller sets it.
            mOutputStream = outputStream;
            // The StreamWriter wraps the caller's stream, so closing it in Dispose closes that
            // stream as well.
            mLoggingWriter = new StreamWriter(outputStream);
            mSerializeThread = new Thread(SerializeSipMessages)
                {
                    Name    = "SipMessageSerializerThread",
                };
            // As in file mode, the worker waits on the event until the first message or Dispose
            // arrives.
            mSerializeThread.Start();
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets a value indicating whether full serialization is enabled
        /// </summary>
        /// <remarks>
        ///     Full serialization will serialize the entire message. Otherwise,
        ///     the serializer will only serialize packets intended to be logged.
        /// </remarks>
        public bool FullSerialization { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Makes sure mSipDataDirectory exists and logs which case applied. Every exception is
        /// caught and logged as an error, including the ArgumentNullException that CreateDirectory
        /// throws for a null path.
        /// </summary>
        private void SetupLoggingDirectory()
        {
            try
            {
                // Directory.CreateDirectory also succeeds when the directory already exists; this
                // check only selects which message is logged.
                if (!Directory.Exists(mSipDataDirectory))
                {
                    Directory.CreateDirectory(mSipDataDirectory);
                    Logger.Log(Framework.Common.Logging.Level.Info, string.Format("DataDirectory [{0}] successfully created.", mSipDataDirectory));
                }
                else
                {
                    Logger.Log(Framework.Common.Logging.Level.Info, string.Format("DataDirectory [{0}] already exists.", mSipDataDirectory));
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, not the stack trace, and the
                // constructor carries on.
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Could not create DataDirectory, no SIP Messages will be stored, Error: [{0}].", ex.Message));
            }
        }

        /// <summary>
        ///     Queues a SIP message for serialization
        /// </summary>
        /// <param name="sipMessage">
        /// </param>
        public void Serialize(SipMessage sipMessage)
        {
            // Incremented on the caller's thread before the task is queued, so Flush treats the
            // message as pending from the moment Serialize returns.
            Interlocked.Increment(ref mPendingSerializations);
            // The enqueue runs on a thread-pool task, so the caller never waits for mLocker. Tasks
            // can run in any order, so records may be written in a different order from the
            // Serialize calls that produced them.
            Task.Factory.StartNew(() =>
                {
                    lock (mLocker)
                    {
                        // Checked under the same lock that Dispose holds while it sets the flag
                        // and closes the event. A late task therefore either enqueues before
                        // disposal or drops its message without touching the closed handle.
                        if (!mIsDisposed)
                        {
                            _sipMessages.Enqueue(sipMessage);
                            // Wakes the worker. If the worker is busy writing, the event stays set
                            // and its next WaitOne returns immediately.
                            mDispatchThreadHandle.Set();
                        }
                        // Decremented inside the lock and after the enqueue. HasPendingMessages
                        // reads both values under the same lock, so it never sees a message that
                        // is neither counted nor queued. A message dropped after disposal is still
                        // uncounted here.
                        Interlocked.Decrement(ref mPendingSerializations);
                    }
                });
        }

        /// <summary>
        /// Worker loop. Each pass moves everything from the shared queue to a local one under the
        /// lock, writes that batch without holding the lock, and then waits for the next signal.
        /// </summary>
        private void SerializeSipMessages()
        {
            // Local batch reused on every pass. Writing from it means mLocker is never held during
            // I/O, so Serialize tasks are not blocked by slow writes.
            var sipMessagesToLog = new Queue<SipMessage>();

            // Read without the lock. Dispose sets the flag before it signals, so the wake-up
            // caused by Dispose ends the loop without another drain, and Dispose discards whatever
            // is still queued.
            while (!mIsDisposed)
            {
                try
                {
                    lock (mLocker)
                    {
                        // Drains the whole queue at once, which is why a single auto-reset signal
                        // is enough however many messages were enqueued.
                        while (_sipMessages.Count > 0)
                        {
                            sipMessagesToLog.Enqueue(_sipMessages.Dequeue());
                        }
                    }

                    if (sipMessagesToLog.Count > 0)
                    {
                        while (sipMessagesToLog.Count > 0)
                        {
                            // Messages are handled one at a time in the order they were taken from
                            // the shared queue.
                            var sipMessage = sipMessagesToLog.Dequeue();

                            // FullSerialization is read for each message, so a change made while a
                            // batch is being written takes effect from the next message.
                            if (FullSerialization)
                            {
                                // Any message that is not a SipRequest is cast to SipResponse. A
                                // message of another type throws InvalidCastException here; it is
                                // caught below and ends the current batch.
                                if (sipMessage is SipRequest)
                                {
                                    FullSerializeRequest((SipRequest) sipMessage);
                                }
                                else
                                {
                                    FullSerializeResponse((SipResponse) sipMessage);
                                }
                            }
                            else
                            {
                                if (sipMessage is SipRequest)
                                {
                                    // Summary mode passes the wrapped Message object, cast to
                                    // Request or Response, instead of the SipMessage itself.
                                    LogRequest((Request) sipMessage.Message);
                                }
                                else
                                {
                                    LogResponse((Response) sipMessage.Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions that escape the per-message methods arrive here. The finally
                    // block then clears the rest of the local batch, so those messages are not
                    // written.
                    Logger.Log(Framework.Common.Logging.Level.Error, "Error {0} SIP Message: {1}", FullSerialization ? "serializing" : "logging", ex);
                }
                finally
                {
                    // Emptying the local queue here keeps a failed batch from being retried on the
                    // next pass.
                    sipMessagesToLog.Clear();
                    // Blocks until Serialize or Dispose signals. A signal set while the batch was
                    // being written makes this return at once, so the loop drains again.
                    mDispatchThreadHandle.WaitOne();
                }
            }
        }

        /// <summary>
        ///     Waits until all received SipMessages have been serialized with this SipMessageSerializer
        /// </summary>
        /// <remarks>
        ///     WARNING! This method will block until all packets have been serialized.
        ///     Exercise caution when calling this method directly in the main thread.
        /// </remarks>
        public void Flush()
        {
            // Flush polls in two stages: first until nothing is pending or queued, then until the
            // worker reports WaitSleepJoin, as it does while blocked in WaitOne after a batch. The
            // outer loop repeats the check when a new message arrived between the two stages.
            bool isFlushed = false;
            while (!isFlushed)
            {
                while (HasPendingMessages())
                {
                    // One-millisecond sleeps keep the poll from spinning a core while still
                    // reacting quickly.
                    Thread.Sleep(1);
                }
                // Waiting for the worker's state covers messages it has already moved into its
                // local batch, which HasPendingMessages does not count.
                while (mSerializeThread.ThreadState != ThreadState.WaitSleepJoin)
                {
                    Thread.Sleep(1);
                }
                // Both conditions are checked again together because a Serialize call may have
                // arrived after the first wait ended. Flush returns only when both hold in the
                // same check.
                isFlushed = !HasPendingMessages() && mSerializeThread.ThreadState == ThreadState.WaitSleepJoin;
            }
        }

        /// <summary>
        /// True while any Serialize call is still on its way to the queue or any message is waiting
        /// in the queue. Taking the lock gives a consistent view of the counter and the queue
        /// together.
        /// </summary>
        private bool HasPendingMessages()
        {
            lock (mLocker)
            {
                return mPendingSerializations > 0 || _sipMessages.Count > 0;
            }
        }

        /// <summary>
        /// Writes a SipRequest with its full headers as a delimited record
        /// </summary>
        /// <param name="request"></param>
        public void FullSerializeRequest(SipRequest request)
        {
            // Every exception raised while building or writing the record is caught and logged, so
            // one bad request never reaches the worker's catch and does not cut its batch short.
            try
            {
                // OPTIONS, REGISTER and NOTIFY requests are skipped entirely. Every other request
                // becomes one '~'-delimited line laid out in the same field order as
                // SerializeRequest.
                if ((request.StandardMethod != Request.StandardMethodType.Options) &&
                     (request.StandardMethod != Request.StandardMethodType.Register) &&
                    (request.StandardMethod != Request.StandardMethodType.Notify))
                {
                    StringBuilder serializedRecord = new StringBuilder();
                    // Field 0 is the RQ tag and field 1 the version, the positions SipRecordFormat
                    // reads. Every field, the last one included, is followed by the delimiter, so
                    // splitting a line yields one extra empty element at the end.
                    serializedRecord.AppendFormat("{0}{1}", RequestHeader, FieldDelimeter);
                    serializedRecord.AppendFormat("Version={0}{1}", mCurrentRecordVersion, FieldDelimeter);
                    // Timestamp with milliseconds. The K specifier appends the offset for local
                    // times, Z for UTC times and nothing for times of unspecified kind.
                    serializedRecord.AppendFormat("TimeReceived={0}{1}", request.TimeReceived.ToString("yyyy-MM-ddTHH:mm:ss.fff K"), FieldDelimeter);
                    // Method and StandardMethod go to indices 3 and 4; DeserializeRequest reads
                    // the field at index 3.
                    serializedRecord.AppendFormat("Method={0}{1}", request.Method, FieldDelimeter);
                    serializedRecord.AppendFormat("StandardMethod={0}{1}", request.StandardMethod, FieldDelimeter);
                    serializedRecord.AppendFormat("RequestUri={0}{1}", request.RequestUri, FieldDelimeter);
                    // From here on, header fields are written through SerializeHeader in a fixed
                    // order. Indices 6 to 19 are the ones SipRequestRecordFormat maps, so
                    // inserting or reordering fields before them changes what DeserializeRequest
                    // reads.
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.CSeq), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.CallId), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.From), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.To), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AssertedIdentity), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Contact), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Via), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ApplicationVia), FieldDelimeter);
                    // History-Info, PF-ACDTag and TransferReason are passed by header name because
                    // no standard header type is used for them here.
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader("History-Info"), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MaxForwards), FieldDelimeter, FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ReferTo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ReferredBy), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader("PF-ACDTag"), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader("TransferReason"), FieldDelimeter);
                    // Received, Stamp and StampPool are written as name=value properties of the
                    // message, not through SerializeHeader.
                    serializedRecord.AppendFormat("Received={0}{1}", request.Received, FieldDelimeter);
                    serializedRecord.AppendFormat("Stamp={0}{1}", request.Stamp, FieldDelimeter);
                    serializedRecord.AppendFormat("StampPool={0}{1}", request.StampPool, FieldDelimeter);
                    // The remaining standard header types follow in a fixed order and have no
                    // index constants, so they are kept in the record but not read back by
                    // DeserializeRequest.
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Allow), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AllowEvents), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Supported), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Require), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ProxyRequire), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.CallInfo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentType), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentLength), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Accept), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AcceptEncoding), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AcceptLanguage), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RecordRoute), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AlertInfo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AuthenticationInfo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AccessNetworkInfo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SubscriptionState), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentDisposition), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Expires), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Event), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentEncoding), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsConversationId), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentLanguage), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Date), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ReferSub), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MaxBreadth), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Identity), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RAck), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Join), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SipETag), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SessionExpires), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SecurityVerify), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AcceptResourcePriority), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.VisitedNetworkId), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ChargingVector), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.PrivAnswerMode), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.WwwAuthenticate), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SipIfMatch), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RejectContact), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Geolocation), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AssociatedUri), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AnswerMode), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsKeepAlive), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.CalledPartyId), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ResourcePriority), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SuppressIfMatch), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Reason), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsSplitDomainInfo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AcceptContact), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RSeq), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.IdentityInfo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsDiagnostics), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Privacy), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.PreferredIdentity), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Replaces), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsEndpointLocationData), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Unknown), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ErrorInfo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SecurityServer), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RequestDisposition), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ServiceRoute), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.InReplyTo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SecurityClient), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Authorization), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ProxyAuthorization), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Server), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MimeVersion), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.TargetDialog), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MinSE), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.UserAgent), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MinExpires), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Organization), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Route), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Priority), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Path), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsEdgeProxyMessageTrust), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsSubnet), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ProxyAuthenticate), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ReplyTo), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RetryAfter), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Subject), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Timestamp), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Unsupported), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Warning), FieldDelimeter);
                    // Content is the last field. Deserialize reads one record per line, so a body
                    // containing line breaks continues onto following lines, and those lines are
                    // then read as records of their own.
                    serializedRecord.AppendFormat("Content={0}{1}", request.Content, FieldDelimeter);
                    string serializedString = serializedRecord.ToString();
                    // Written straight away on the calling thread; WriteToStream flushes after
                    // every line.
                    WriteToStream(serializedString);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Could not log SipRequest: [{0}].", ex.Message));
            }
        }

        /// <summary>
        /// Writes a SipResponse with its full headers as a delimited record
        /// </summary>
        /// <param name="response"></param>
        public void FullSerializeResponse(SipResponse response)
        {
            // Responses are not filtered by method. Every response becomes one RS line laid out in
            // the same field order as SerializeResponse, and any exception is logged here without
            // reaching the worker.
            try
            {
                StringBuilder serializedRecord = new StringBuilder();
                // Field 0 is RS and field 1 the version, so the shared SipRecordFormat indices
                // apply to responses as well.
                serializedRecord.AppendFormat("{0}{1}", ResponseHeader, FieldDelimeter);
                serializedRecord.AppendFormat("Version={0}{1}", mCurrentRecordVersion, FieldDelimeter);
                serializedRecord.AppendFormat("TimeReceived={0}{1}", response.TimeReceived.ToString("yyyy-MM-ddTHH:mm:ss.fff K"), FieldDelimeter);
                // StatusCode and ReasonPhrase take indices 3 and 4, followed by CSeq and Call-ID
                // at 5 and 6. These are the positions SipResponseRecordFormat maps and
                // DeserializeResponse reads.
                serializedRecord.AppendFormat("StatusCode={0}{1}", response.StatusCode, FieldDelimeter);
                serializedRecord.AppendFormat("ReasonPhrase={0}{1}", response.ReasonPhrase, FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.CSeq), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.CallId), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.From), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.To), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AssertedIdentity), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Contact), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Via), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ApplicationVia), FieldDelimeter);
                // Received, Stamp and StampPool come after the application Via header here, which
                // puts them at different positions than in request records.
                serializedRecord.AppendFormat("Received={0}{1}", response.Received, FieldDelimeter);
                serializedRecord.AppendFormat("Stamp={0}{1}", response.Stamp, FieldDelimeter);
                serializedRecord.AppendFormat("StampPool={0}{1}", response.StampPool, FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Allow), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AllowEvents), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Supported), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Require), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ProxyRequire), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.CallInfo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentType), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentLength), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Accept), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AcceptEncoding), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AcceptLanguage), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RecordRoute), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AlertInfo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AuthenticationInfo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AccessNetworkInfo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SubscriptionState), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentDisposition), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Expires), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Event), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentEncoding), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsConversationId), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentLanguage), FieldDelimeter);
                // MaxForwards, ReferredBy and ReferTo appear later in response records than in
                // request records, which is harmless because DeserializeResponse reads only
                // indices up to 6.
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MaxForwards), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Date), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ReferSub), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MaxBreadth), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Identity), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RAck), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Join), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SipETag), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SessionExpires), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SecurityVerify), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AcceptResourcePriority), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.VisitedNetworkId), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ChargingVector), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.PrivAnswerMode), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.WwwAuthenticate), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SipIfMatch), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RejectContact), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Geolocation), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AssociatedUri), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AnswerMode), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsKeepAlive), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.CalledPartyId), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ResourcePriority), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SuppressIfMatch), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Reason), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsSplitDomainInfo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AcceptContact), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RSeq), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.IdentityInfo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsDiagnostics), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Privacy), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.PreferredIdentity), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Replaces), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsEndpointLocationData), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Unknown), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ErrorInfo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SecurityServer), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RequestDisposition), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ServiceRoute), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.InReplyTo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SecurityClient), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Authorization), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ProxyAuthorization), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Server), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MimeVersion), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.TargetDialog), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MinSE), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.UserAgent), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ReferredBy), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ReferTo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MinExpires), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Organization), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Route), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Priority), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Path), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsEdgeProxyMessageTrust), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsSubnet), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ProxyAuthenticate), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ReplyTo), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RetryAfter), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Subject), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Timestamp), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Unsupported), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Warning), FieldDelimeter);
                // When the response carries its request, a few request fields are appended after
                // the response headers with a Request. prefix. Without it these fields are left
                // out, so the line has fewer fields.
                if (response.OriginalRequest != null)
                {
                    serializedRecord.AppendFormat("Request.Method={0}{1}", response.OriginalRequest.Method, FieldDelimeter);
                    serializedRecord.AppendFormat("Request.StandardMethod={0}{1}", response.OriginalRequest.StandardMethod, FieldDelimeter);
                    serializedRecord.AppendFormat("Request.RequestUri={0}{1}", response.OriginalRequest.RequestUri, FieldDelimeter);
                    // The prefixed SerializeHeader overload labels these values so they can be
                    // told apart from the response's own Contact and application Via fields.
                    serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", Header.StandardHeaderType.Contact), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", Header.StandardHeaderType.ApplicationVia), FieldDelimeter);
                    // ANI, DNIS, CallerName and To are looked up by name on the original request.
                    serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", "ANI"), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", "DNIS"), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", "CallerName"), FieldDelimeter);
                    serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", "To"), FieldDelimeter);
                }
                // Content stays the last field whether or not the Request. fields were written, so
                // its index differs between records.
                serializedRecord.AppendFormat("Content={0}{1}", response.Content, FieldDelimeter);
                string serializedString = serializedRecord.ToString();
                WriteToStream(serializedString);
            }
            catch (Exception ex)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Could not log SipRequest: [{0}].", ex.Message));
            }
        }

        /// <summary>
        ///     Writes a pipe delimited summary of a request
        /// </summary>
        /// <param name="request">
        /// </param>
        public void LogRequest(Request request)
        {
            // Summary mode. The catch logs and swallows any error, including a failed header
            // lookup, so that request is simply absent from the output.
            try
            {
                // The same three methods are excluded as in FullSerializeRequest, so neither mode
                // writes OPTIONS, REGISTER or NOTIFY requests.
                if ((request.StandardMethod != Request.StandardMethodType.Options) &&
                    (request.StandardMethod != Request.StandardMethodType.Register) &&
                    (request.StandardMethod != Request.StandardMethodType.Notify))
                {
                    var logBuilder = new StringBuilder();
                    // Each value is followed by '|', which gives 19 pipe-terminated fields
                    // including this tag, the last one ending in a trailing pipe.
                    logBuilder.Append("Request|");
                    // Both timestamps use DATETIME_FORMAT, 14 digits from year down to second, so
                    // text order matches time order. The second timestamp is the local time of
                    // writing, not a time taken from the message.
                    logBuilder.AppendFormat("{0}|", request.TimeReceived.ToString(DATETIME_FORMAT));
                    logBuilder.AppendFormat("{0}|", DateTime.Now.ToString(DATETIME_FORMAT));
                    // Call-ID, CSeq, From and To are read directly through FindFirst(...).Value;
                    // the remaining headers go through ServiceUtility.GetHeaderValue.
                    logBuilder.AppendFormat("{0}|", request.AllHeaders.FindFirst(Header.StandardHeaderType.CallId).Value);
                    logBuilder.AppendFormat("{0}|", request.AllHeaders.FindFirst(Header.StandardHeaderType.CSeq).Value);
                    logBuilder.AppendFormat("{0}|", request.AllHeaders.FindFirst(Header.StandardHeaderType.From).Value);
                    logBuilder.AppendFormat("{0}|", request.AllHeaders.FindFirst(Header.StandardHeaderType.To).Value);
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, Header.StandardHeaderType.AssertedIdentity));
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, Header.StandardHeaderType.ReferTo));
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, Header.StandardHeaderType.ReferredBy));
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, Header.StandardHeaderType.Via));
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, Header.StandardHeaderType.Contact));
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, Header.StandardHeaderType.Route));
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, Header.StandardHeaderType.SubscriptionState));
                    // Origin, ReceivedFromInternalServer and TlsPeer come from the message's
                    // authentication info, not from headers.
                    AuthenticationInfo requestAuthInfo = request.AuthenticationInfo;
                    logBuilder.AppendFormat("{0}|", requestAuthInfo.Origin);
                    logBuilder.AppendFormat("{0}|", requestAuthInfo.ReceivedFromInternalServer);
                    // A null or empty TlsPeer is written as an empty field.
                    logBuilder.AppendFormat("{0}|", string.IsNullOrEmpty(requestAuthInfo.TlsPeer) ? string.Empty : requestAuthInfo.TlsPeer);
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, "History-Info"));
                    // Max-Forwards is the last value, so the line ends with its pipe.
                    logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(request.AllHeaders, Header.StandardHeaderType.MaxForwards));

                    string logString = logBuilder.ToString();
                    WriteToStream(logString);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Could not log SipRequest: [{0}].", ex.Message));
            }
        }

        /// <summary>
        ///     Writes a pipe delimited summary of a response
        /// </summary>
        /// <param name="response">
        /// </param>
        public void LogResponse(Response response)
        {
            // Same error handling as LogRequest but with no method filter. The line carries 15
            // values after the Response tag.
            try
            {
                var logBuilder = new StringBuilder();
                logBuilder.Append("Response|");
                logBuilder.AppendFormat("{0}|", response.TimeReceived.ToString(DATETIME_FORMAT));
                logBuilder.AppendFormat("{0}|", DateTime.Now.ToString(DATETIME_FORMAT));
                // Call-ID and CSeq are read directly through FindFirst(...).Value, as in
                // LogRequest; the remaining headers go through ServiceUtility.GetHeaderValue.
                logBuilder.AppendFormat("{0}|", response.AllHeaders.FindFirst(Header.StandardHeaderType.CallId).Value);
                logBuilder.AppendFormat("{0}|", response.AllHeaders.FindFirst(Header.StandardHeaderType.CSeq).Value);
                // InterflowLocation and RelatedACDCallID are looked up by name and placed between
                // CSeq and the status code.
                logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(response.AllHeaders, "InterflowLocation"));
                logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(response.AllHeaders, "RelatedACDCallID"));
                // Status code and reason phrase are the seventh and eighth values after the tag.
                logBuilder.AppendFormat("{0}|", response.StatusCode);
                logBuilder.AppendFormat("{0}|", response.ReasonPhrase);
                logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(response.AllHeaders, Header.StandardHeaderType.AssertedIdentity));
                logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(response.AllHeaders, Header.StandardHeaderType.Contact));
                logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(response.AllHeaders, Header.StandardHeaderType.UserAgent));
                // Origin, ReceivedFromInternalServer and TlsPeer come from the response's
                // authentication info, in the same order as in request summaries.
                AuthenticationInfo responseAuthInfo = response.AuthenticationInfo;
                logBuilder.AppendFormat("{0}|", responseAuthInfo.Origin);
                logBuilder.AppendFormat("{0}|", responseAuthInfo.ReceivedFromInternalServer);
                logBuilder.AppendFormat("{0}|", string.IsNullOrEmpty(responseAuthInfo.TlsPeer) ? string.Empty : responseAuthInfo.TlsPeer);
                logBuilder.AppendFormat("{0}|", ServiceUtility.GetHeaderValue(response.AllHeaders, "History-Info"));

                string logString = logBuilder.ToString();
                WriteToStream(logString);
            }
            catch (Exception ex)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Could not log SipResponse: [{0}].", ex.Message));
            }
        }

        /// <summary>
        /// Common sink for every record. In file mode it first lets UpdateLoggingWriter switch to
        /// the current day's file, then writes the line and flushes at once, so each record reaches
        /// the file or stream before the next message is handled.
        /// </summary>
        private void WriteToStream(string data)
        {
            try
            {
                // Only file mode rolls over. In stream mode the writer created by the constructor
                // is used for the whole life of the object.
                if (mOutputStream == null)
                {
                    UpdateLoggingWriter();
                }
                mLoggingWriter.WriteLine(data);
                // Flushing after every line keeps the output current for readers such as
                // Deserialize.
                mLoggingWriter.Flush();
            }
            catch (IOException ex)
            {
                // I/O failures and all other exceptions are logged and the record is dropped;
                // nothing is retried.
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Could not log SipSerializer Data, IOException: [{0}].", ex.Message));
            }
            catch (Exception ex)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Could not log SipSerializer Data, Exceptoin: [{0}].", ex.Message));
            }
        }

        /// <summary>
        /// Opens the file for the current local day the first time one is needed and again whenever
        /// the day changes. It runs before every file-mode write, so the switch happens on the
        /// first record written after midnight.
        /// </summary>
        private void UpdateLoggingWriter()
        {
            // The name is p, then the yyyyMMdd stamp, then .txt. The stamp comes from
            // DateTime.Now, so files follow the local clock rather than each message's
            // TimeReceived.
            var logname = string.Format("p{0}.txt", DateTime.Now.ToString(FileTimeFormat));
            var currentFilename = Path.Combine(mSipDataDirectory, logname);
            // Ordinal comparison. Within the same directory the names differ only in the
            // fixed-width yyyyMMdd digits, so a name that compares equal or greater belongs to the
            // same or a later day and the open file is kept. If the clock moves back one day, the
            // open file's stamp is greater and writing continues in it.
            if (mFileStream != null
                && string.Compare(mFileStream.Name, currentFilename, StringComparison.Ordinal) >= 0)
            {
                //mFileStream.Name path is still the latest filename
                return;
            }
            if (mLoggingWriter != null)
            {
                // Closing the writer also closes the previous FileStream it wraps. The writer is
                // null only before the first file has been opened.
                mLoggingWriter.Close();
            }
            // Append creates the file if it is missing and otherwise adds to it, so a restart on
            // the same day continues the existing file. FileShare.Read lets readers such as
            // Deserialize open the file while it is being written.
            mFileStream = new FileStream(currentFilename, FileMode.Append, FileAccess.Write, FileShare.Read);
            mLoggingWriter = new StreamWriter(mFileStream);
        }

        /// <summary>
        ///     Reads the SIP messages recorded in a file
        /// </summary>
        /// <param name="filePath">
        /// </param>
        /// <returns>
        /// </returns>
        public IEnumerable<SipMessage> Deserialize(string filePath)
        {
            // Iterator: the file is not opened until enumeration starts, and it is closed when
            // enumeration ends or the enumerator is disposed. FileShare.ReadWrite is needed to
            // open a file that this class may still be holding open for writing.
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(fileStream))
            {
                // Every request read so far is kept for the whole enumeration so later responses
                // can be matched to it. A response is matched only against requests that appear
                // earlier in the file.
                var requests = new List<SipRequest>();

                string message;
                while ((message = reader.ReadLine()) != null)
                {
                    // Split keeps empty fields, so positions stay fixed even when a header was
                    // written empty.
                    string[] fields = message.Split(FieldDelimeter);
                    // A line with no '~' splits into a single field holding the whole line; unless
                    // that equals RQ or RS exactly, the line goes to the JSON branch.
                    string recordType = fields[SipRecordFormat.RecordHeader];
                    if (string.Equals(recordType, RequestHeader, StringComparison.Ordinal))
                    {
                        SipRequest sipRequest = DeserializeRequest(fields);
                        // A null result, from a record version below 1.0, skips the line and adds
                        // nothing to the request list.
                        if (sipRequest != null)
                        {
                            requests.Add(sipRequest);
                            // The request is added to the list before it is yielded, so it is
                            // available for pairing even if the caller keeps only responses.
                            yield return sipRequest;
                        }
                    }
                    else if (string.Equals(recordType, ResponseHeader, StringComparison.Ordinal))
                    {
                        SipResponse sipResponse = DeserializeResponse(fields);
                        if (sipResponse == null)
                        {
                            // Rejected responses are skipped without attempting pairing.
                            continue;
                        }
                        // DeserializeResponse always adds CSeq and Call-ID headers, so these
                        // values come from fields 6 and 5 of the record.
                        string callId = sipResponse.GetFirstHeader(Header.StandardHeaderType.CallId).Value;
                        string cSeq = sipResponse.GetFirstHeader(Header.StandardHeaderType.CSeq).Value;
                        // List.Find returns the earliest matching request or null, so
                        // OriginalRequest stays null when no earlier request shares both values.
                        sipResponse.OriginalRequest = requests.Find(r => IsAssociatedRequest(r, callId, cSeq));
                        yield return sipResponse;
                    }
                    else
                    {
                        // Every other line, including an empty one, is handed to the JSON reader,
                        // and a result that is not a SipMessage is skipped.
                        SipMessage record = FullDeserializeRecord(message);
                        if (record != null)
                        {
                            yield return record;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deserializes a JSON record into a SipMessage
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private static SipMessage FullDeserializeRecord(string record)
        {
            // A new serializer is built for each line. SipMessageTypeResolver limits the types it
            // may create to SIP messages, Header and AuthenticationInfo, and the two converters
            // build Header and AuthenticationInfo values.
            var s = new JavaScriptSerializer(new SipMessageTypeResolver());
            s.RegisterConverters(new JavaScriptConverter[] { new HeaderConverter(), new AuthenticationInfoConverter() });

            // The as cast turns any parsed value that is not a SipMessage, such as a plain
            // dictionary or array, into null. Malformed JSON makes DeserializeObject throw, and
            // the exception leaves the enumeration.
            return s.DeserializeObject(record) as SipMessage;
        }

        /// <summary>
        /// Rebuilds a request from the positional fields listed in SipRequestRecordFormat. A failed
        /// version or time parse, or a record with too few fields, throws to the code enumerating
        /// Deserialize.
        /// </summary>
        private static SipRequest DeserializeRequest(string[] fields)
        {
            Version recordVersion = Version.Parse(fields[SipRecordFormat.RecordVersion]);
            // Version objects compare component by component, so 1.0 and anything later pass and
            // only older records return null.
            if (recordVersion < mRecordVersion10)
            {
                return null;
            }

            // Only TimeReceived, Method and RequestUri are set as properties; the remaining fields
            // become headers or content.
            var sipRequest = new SipRequest
                {
                    TimeReceived = DateTime.Parse(fields[SipRecordFormat.TimeReceived]),
                    Method = fields[SipRequestRecordFormat.Method],
                    RequestUri = fields[SipRequestRecordFormat.RequestUri]
                };
            // Thirteen headers are restored from their mapped indices. Each is added even when its
            // field is empty.
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.CSeq, fields[SipRequestRecordFormat.CseqHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.CallId, fields[SipRequestRecordFormat.CallIdHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.From, fields[SipRequestRecordFormat.FromHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.To, fields[SipRequestRecordFormat.ToHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.AssertedIdentity, fields[SipRequestRecordFormat.AssertedIdentityHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.Contact, fields[SipRequestRecordFormat.ContactHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.Via, fields[SipRequestRecordFormat.ViaHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.ApplicationVia, fields[SipRequestRecordFormat.ApplicationViaHeader]));
            // History-Info, PF-ACDTag and TransferReason are rebuilt by name, matching how the
            // writers looked them up.
            sipRequest.AddHeader(new Header("History-Info", fields[SipRequestRecordFormat.HistoryInfoHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.MaxForwards, fields[SipRequestRecordFormat.MaxForwardsHeader]));
            sipRequest.AddHeader(new Header(Header.StandardHeaderType.ReferTo, fields[SipRequestRecordFormat.ReferToHeader]));
            sipRequest.AddHeader(new Header("PF-ACDTag", fields[SipRequestRecordFormat.AcdHeader]));
            sipRequest.AddHeader(new Header("TransferReason", fields[SipRequestRecordFormat.TransferTypeHeader]));
            sipRequest.Content = fields[SipRequestRecordFormat.Content];
            return sipRequest;
        }

        /// <summary>
        /// Restores only the status line and the CSeq and Call-ID headers, which is all Deserialize
        /// needs to pair a response with its request.
        /// </summary>
        private static SipResponse DeserializeResponse(string[] fields)
        {
            Version recordVersion = Version.Parse(fields[SipRecordFormat.RecordVersion]);
            if (recordVersion < mRecordVersion10)
            {
                return null;
            }

            var sipResponse = new SipResponse
                {
                    TimeReceived = DateTime.Parse(fields[SipRecordFormat.TimeReceived]),
                    StatusCode = Int32.Parse(fields[SipResponseRecordFormat.StatusCode]),
                    ReasonPhrase = fields[SipResponseRecordFormat.ReasonPhrase]
                };
            sipResponse.AddHeader(new Header(Header.StandardHeaderType.CSeq, fields[SipResponseRecordFormat.CseqHeader]));
            sipResponse.AddHeader(new Header(Header.StandardHeaderType.CallId, fields[SipResponseRecordFormat.CallIdHeader]));

            return sipResponse;
        }

        /// <summary>
        ///     Serializes a SipRequest with full SIP headers into a delimited record.
        /// </summary>
        /// <param name="request">
        /// </param>
        /// <returns>
        /// </returns>
        public static string SerializeRequest(SipRequest request)
        {
            // Builds the same '~'-delimited request line as FullSerializeRequest but returns it
            // instead of writing it. It applies no method filter and catches nothing, so any
            // failure reaches the caller.
            StringBuilder serializedRecord = new StringBuilder();
            serializedRecord.AppendFormat("{0}{1}", RequestHeader, FieldDelimeter);
            serializedRecord.AppendFormat("Version={0}{1}", mCurrentRecordVersion, FieldDelimeter);
            serializedRecord.AppendFormat("TimeReceived={0}{1}", request.TimeReceived.ToString("yyyy-MM-ddTHH:mm:ss.fff K"), FieldDelimeter);
            serializedRecord.AppendFormat("Method={0}{1}", request.Method, FieldDelimeter);
            serializedRecord.AppendFormat("StandardMethod={0}{1}", request.StandardMethod, FieldDelimeter);
            serializedRecord.AppendFormat("RequestUri={0}{1}", request.RequestUri, FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.CSeq), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.CallId), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.From), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.To), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AssertedIdentity), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Contact), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Via), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ApplicationVia), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader("History-Info"), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MaxForwards), FieldDelimeter, FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ReferTo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ReferredBy), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader("PF-ACDTag"), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader("TransferReason"), FieldDelimeter);
            serializedRecord.AppendFormat("Received={0}{1}", request.Received, FieldDelimeter);
            serializedRecord.AppendFormat("Stamp={0}{1}", request.Stamp, FieldDelimeter);
            serializedRecord.AppendFormat("StampPool={0}{1}", request.StampPool, FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Allow), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AllowEvents), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Supported), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Require), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ProxyRequire), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.CallInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentType), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentLength), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Accept), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AcceptEncoding), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AcceptLanguage), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RecordRoute), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AlertInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AuthenticationInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AccessNetworkInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SubscriptionState), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentDisposition), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Expires), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Event), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentEncoding), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsConversationId), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ContentLanguage), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Date), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ReferSub), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MaxBreadth), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Identity), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RAck), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Join), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SipETag), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SessionExpires), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SecurityVerify), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AcceptResourcePriority), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.VisitedNetworkId), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ChargingVector), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.PrivAnswerMode), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.WwwAuthenticate), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SipIfMatch), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RejectContact), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Geolocation), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AssociatedUri), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AnswerMode), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsKeepAlive), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.CalledPartyId), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ResourcePriority), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SuppressIfMatch), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Reason), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsSplitDomainInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.AcceptContact), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RSeq), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.IdentityInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsDiagnostics), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Privacy), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.PreferredIdentity), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Replaces), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsEndpointLocationData), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Unknown), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ErrorInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SecurityServer), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RequestDisposition), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ServiceRoute), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.InReplyTo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.SecurityClient), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Authorization), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ProxyAuthorization), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Server), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MimeVersion), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.TargetDialog), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MinSE), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.UserAgent), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MinExpires), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Organization), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Route), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Priority), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Path), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsEdgeProxyMessageTrust), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.MsSubnet), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ProxyAuthenticate), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.ReplyTo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.RetryAfter), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Subject), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Timestamp), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Unsupported), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", request.SerializeHeader(Header.StandardHeaderType.Warning), FieldDelimeter);
            serializedRecord.AppendFormat("Content={0}{1}", request.Content, FieldDelimeter);
            // The string includes the trailing delimiter but no line terminator.
            return serializedRecord.ToString();
        }

        /// <summary>
        ///     Serializes a SipResponse with full SIP headers into a delimited record.
        /// </summary>
        /// <param name="response">
        /// </param>
        /// <returns>
        /// </returns>
        public static string SerializeResponse(SipResponse response)
        {
            // Builds the same RS line as FullSerializeResponse and returns it. It catches nothing,
            // and it appends the Request. fields only when OriginalRequest is set.
            var serializedRecord = new StringBuilder();
            serializedRecord.AppendFormat("{0}{1}", ResponseHeader, FieldDelimeter);
            serializedRecord.AppendFormat("Version={0}{1}", mCurrentRecordVersion, FieldDelimeter);
            serializedRecord.AppendFormat("TimeReceived={0}{1}", response.TimeReceived.ToString("yyyy-MM-ddTHH:mm:ss.fff K"), FieldDelimeter);
            serializedRecord.AppendFormat("StatusCode={0}{1}", response.StatusCode, FieldDelimeter);
            serializedRecord.AppendFormat("ReasonPhrase={0}{1}", response.ReasonPhrase, FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.CSeq), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.CallId), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.From), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.To), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AssertedIdentity), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Contact), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Via), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ApplicationVia), FieldDelimeter);
            serializedRecord.AppendFormat("Received={0}{1}", response.Received, FieldDelimeter);
            serializedRecord.AppendFormat("Stamp={0}{1}", response.Stamp, FieldDelimeter);
            serializedRecord.AppendFormat("StampPool={0}{1}", response.StampPool, FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Allow), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AllowEvents), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Supported), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Require), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ProxyRequire), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.CallInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentType), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentLength), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Accept), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AcceptEncoding), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AcceptLanguage), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RecordRoute), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AlertInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AuthenticationInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AccessNetworkInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SubscriptionState), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentDisposition), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Expires), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Event), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentEncoding), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsConversationId), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ContentLanguage), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MaxForwards), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Date), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ReferSub), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MaxBreadth), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Identity), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RAck), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Join), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SipETag), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SessionExpires), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SecurityVerify), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AcceptResourcePriority), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.VisitedNetworkId), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ChargingVector), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.PrivAnswerMode), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.WwwAuthenticate), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SipIfMatch), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RejectContact), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Geolocation), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AssociatedUri), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AnswerMode), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsKeepAlive), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.CalledPartyId), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ResourcePriority), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SuppressIfMatch), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Reason), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsSplitDomainInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.AcceptContact), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RSeq), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.IdentityInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsDiagnostics), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Privacy), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.PreferredIdentity), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Replaces), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsEndpointLocationData), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Unknown), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ErrorInfo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SecurityServer), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RequestDisposition), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ServiceRoute), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.InReplyTo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.SecurityClient), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Authorization), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ProxyAuthorization), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Server), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MimeVersion), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.TargetDialog), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MinSE), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.UserAgent), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ReferredBy), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ReferTo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MinExpires), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Organization), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Route), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Priority), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Path), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsEdgeProxyMessageTrust), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.MsSubnet), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ProxyAuthenticate), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.ReplyTo), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.RetryAfter), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Subject), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Timestamp), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Unsupported), FieldDelimeter);
            serializedRecord.AppendFormat("{0}{1}", response.SerializeHeader(Header.StandardHeaderType.Warning), FieldDelimeter);
            if (response.OriginalRequest != null)
            {
                serializedRecord.AppendFormat("Request.Method={0}{1}", response.OriginalRequest.Method, FieldDelimeter);
                serializedRecord.AppendFormat("Request.StandardMethod={0}{1}", response.OriginalRequest.StandardMethod, FieldDelimeter);
                serializedRecord.AppendFormat("Request.RequestUri={0}{1}", response.OriginalRequest.RequestUri, FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", Header.StandardHeaderType.Contact), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", Header.StandardHeaderType.ApplicationVia), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", "ANI"), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", "DNIS"), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", "CallerName"), FieldDelimeter);
                serializedRecord.AppendFormat("{0}{1}", response.OriginalRequest.SerializeHeader("Request.", "To"), FieldDelimeter);
            }
            serializedRecord.AppendFormat("Content={0}{1}", response.Content, FieldDelimeter);
            // As with requests, the string ends with the delimiter and has no line terminator.
            return serializedRecord.ToString();
        }

        private string GetContent(string[] fields, int contentLengthIndex)
        {
            return "m=audio";
        }

        /// <summary>
        /// Treats a request as the one answered when both its Call-ID and its CSeq equal the
        /// response's values, ignoring case. Requests built by DeserializeRequest always have both
        /// headers added.
        /// </summary>
        private static bool IsAssociatedRequest(SipRequest request, string callId, string cSeq)
        {
            return request.GetFirstHeader(Header.StandardHeaderType.CallId).Value.Equals(callId, StringComparison.OrdinalIgnoreCase)
                       && request.GetFirstHeader(Header.StandardHeaderType.CSeq).Value.Equals(cSeq, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        ///     Stops the serializer thread and closes the writer
        /// </summary>
        public void Dispose()
        {
            // Calls after the first one return here without doing anything more.
            if (mIsDisposed)
            {
                return;
            }

            // The flag is set before the event is signalled, so the woken loop sees it and exits.
            // Join waits for the thread to finish before the writer is closed.
            lock (mLocker)
            {
                mIsDisposed = true;
                mDispatchThreadHandle.Set();
            }
            // Waits for the loop to exit.
            mSerializeThread.Join();
            // Closing the event under mLocker pairs with the disposal check that Serialize tasks
            // make under the same lock, so no task can call Set on the closed handle.
            lock (mLocker)
            {
                mDispatchThreadHandle.Close();
                // Messages still queued and not yet taken by the worker are discarded here, not
                // written.
                _sipMessages.Clear();
            }
            Logger.Log(Framework.Common.Logging.Level.Debug, "Disposing resources...");
            try
            {
                // In file mode the writer is still null if nothing was ever written. Closing it
                // also closes the day's FileStream, or the caller's stream in stream mode.
                if (mLoggingWriter != null)
                {
                    mLoggingWriter.Close();
                    // Clearing the field lets repeated cleanup skip the close; records written
                    // later through the public methods fail in WriteToStream and are logged.
                    mLoggingWriter = null;
                    Logger.Log(Framework.Common.Logging.Level.Debug, "Resources disposed successfully.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, "Error disposing resources: {0}", ex);
            }
        }

        #endregion

        /// <summary>
        ///     Resolves only SIP message, header and authentication info types
        /// </summary>
        private sealed class SipMessageTypeResolver : JavaScriptTypeResolver
        {
            /// <summary>
            /// SimpleTypeResolver maps type ids to types by assembly-qualified name. This wrapper
            /// passes on only SipMessage subtypes, Header and AuthenticationInfo, so a JSON record
            /// cannot name any other type for the serializer to create.
            /// </summary>
            private readonly SimpleTypeResolver mInnerResolver = new SimpleTypeResolver();

            public override Type ResolveType(string id)
            {
                Type type = mInnerResolver.ResolveType(id);
                // Any other type, and any id the inner resolver cannot resolve, yields null.
                if (type != null
                    && (typeof(SipMessage).IsAssignableFrom(type) || type == typeof(Header) || type == typeof(AuthenticationInfo)))
                {
                    return type;
                }
                return null;
            }

            public override string ResolveTypeId(Type type)
            {
                // Type ids are produced unchanged by the inner resolver.
                return mInnerResolver.ResolveTypeId(type);
            }
        }

        /// <summary>
        /// Read-only converter that builds a Header from the Type and Value entries of a JSON
        /// object. Its Serialize throws NotSupportedException because records are only read through
        /// this converter.
        /// </summary>
        private sealed class HeaderConverter : JavaScriptConverter
        {
            public override IEnumerable<Type> SupportedTypes
            {
                get { return new[] { typeof(Header) }; }
            }

            public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
            {
                if (dictionary == null)
                {
                    throw new ArgumentNullException("dictionary");
                }

                if (type == typeof(Header))
                {
                    // A missing Type or Value entry throws KeyNotFoundException, and a value that
                    // is not a string fails its cast with InvalidCastException; a null value
                    // passes the cast as null.
                    var header = new Header((string) dictionary["Type"], (string) dictionary["Value"]);

                    return header;
                }
                // Returned for any other requested type; SupportedTypes lists only Header, so the
                // serializer does not route other types here.
                return null;
            }
        }

        /// <summary>
        /// Read-only converter that fills an AuthenticationInfo by writing its non-public instance
        /// fields through reflection. Each value comes from the JSON entry with the matching
        /// capitalised name.
        /// </summary>
        private sealed class AuthenticationInfoConverter : JavaScriptConverter
        {
            public override IEnumerable<Type> SupportedTypes
            {
                get { return new[] { typeof(AuthenticationInfo) }; }
            }

            public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
            {
                if (dictionary == null)
                {
                    throw new ArgumentNullException("dictionary");
                }

                Type authType = typeof(AuthenticationInfo);
                if (type == authType)
                {
                    // Held as object so that, if AuthenticationInfo is a value type, every
                    // SetValue call writes into the same boxed instance that is returned.
                    object authInfo = new AuthenticationInfo();
                    // Each line needs both the field and the key. A missing key throws
                    // KeyNotFoundException, a field name that is not found makes GetField return
                    // null so the SetValue call throws, and a value that does not fit the field's
                    // type makes SetValue throw ArgumentException.
                    authType.GetField("authenticated", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["Authenticated"]);
                    authType.GetField("trustedConnection", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["TrustedConnection"]);
                    authType.GetField("mtlsConnection", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["MtlsConnection"]);
                    authType.GetField("receivedFromInternalServer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["ReceivedFromInternalServer"]);
                    authType.GetField("connectionAuthorizationEnabled", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["ConnectionAuthorizationEnabled"]);
                    authType.GetField("certificateAuthorized", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["CertificateAuthorized"]);
                    authType.GetField("serverSource", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["ServerSource"]);
                    authType.GetField("origin", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["Origin"]);
                    authType.GetField("tlsPeer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["TlsPeer"]);
                    authType.GetField("externalSourceType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["ExternalSourceType"]);
                    authType.GetField("externalSourceNetwork", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(authInfo, dictionary["ExternalSourceNetwork"]);
                    // All eleven fields are set before the object is returned; any failure
                    // part-way through propagates instead of returning a half-filled object.
                    return authInfo;
                }
                return null;
            }
        }

        /// <summary>
        /// Indices into the '~'-split fields shared by both record kinds: tag, version and receive
        /// time.
        /// </summary>
        private static class SipRecordFormat
        {
            public const int RecordHeader = 0;

            public const int RecordVersion = 1;

            public const int TimeReceived = 2;
        }

        /// <summary>
        /// Request-only indices. They follow the write order in FullSerializeRequest and
        /// SerializeRequest, where index 4 holds StandardMethod.
        /// </summary>
        private static class SipRequestRecordFormat
        {
            public const int Method = 3;

            public const int RequestUri = 5;

            public const int CseqHeader = 6;

            public const int CallIdHeader = 7;

            public const int FromHeader = 8;

            public const int ToHeader = 9;

            public const int AssertedIdentityHeader = 10;

            public const int ContactHeader = 11;

            public const int ViaHeader = 12;

            public const int ApplicationViaHeader = 13;

            public const int HistoryInfoHeader = 14;

            public const int MaxForwardsHeader = 15;

            public const int ReferToHeader = 16;

            public const int ReferredByHeader = 17;

            public const int AcdHeader = 18;

            public const int TransferTypeHeader = 19;

            public const int Content = 20;
        }

        /// <summary>
        /// Response-only indices, following the write order in FullSerializeResponse and
        /// SerializeResponse from the status code up to the application Via header.
        /// </summary>
        private static class SipResponseRecordFormat
        {
            public const int StatusCode = 3;

            public const int ReasonPhrase = 4;

            public const int CseqHeader = 5;

            public const int CallIdHeader = 6;

            public const int FromHeader = 7;

            public const int ToHeader = 8;

            public const int AssertedIdentityHeader = 9;

            public const int ContactHeader = 10;

            public const int ViaHeader = 11;

            public const int ApplicationViaHeader = 12;
        }
    }
}
