/*
 * Wraps one local private MSMQ queue for COM and .NET callers, sending and receiving string bodies
 * through an XmlMessageFormatter. ConstructClass is reached from the constructors, SetQueue and
 * SetQueueListenerOn; it maps a PFQueueTypes value to a queue path, creates the queue if missing,
 * grants access rights and points _MessageQueue at it. GetMessageFromQueue reads messages
 * synchronously. After SetQueueListenerOn, an asynchronous loop also buffers each message in
 * _messages and posts a window message to the handle given to SetupPostMessage. Most failures turn
 * into false results or flags, _LastKnownError text and counters, and steps are traced to a
 * per-queue log file.
 */
#define TRACE

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace jaltaRen.Messaging
{

    /// <summary>
    /// The class, interface and event GUIDs given to ComClass are the same strings as CLASSID,
    /// INTERFACEID and EVENTID below. ComSourceInterfaces names the nested __PFMessaging dispatch
    /// interface as the event source.
    /// </summary>
    [Guid("46DE3657-CDE2-4338-BF93-0A3E0CE2D667")]
    [ClassInterface(ClassInterfaceType.None)]
    [Microsoft.VisualBasic.ComClass("46DE3657-CDE2-4338-BF93-0A3E0CE2D667", "E36A2257-2000-406e-A693-8C28849475AC", "0925E4FC-1C45-414e-819A-8B71DABF8434")]
    [ComSourceInterfaces("jaltaRen.Messaging.PFMessaging+__PFMessaging")]

    public class PFMessaging : PFMessaging._PFMessaging, IDisposable
    {

        #region " Private Member vars "

        /// <summary>
        /// Backing delegate for the OnMSMQMessageRecieved event. The add and remove accessors
        /// change it only while holding a lock on this.
        /// </summary>
        private OnMSMQMessageRecievedEventHandler OnMSMQMessageRecievedEvent;
        /// <summary>
        /// Backing field for the _MessageQueue property. Assign through the property so that the
        /// ReceiveCompleted handler moves along with the queue object.
        /// </summary>
        private System.Messaging.MessageQueue __MessageQueue;
        /// <summary>
        /// Full log file path. InitTracing builds it from the registry logs directory and the
        /// current queue type.
        /// </summary>
        private string _pathToLogFile = null;
        private string _messageString;
        /// <summary>
        /// Message text of the most recent failure, exposed through GetLastKnownError. It is
        /// overwritten but never cleared, so it may describe an earlier call.
        /// </summary>
        private string _LastKnownError = "";
        private bool _ListnerOn = false;
        private System.Diagnostics.TextWriterTraceListener _TextWrterTraceList = null;
        /// <summary>
        /// Rotating text log that WriteTrace writes to. It stays null until InitTracing first runs
        /// inside ConstructClass.
        /// </summary>
        private jaltaRen.Framework.Common.Logging.Mediums.TextLogger _FrancisTextLogger = null;
        /// <summary>
        /// Buffer of received System.Messaging.Message objects. _MessageQueue_ReceiveCompleted
        /// fills it and GetMessageFromQueue drains it; SetQueueListenerOn replaces it with a
        /// synchronized wrapper.
        /// </summary>
        private System.Collections.Queue _messages = new Queue();
        /// <summary>
        /// Queue type last passed to ConstructClass. It also names the log file and labels every
        /// trace event.
        /// </summary>
        private PFQueueTypes _CurrentQueueSelected;
        private const string ERR_SRC = "jaltaren.messaging.dll";
        /// <summary>
        /// Running counters. They are updated in place on this field because MSMQStatisticsStruct
        /// is a value type.
        /// </summary>
        private MSMQStatisticsStruct _MSMQStats = new MSMQStatisticsStruct();
        /// <summary>
        /// Window handle and message id stored by SetupPostMessage. PostMessageToEnterpriseService
        /// uses them after each asynchronous receive.
        /// </summary>
        private Int32 m_WindowHandle;
        private Int32 m_WindowMsg;
        /// <summary>
        /// Copied to Message.Recoverable on every send. True asks MSMQ to store the message on disk
        /// rather than only in memory.
        /// </summary>
        private bool _MessageRecoverable = false;
        private eMessagePriority _MessagePriority = eMessagePriority.Normal;
        /// <summary>
        /// Event log source written to when a PostMessage notification fails. C_STR_APPLICATION is
        /// the log it is registered under.
        /// </summary>
        private const string C_STR_APP_NAME = "jaltaRen.Messaging.PFMessaging";
        private const string C_STR_APPLICATION = "Application";
        #endregion

        #region " Public Member vars "

        /// <summary>
        /// The lock on this is the same one the _MessageQueue setter takes, so subscribing and
        /// swapping queues cannot interleave.
        /// </summary>
        public event OnMSMQMessageRecievedEventHandler OnMSMQMessageRecieved
        {
            add
            {
                lock (this)
                {
                    OnMSMQMessageRecievedEvent += value;
                }
            }

            remove
            {
                lock (this)
                {
                    OnMSMQMessageRecievedEvent -= value;
                }
            }
        }
        public const string INTERFACEID = "E36A2257-2000-406e-A693-8C28849475AC";
        public const string CLASSID = "46DE3657-CDE2-4338-BF93-0A3E0CE2D667";
        public const string EVENTID = "0925E4FC-1C45-414e-819A-8B71DABF8434";
        /// <summary>
        /// Returned by value from MSMQStatistics, so a caller gets a snapshot that later activity
        /// does not change.
        /// </summary>
        public struct MSMQStatisticsStruct
        {
            /// <summary>
            /// SendsSubmittied counts successful sends, BeginReceived counts messages taken by the
            /// asynchronous listener, and ErrorsReported counts caught failures.
            /// </summary>
            public Int32 SendsSubmittied;
            public Int32 BeginReceived;
            public Int32 TimeOutRecieved;
            public Int32 ErrorsReported;
        }

        /// <summary>
        /// Each member has the numeric value of the System.Messaging.MessagePriority member of the
        /// same name, so SendMessage can cast straight across.
        /// </summary>
        public enum eMessagePriority
        {
            AboveNormal = System.Messaging.MessagePriority.AboveNormal,
            High = System.Messaging.MessagePriority.High,
            Highest = System.Messaging.MessagePriority.Highest,
            Low = System.Messaging.MessagePriority.Low,
            Lowest = System.Messaging.MessagePriority.Lowest,
            Normal = System.Messaging.MessagePriority.Normal,
            VeryHigh = System.Messaging.MessagePriority.VeryHigh,
            VeryLow = System.Messaging.MessagePriority.VeryLow
        }

        /// <summary>
        /// Logical queues. ConstructClass maps each to a private queue path except ProxyCache,
        /// which reaches the default case and makes ConstructClass return false.
        /// </summary>
        public enum PFQueueTypes
        {
            PFEnterprise,
            PFExchange,
            PF6110CCMSQLWriter,
            PFDataStreamRecords,
            PF6150Outbound,
            PF6120Notify,
            PFEmailRouter_IN,
            PFEmailRouter_OUT,
            PFSummarize,
            PFEnterpriseRealTimeFiling,
            PFInlineTraceFiling,
            ProxyCache
        }

        /// <summary>
        /// Default COM interface. The DispId values are the numbers late-bound COM clients call by,
        /// so they must stay stable.
        /// </summary>
        [Guid("E36A2257-2000-406e-A693-8C28849475AC")]
        [ComVisible(true)]
        public interface _PFMessaging
        {
            [DispId(1)]
            PFMessaging.eMessagePriority MsgPriority { [DispId(1)] get; [DispId(1)] set; }
            [DispId(2)]
            PFMessaging.PFQueueTypes CurrentQueueSelected { [DispId(2)] get; }
            [DispId(3)]
            string GetLastKnownError { [DispId(3)] get; }
            [DispId(4)]
            bool MessageRecoverable { [DispId(4)] get; [DispId(4)] set; }
            [DispId(5)]
            PFMessaging.MSMQStatisticsStruct MSMQStatistics { [DispId(5)] get; }
            [DispId(6)]
            bool SetQueueListenerOn();
            [DispId(7)]
            bool SetQueueListenerOff();
            [DispId(8)]
            bool PurgeQueue();
            [DispId(9)]
            void Dispose();
            [DispId(10)]
            bool SetupPostMessage(ref Int32 iWindowHandle, ref Int32 iWindowMsg);
            [DispId(11)]
            void ResetMSMQStatistics();
            [DispId(12)]
            bool SetQueue(PFMessaging.PFQueueTypes QueueType);
            [DispId(13)]
            string GetMessageFromQueue(ref bool DoesMessageExists, ref bool DidErrorOccur);
            [DispId(14)]
            bool SendMessage(ref string sMessage);
            [DispId(15)]
            bool ConstructClass(PFMessaging.PFQueueTypes eQueueType);
        }

        /// <summary>
        /// Outgoing dispatch interface that COM clients implement to receive events. Its single
        /// member has no arguments, matching OnMSMQMessageRecievedEventHandler.
        /// </summary>
        [Guid("0925E4FC-1C45-414e-819A-8B71DABF8434")]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        [ComVisible(true)]
        public interface __PFMessaging
        {
            [DispId(1)]
            void OnMSMQMessageRecieved();
        }

        // Queue Names
        private const string ENTERPRISE_QUEUE_NAME = @".\Private$\PFEnterpriseQueue";
        /// <summary>
        /// Paths of the form .\Private$\name address private queues on the local machine.
        /// ProxyCache has no path among these constants.
        /// </summary>
        private const string EXCHANGE_QUEUE_NAME = @".\Private$\PFExchangeQueue";
        private const string SQLWRITER_QUEUE_NAME = @".\Private$\PF6110CCMSQLWriterQueue";
        private const string DATASTREAM_QUEUE_NAME = @".\Private$\PFDataStreamRecords";
        private const string PF_6150_OUTBOUND_QUEUE_NAME = @".\Private$\6150Outbound";
        private const string PF_6120_NOTIFY = @".\Private$\PF6120NotifyQueue";
        private const string PF_EMAIL_ROUTER_IN_QUEUE_NAME = @".\Private$\pfemailrouter_in";
        private const string PF_EMAIL_ROUTER_OUT_QUEUE_NAME = @".\Private$\pfemailrouter_out";
        private const string PF_SUMMARIZE_QUEUE_NAME = @".\Private$\pfsummarize";
        private const string PF_ENTERPRISE_REALTIME_FILING = @".\Private$\pf6110ccmenterpriserealtimefiling";
        private const string PF_INLINE_TRACE_FILING = @".\Private$\pf6110ccminlinetracefiling";

        private const string TRACE_NAME = "PFMessaging";
        private const string LOG_SOURCE = "jaltaRen.Messaging";
        #endregion

        #region " Public Procedures "

        /// <summary>
        /// Parameterless constructor, usable by COM creation, which cannot pass arguments. It binds
        /// to the PFEnterprise queue.
        /// </summary>
        public PFMessaging() : this(PFQueueTypes.PFEnterprise)
        {
        }

        /// <summary>
        /// Rejects numbers outside PFQueueTypes, which a cast or a COM caller could pass. A false
        /// result from ConstructClass is not checked here, so a new object may lack a working
        /// queue; GetLastKnownError then holds the reason and SetQueue retries.
        /// </summary>
        public PFMessaging(PFQueueTypes QueueType)
        {
            if (!Enum.IsDefined(QueueType.GetType(), QueueType))
            {
                throw new ArgumentException("Specified QueueType is invalid.");
            }

            try
            {
                ConstructClass(QueueType);
                WriteTrace("Called Construct Class");
            }
            catch (Exception ex)
            {
                string ExError = ex.Message;
            }
        }

        public eMessagePriority MsgPriority
        {
            get { return _MessagePriority; }
            set
            {
                _MessagePriority = value;
                // Traced as the underlying number; for example, Normal traces as 3.
                WriteTrace("Message Priority Set", ((int)value).ToString());
            }
        }

        public PFQueueTypes CurrentQueueSelected
        {
            get { return _CurrentQueueSelected; }
        }

        public string GetLastKnownError
        {
            get { return _LastKnownError; }
        }

        public bool MessageRecoverable
        {
            get { return _MessageRecoverable; }
            set
            {
                _MessageRecoverable = value;
                WriteTrace("Message Recoverable set", value.ToString());
            }
        }

        /// <summary>
        /// Starts the asynchronous receive loop. It rebuilds the queue object for the current type,
        /// replaces the buffer with a synchronized Queue (dropping anything buffered before), and
        /// calls BeginReceive once. Returns false with _LastKnownError set if ConstructClass fails
        /// or a call throws.
        /// </summary>
        public bool SetQueueListenerOn()
        {
            bool SetQueueListenerOn = true;
            WriteTrace("Set Queue Listener On");
            try
            {
                _ListnerOn = true;

                WriteTrace("Calling Construct Class");

                // sync
                if (ConstructClass(_CurrentQueueSelected))
                {
                    // Safe manipulation of the queue
                    WriteTrace("Syncronize Queue");

                    // The synchronized wrapper lets the receive callback, which runs on a
                    // thread-pool thread, enqueue while a caller dequeues.
                    _messages = Queue.Synchronized(new Queue());
                    // start listening to the message queue.
                    WriteTrace("Begin Recieve Messages");

                    // Without this first call no ReceiveCompleted event fires. Each later receive
                    // is started from the handler's finally block.
                    _MessageQueue.BeginReceive();
                }
                else
                {
                    WriteTrace("Failed to Construct Class.", "False returned");
                    SetQueueListenerOn = false;
                }

            }
            catch (Exception ex)
            {
                WriteTrace("Set Queue Listener on", (ex.Message + ex.StackTrace));
                _LastKnownError = ex.Message;
                SetQueueListenerOn = false;
            }

            WriteTrace("Queue Listner is now On");

            return SetQueueListenerOn;
        }

        /// <summary>
        /// Stops listening by closing and disposing the queue object. The object is not set to
        /// null; a later SetQueue or SetQueueListenerOn builds a new one.
        /// </summary>
        public bool SetQueueListenerOff()
        {
            bool SetQueueListenerOff = true;
            WriteTrace("Set Queue Listner Off");
            try
            {
                _ListnerOn = false;

                WriteTrace("Close Queue");
                _MessageQueue.Close();
                _MessageQueue.Dispose();
            }
            catch (Exception ex)
            {
                WriteTrace("Failed to Set Queue Listener off", (ex.Message + ex.StackTrace));
                _LastKnownError = ex.Message;
                _MSMQStats.ErrorsReported += 1;
                SetQueueListenerOff = false;
            }

            WriteTrace("Queue listener set to off complete");

            return SetQueueListenerOff;
        }

        /// <summary>
        /// Deletes every message currently in the MSMQ queue but leaves the internal _messages
        /// buffer as it is. Returns true only if Purge did not throw.
        /// </summary>
        public bool PurgeQueue()
        {
            bool PurgeQueue = false;
            WriteTrace("Purge the MSMQ");
            try
            {
                _MessageQueue.Purge();
                PurgeQueue = true;
            }
            catch (Exception ex)
            {
                WriteTrace("Purge failed.", (ex.Message + ex.StackTrace));
                _LastKnownError = ex.Message;
            }
            WriteTrace("Purge Queue Complete");
            return PurgeQueue;
        }

        /// <summary>
        /// Clears the buffer, then closes and releases the queue. If any step throws, the remaining
        /// steps are skipped, the exception is only traced, and SuppressFinalize is not reached.
        /// </summary>
        public void Dispose()
        {
            WriteTrace("Dispose Called.");
            try
            {
                _messages.Clear();
                _messages = null;
                _MessageQueue.Close();
                _MessageQueue.Dispose();
                _MessageQueue = null;
                System.GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                WriteTrace("Dispose exception.", (ex.Message + ex.StackTrace));
            }
        }

        /// <summary>
        /// Stores the target that PostMessageToEnterpriseService posts to after each asynchronous
        /// receive. Call it before SetQueueListenerOn so the first notification has a target. The
        /// ref arguments are read but not changed, and the values are widened to IntPtr only when
        /// posting.
        /// </summary>
        public bool SetupPostMessage(ref Int32 iWindowHandle, ref Int32 iWindowMsg)
        {
            bool SetupPostMessage = false;
            WriteTrace("Set up Post Message.");

            try
            {
                WriteTrace("Window Handle:", iWindowHandle.ToString());
                WriteTrace("Window Message:", iWindowMsg.ToString());

                m_WindowHandle = iWindowHandle;
                m_WindowMsg = iWindowMsg;
                SetupPostMessage = true;
            }
            catch (Exception ex)
            {
                WriteTrace("Exception seting post Message.", (ex.Message + ex.StackTrace));
                _LastKnownError = ex.Message;
                SetupPostMessage = true;
            }

            return SetupPostMessage;
        }

        /// <summary>
        /// Zeroes each counter in place. A snapshot already returned by MSMQStatistics keeps its
        /// old values.
        /// </summary>
        public void ResetMSMQStatistics()
        {
            _MSMQStats.BeginReceived = 0;
            _MSMQStats.ErrorsReported = 0;
            _MSMQStats.SendsSubmittied = 0;
            _MSMQStats.TimeOutRecieved = 0;
        }

        /// <summary>
        /// Switches to another queue type by rebuilding the queue object. The _MessageQueue setter
        /// unhooks the old object, so to keep listening after a switch, call SetQueueListenerOn
        /// again.
        /// </summary>
        public bool SetQueue(PFQueueTypes QueueType)
        {
            WriteTrace("Calling Construct Class");
            return ConstructClass(QueueType);
        }

        public MSMQStatisticsStruct MSMQStatistics
        {
            get { return _MSMQStats; }
        }

        /// <summary>
        /// Returns the next message body. It takes it from the buffer filled by the listener if one
        /// is there, and otherwise tries a very short synchronous Receive on MSMQ.
        /// DoesMessageExists is true only when a body is returned. An empty string with both flags
        /// false means nothing was waiting.
        /// </summary>
        public string GetMessageFromQueue(ref bool DoesMessageExists, ref bool DidErrorOccur)
        {
            WriteTrace("Get message from queue");

            DoesMessageExists = false;
            DidErrorOccur = false;

            string GetMessageFromQueue = String.Empty;
            try
            {
                // With the listener on, messages are normally here, because the ReceiveCompleted
                // handler has already pulled them off MSMQ.
                if (_messages.Count > 0)
                {
                    WriteTrace("Internal message queue count is greater then 0, return next one.");

                    System.Messaging.Message InternalMsg;

                    // Locking SyncRoot guards the dequeue against the receive callback enqueueing
                    // on another thread.
                    lock (_messages.SyncRoot)
                    {
                        InternalMsg = (System.Messaging.Message)_messages.Dequeue();
                    }

                    // Body is deserialized with this formatter, which expects an XML-serialized
                    // System.String as SendMessage writes it.
                    InternalMsg.Formatter = new System.Messaging.XmlMessageFormatter(new String[] {
                            "System.String"
                        });

                    WriteTrace("Retrieve message body");
                    GetMessageFromQueue = Convert.ToString(InternalMsg.Body);
                    WriteTrace("Message Body", GetMessageFromQueue);
                    DoesMessageExists = true;
                }
                else
                {
                    WriteTrace("No internal messages, check MSMQ");

                    // Timeout exception
                    try
                    {
                        // TimeSpan(2) is 2 ticks, or 200 nanoseconds. Receive therefore returns at
                        // once with a waiting message, or throws a MessageQueueException for the
                        // timeout.
                        System.Messaging.Message objMessage = _MessageQueue.Receive(new TimeSpan(2));
                        if ((objMessage != null))
                        {
                            WriteTrace("Message Recieved.");
                            objMessage.Formatter = new System.Messaging.XmlMessageFormatter(new String[] {
                            "System.String"
                        });
                            WriteTrace("Return Message Body", Convert.ToString(objMessage.Body));
                            DoesMessageExists = true;
                            GetMessageFromQueue = Convert.ToString(objMessage.Body);
                        }
                    }
                    catch (System.Messaging.MessageQueueException MQEx)
                    {
                        // Any MessageQueueException here, including the empty-queue timeout, is
                        // only traced and leaves DidErrorOccur false.
                        WriteTrace("MSMQ Exception (Timeout is ok, anything else, suspect)", (MQEx.Message + MQEx.StackTrace));
                    }
                    catch (Exception ex)
                    {
                        WriteTrace("Exception", (ex.Message + ex.StackTrace));
                        DidErrorOccur = true;
                        // Goes through the private LastKnownError setter, which also traces the
                        // text.
                        LastKnownError = ex.Message;
                        _MSMQStats.ErrorsReported += 1;
                    }
                }
            }
            catch (System.Messaging.MessageQueueException MQEx)
            {
                // The outer handlers catch failures outside the timed receive, such as a buffered
                // body that the formatter cannot read.
                DidErrorOccur = true;
                _LastKnownError = MQEx.Message;
                _MSMQStats.ErrorsReported += 1;
                WriteTrace("MSMQ Exception", (MQEx.Message + MQEx.StackTrace));
            }
            catch (Exception ex)
            {
                DidErrorOccur = true;
                _LastKnownError = ex.Message;
                _MSMQStats.ErrorsReported += 1;
                WriteTrace("General Exception getting messages from queue", (ex.Message + ex.StackTrace));
            }

            return GetMessageFromQueue;
        }

        /// <summary>
        /// Write-only setter that traces the error before storing it. Most code writes
        /// _LastKnownError directly and skips this trace.
        /// </summary>
        private string LastKnownError
        {
            set
            {
                WriteTrace("Last Known Error property set: " + value);
                _LastKnownError = value;
            }
        }

        /// <summary>
        /// Sends sMessage as one XML-formatted string body using the current MsgPriority and
        /// MessageRecoverable settings. The body is logged before sending, so a logging failure is
        /// caught like a send failure and nothing is sent. sMessage is passed by ref but never
        /// changed. Returns true only when Send completed.
        /// </summary>
        public bool SendMessage(ref string sMessage)
        {
            WriteTrace("Send Message");

            bool SendMessage = true;

            try
            {
                System.Messaging.Message objMessage = new System.Messaging.Message();
                objMessage.Formatter = new System.Messaging.XmlMessageFormatter(new String[] {
                            "System.String"
                        });

                _FrancisTextLogger.LogEvent(new jaltaRen.Framework.Common.Logging.Core.Event("Message Sent", sMessage));

                objMessage.Body = sMessage;
                // Valid because eMessagePriority members share MessagePriority's numeric values.
                objMessage.Priority = (System.Messaging.MessagePriority)_MessagePriority;
                objMessage.Recoverable = _MessageRecoverable;
                _MessageQueue.Send(objMessage);
                objMessage.Dispose();
                objMessage = null;

                // Reached only after Send returned, so the counter tracks successful sends.
                _MSMQStats.SendsSubmittied = _MSMQStats.SendsSubmittied + 1;

                WriteTrace("Message Sent", sMessage);
            }
            catch (System.Messaging.MessageQueueException MQEx)
            {
                WriteTrace("MSMQ Exception", (MQEx.Message + MQEx.StackTrace));
                _LastKnownError = MQEx.Message;
                SendMessage = false;
                _MSMQStats.ErrorsReported += 1;
            }
            catch (Exception ex)
            {
                WriteTrace("Exception", (ex.Message + ex.StackTrace));
                _LastKnownError = ex.Message;
                SendMessage = false;
                _MSMQStats.ErrorsReported += 1;
            }

            return SendMessage;
        }
        #endregion

        #region " Private Procedures "

        /// <summary>
        /// Builds the log path and creates the logger. A new logger is made only on first use or
        /// when the path has changed, so switching queues moves tracing to a new file. Any failure
        /// is swallowed, leaving the previous logger or none.
        /// </summary>
        private void InitTracing()
        {
            try
            {
                // get the logs directory
                jaltaRen.Server.Registry.V46110ZENVAFENCommon objRegKeys = new jaltaRen.Server.Registry.V46110ZENVAFENCommon();

                // LastIndexOf equals Length - 1 only when the last character is a backslash, so
                // one is appended only when it is missing.
                if (objRegKeys.LogsDir.LastIndexOf(@"\") != (objRegKeys.LogsDir.Length - 1))
                {
                    _pathToLogFile = objRegKeys.LogsDir + @"\";
                }
                else
                {
                    _pathToLogFile = objRegKeys.LogsDir;
                }

                // For example, LogsDir D:\Logs with queue PFExchange gives
                // D:\Logs\PFMessaging_dll_PFExchange.txt.
                _pathToLogFile = _pathToLogFile + "PFMessaging_dll_" + CurrentQueueSelected.ToString() + ".txt";

                // Reusing the logger while the path is unchanged keeps one logger per queue file.
                // 5242880 is 5 × 1024 × 1024.
                if (_FrancisTextLogger == null)
                {
                    // = 5mg in bytes
                    _FrancisTextLogger = new jaltaRen.Framework.Common.Logging.Mediums.TextLogger(_pathToLogFile, 5242880, 10, true);
                }
                else if (_FrancisTextLogger.FileName != _pathToLogFile)
                {
                    // File path has changed. Recreate the logger.
                    // = 5mg in bytes
                    _FrancisTextLogger = new jaltaRen.Framework.Common.Logging.Mediums.TextLogger(_pathToLogFile, 5242880, 10, true);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Creates the named queue when MSMQ reports it missing. A create failure is only traced
        /// and recorded in _LastKnownError, and ConstructClass carries on.
        /// </summary>
        private void CheckForQueue(string QueueName)
        {
            if (!System.Messaging.MessageQueue.Exists(QueueName))
            {
                try
                {
                    WriteTrace("Queue does not exists, create.");
                    System.Messaging.MessageQueue.Create(QueueName);
                }
                catch (Exception ex)
                {
                    WriteTrace("Failed to create queue", (ex.Message + ex.StackTrace));
                    _LastKnownError = ex.Message;
                }
            }
        }

        /// <summary>
        /// Points the object at the queue for eQueueType. It ensures the queue exists, assigns a
        /// new MessageQueue through the _MessageQueue property (which moves the ReceiveCompleted
        /// handler), sets up tracing, sets the string formatter and grants access rights. Returns
        /// false with LastKnownError set when a type such as ProxyCache is unsupported or anything
        /// else throws. The constructor, SetQueue and SetQueueListenerOn all call it.
        /// </summary>
        public bool ConstructClass(PFQueueTypes eQueueType)
        {
            bool ConstructClass = true;
            // On the very first call the logger does not exist yet, so WriteTrace drops this trace
            // in its catch.
            WriteTrace("Construct Class", eQueueType.ToString());

            // assign this to the trace queue
            _CurrentQueueSelected = eQueueType;
            // _CurrentQueueSelected is set above, before the switch, so InitTracing names the log
            // after the new queue. It stays set even if the switch throws.
            try
            {
                switch (eQueueType)
                {
                    case PFQueueTypes.PFEnterprise:
                        CheckForQueue(ENTERPRISE_QUEUE_NAME);
                        _MessageQueue = new System.Messaging.MessageQueue(ENTERPRISE_QUEUE_NAME);
                        break;
                    case PFQueueTypes.PFExchange:
                        CheckForQueue(EXCHANGE_QUEUE_NAME);
                        _MessageQueue = new System.Messaging.MessageQueue(EXCHANGE_QUEUE_NAME);
                        break;
                    case PFQueueTypes.PF6110CCMSQLWriter:
                        CheckForQueue(SQLWRITER_QUEUE_NAME);
                        _MessageQueue = new System.Messaging.MessageQueue(SQLWRITER_QUEUE_NAME);
                        break;
                    case PFQueueTypes.PFDataStreamRecords:
                        CheckForQueue(DATASTREAM_QUEUE_NAME);
                        _MessageQueue = new System.Messaging.MessageQueue(DATASTREAM_QUEUE_NAME);
                        break;
                    case PFQueueTypes.PF6150Outbound:
                        CheckForQueue(PF_6150_OUTBOUND_QUEUE_NAME);
                        _MessageQueue = new System.Messaging.MessageQueue(PF_6150_OUTBOUND_QUEUE_NAME);
                        break;
                    case PFQueueTypes.PF6120Notify:
                        CheckForQueue(PF_6120_NOTIFY);
                        _MessageQueue = new System.Messaging.MessageQueue(PF_6120_NOTIFY);
                        break;
                    case PFQueueTypes.PFEmailRouter_IN:
                        CheckForQueue(PF_EMAIL_ROUTER_IN_QUEUE_NAME);
                        _MessageQueue = new System.Messaging.MessageQueue(PF_EMAIL_ROUTER_IN_QUEUE_NAME);
                        break;
                    case PFQueueTypes.PFEmailRouter_OUT:
                        CheckForQueue(PF_EMAIL_ROUTER_OUT_QUEUE_NAME);
                        _MessageQueue = new System.Messaging.MessageQueue(PF_EMAIL_ROUTER_OUT_QUEUE_NAME);
                        break;
                    case PFQueueTypes.PFSummarize:
                        CheckForQueue(PF_SUMMARIZE_QUEUE_NAME);
                        _MessageQueue = new System.Messaging.MessageQueue(PF_SUMMARIZE_QUEUE_NAME);
                        break;
                    case PFQueueTypes.PFEnterpriseRealTimeFiling:
                        CheckForQueue(PF_ENTERPRISE_REALTIME_FILING);
                        _MessageQueue = new System.Messaging.MessageQueue(PF_ENTERPRISE_REALTIME_FILING);
                        break;
                    case PFQueueTypes.PFInlineTraceFiling:
                        CheckForQueue(PF_INLINE_TRACE_FILING);
                        _MessageQueue = new System.Messaging.MessageQueue(PF_INLINE_TRACE_FILING);
                        break;
                    default:
                        throw new System.Exception("Queue Type not supported.");
                }

                // Runs after the switch so the log file matches the queue just chosen.
                InitTracing();

                // Synchronous receives on this queue object deserialize string bodies with this
                // formatter.
                _MessageQueue.Formatter = new System.Messaging.XmlMessageFormatter(new String[] {
                            "System.String"
                        });

                // Permissions
                try
                {
                    // Permission errors are caught separately, so the queue object stays in use
                    // with whatever access it already has and only a trace records the failure.
                    _FrancisTextLogger.LogEvent(new jaltaRen.Framework.Common.Logging.Core.Event("Messaging", "Get Access Control List for permissions"));
                    System.Diagnostics.Trace.WriteLine("Get Access Control List for Permissions");
                    // Grants the group returned by MSMQHelper.GetEveryoneGroup write, receive,
                    // peek, delete and property-read rights on the queue.
                    _MessageQueue.SetPermissions(jaltaRen.Tools.Utilities.MSMQHelper.GetEveryoneGroup(),
                        System.Messaging.MessageQueueAccessRights.WriteMessage |
                        System.Messaging.MessageQueueAccessRights.ReceiveMessage |
                        System.Messaging.MessageQueueAccessRights.PeekMessage |
                        System.Messaging.MessageQueueAccessRights.DeleteMessage |
                        System.Messaging.MessageQueueAccessRights.GetQueueProperties,
                        System.Messaging.AccessControlEntryType.Set);
                }
                catch (Exception e)
                {
                    WriteTrace("Failed to set permissions on Message Queue.", (e.Message + " " + e.StackTrace));
                }
                WriteTrace("Class constructed.");
            }
            catch (Exception ex)
            {
                WriteTrace("Error creating class", (ex.Message + ex.StackTrace));
                LastKnownError = ex.Message;
                ConstructClass = false; // return a value
            }

            return ConstructClass;
        }

        /// <summary>
        /// Tells the window set by SetupPostMessage that a message is buffered, using PostMessageA
        /// with zero wParam and lParam. A zero return becomes false with a fixed _LastKnownError
        /// text, which the receive handler then writes to the event log.
        /// </summary>
        private bool PostMessageToEnterpriseService()
        {
            WriteTrace("Post message to message listner");

            bool PostMessageToEnterpriseService;
            try
            {
                IntPtr hWnd = new IntPtr(m_WindowHandle);
                int msg = m_WindowMsg;
                IntPtr wParam = new IntPtr(0);
                IntPtr lParam = new IntPtr(0);

                if ((PostMessage(hWnd, msg, wParam, lParam).ToInt32() == 0))
                {
                    _LastKnownError = "Call to PostMessage returned 0";
                    PostMessageToEnterpriseService = false;
                    return PostMessageToEnterpriseService;
                }

                PostMessageToEnterpriseService = true;
            }
            catch (Exception ex)
            {
                _LastKnownError = ex.Message;
                WriteTrace("Error posting message to listner", (ex.Message + ex.StackTrace));
                PostMessageToEnterpriseService = false;
            }

            return PostMessageToEnterpriseService;
        }

        /// <summary>
        /// Logs one event under the current queue name, with the timestamp, message and ExtraInfo
        /// on separate lines. All exceptions are swallowed, so tracing never changes a caller's
        /// result, and events written before the logger exists are lost.
        /// </summary>
        private void WriteTrace(string message, string ExtraInfo = "")
        {
            try
            {
                _FrancisTextLogger.LogEvent(new jaltaRen.Framework.Common.Logging.Core.Event(CurrentQueueSelected.ToString(), DateTime.Now.ToString() + "\r\n" + message + "\r\n" + ExtraInfo));
            }
            catch (Exception _Err)
            {
            }
        }

        #endregion

        #region " Windows API "

        /// <summary>
        /// PostMessageA queues the message and returns without waiting for the target window to
        /// process it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region " Events "

        /// <summary>
        /// Signature of the COM event. It carries no data, so a subscriber has to call
        /// GetMessageFromQueue to fetch the message.
        /// </summary>
        public delegate void OnMSMQMessageRecievedEventHandler();
        /// <summary>
        /// Runs for each completed BeginReceive. It ends the receive, buffers the message, counts
        /// it and posts the window notification; if the post fails, it writes _LastKnownError to
        /// the Application event log. The finally block starts the next receive even after an
        /// error, which keeps the listener running.
        /// </summary>
        private void _MessageQueue_ReceiveCompleted(object sender, System.Messaging.ReceiveCompletedEventArgs e)
        {
            WriteTrace("Msmq message recieved.");

            try
            {
                // EndReceive must be given this event's AsyncResult to return the message that
                // completed.
                System.Messaging.Message msg = _MessageQueue.EndReceive(e.AsyncResult);
                WriteTrace("Add new message to internal queue. Send post message to notify listener.");
                // No explicit lock is taken here because _messages is the synchronized wrapper
                // installed by SetQueueListenerOn.
                _messages.Enqueue(msg);

                _MSMQStats.BeginReceived = _MSMQStats.BeginReceived + 1;

                if (!PostMessageToEnterpriseService())
                {
                    if (!System.Diagnostics.EventLog.SourceExists(C_STR_APP_NAME))
                    {
                        System.Diagnostics.EventLog.CreateEventSource(C_STR_APP_NAME, C_STR_APPLICATION);
                    }
                    System.Diagnostics.EventLog.WriteEntry(C_STR_APP_NAME, _LastKnownError);
                }
            }
            catch (Exception ex)
            {
                WriteTrace("Error recieving message", (ex.Message + ex.StackTrace));
                _MSMQStats.ErrorsReported += 1;
                _LastKnownError = ex.Message;

            }
            finally
            {
                WriteTrace("Begin listening for next MSMQ message.");
                // Without this call the listener would stop after one message. It uses whatever
                // queue object the property holds at this moment.
                _MessageQueue.BeginReceive();
            }
        }

        #endregion

        #region " Properties "

        /// <summary>
        /// The setter unhooks the handler from the old queue object and hooks it on the new one
        /// while holding the lock on this. A replaced queue therefore no longer calls back into
        /// this object, and assigning null leaves no subscription.
        /// </summary>
        private System.Messaging.MessageQueue _MessageQueue
        {
            get
            {
                return __MessageQueue;
            }
            set
            {
                lock (this)
                {
                    if (__MessageQueue != null)
                    {
                        __MessageQueue.ReceiveCompleted -= _MessageQueue_ReceiveCompleted;
                    }
                    __MessageQueue = value;
                    if (__MessageQueue != null)
                    {
                        __MessageQueue.ReceiveCompleted += _MessageQueue_ReceiveCompleted;
                    }
                }
            }
        }
        #endregion

    }
}
