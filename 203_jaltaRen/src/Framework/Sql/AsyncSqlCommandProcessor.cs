/*
 * Runs SQL text from an MSMQ queue against a database, in one of two modes. In peek mode, a peeked
 * message is run synchronously. It is removed from the queue by id only once it succeeds or is
 * given up, so a failing message is retried after a sleep. In async mode, messages are received
 * (removed) straight away into an in-memory buffer, and a timer drains that buffer into one
 * ';'-joined batch run with BeginExecuteNonQuery. Both paths share logAndHandleSQLException, which
 * uses the SQL error number to decide whether to retry, escape quotes or discard. Start must run
 * before anything is processed, and Audit restarts a stalled listener.
 */
using System;
using System.Web;
using System.Messaging;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.MessageQueueing;
using System.Timers;
using System.Collections.Generic;
using System.Text;


namespace jaltaRen.Framework.Sql
{
    #region AsyncSqlCommandProcessor class

    /// <summary>
    /// The queue name is fixed by the constructor, while the connection string, timeouts, retry
    /// limit, logging tokens and async mode are read from properties, so they should be set before
    /// Start.
    /// </summary>
    public class AsyncSqlCommandProcessor
    {
        #region constants
        
        /// <summary>
        /// Prepended by the constructor to names that lack a private-queue path, so "orders"
        /// becomes .\Private$\orders on the local machine.
        /// </summary>
        private const string QUEUEPREFIX = @".\Private$\";
        
        /// <summary>
        /// These are compared with SqlException.Number; logAndHandleSQLException switches on
        /// several of them to choose between retrying, escaping quotes and discarding.
        /// </summary>
        private const int NO_CONNECTION								= 2;		// SQL Encounterd missing service or bad connection string
        private const int CONN_RESET_BY_PEER						= 10054;	// SQL Not running (SQLEXpress)
        private const int NT_STATUS_PORT_DISCONNECTED				= -1073741769;// Like w/ DB changes Net connection dropped
        private const int ERR_GENERAL_NETWORK_ERROR					= 11;
        private const int ERR_BAD_SYNTAX							= 170;		// Somehow code managed to run w/ invalid sql. Only happens when code is dropped or files get corrupt.
        private const int ERR_SERVER_SHUTTING_DOWN                  = 6002;     // SQL going into maintence
        private const int ERR_SERVER_DOES_NOT_EXIST_OR_ACCESS_DENIED= 17;       // user can't login to sql
        private const int ERR_PASSED_PARAMETERS_DO_NOT_LINE_UP      = 201;
        private const int ERR_TOO_MANY_PARAMETERS                   = 8144;
        private const int ERR_MISSINGSTOREDPROCEDURE                = 2812;

        /// <summary>
        /// The three syntax errors in this group are the only ones handled by doubling apostrophes
        /// and retrying.
        /// </summary>
        private const int ERR_INCORRECT_SYNTAX						= 102;
        private const int ERR_INCORECT_SYNTAX_NEAR_KEYWORD_OR       = 156;
        private const int ERR_UNCLOSED_QUOTATION					= 105;
        #endregion

        #region fields
        
        /// <summary>
        /// Created lazily by setupQueue. m_queueConfigured records that it exists, and Audit clears
        /// that flag so Start builds a new queue object.
        /// </summary>
        private System.Messaging.MessageQueue m_msgQueue;
        private bool m_queueConfigured; 

        private string m_queueName = string.Empty;
        private string m_connectionString;
        /// <summary>
        /// Passed to SqlCommand.CommandTimeout, which counts seconds, in both the synchronous and
        /// the async branch.
        /// </summary>
        private int m_commandTimeout = 500;

        /// <summary>
        /// Sleep after a failed peek or receive before the next one, and before retrying a
        /// quote-escaped command.
        /// </summary>
        private int m_errorRetryIntervalMilliseconds = 15000;
        private bool m_isStarted;
        /// <summary>
        /// Set at the start of every peek or receive completion. Audit compares it with the current
        /// time to spot a stalled listener, and LastPeekTime exposes it.
        /// </summary>
        private System.DateTime m_attemptTime;

        #endregion

        /* Optional async sql processing: a timer wakes up and processes all collected messages
           combined into one bundled sql statement, each statement terminated with ';'.
		 */
        #region async properties
        
        private bool m_processMessagesAsync;
        /// <summary>
        /// Fires OnTimerElapsed, which stops the timer while it builds and starts a batch and
        /// starts it again in its finally.
        /// </summary>
        private System.Timers.Timer m_timer;
        private int m_asyncProcessingMilliseconds = 5000;
        /// <summary>
        /// Filled by the receive and peek handlers and drained by the timer handler, which run on
        /// different threads, so every access locks on this object.
        /// </summary>
        private Queue<string> m_internalQueue = new Queue<string>();

        // line of codes usd to calc avg msg / sec
        private int m_msgCounter;
        /// <summary>
        /// Start of the current averaging window; CalculateAvgMsgsPerSecond resets it together with
        /// m_msgCounter.
        /// </summary>
        private System.DateTime m_msgCounterSnapShotTime = System.DateTime.Now;
        private double m_avgMsgsProcessedPerSecond;

        #endregion

        #region properties

        public string QueueName
        {
            get {  return m_queueName; }
        }

        public int CurrentMessageCount
        {
            get { return MessageQueueUtilities.GetMessageCount(m_queueName); }
        }

        public string ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }

        public int CommandTimeout
        {
            get { return m_commandTimeout; }
            set { m_commandTimeout = value; }
        }

        public int ErrorRetryIntervalMilliseconds
        {
            get { return m_errorRetryIntervalMilliseconds; }
            set { m_errorRetryIntervalMilliseconds = value; }
        }

        public bool IsStarted
        {
            get { return m_isStarted; }
        }

        /// <summary>
        /// This is the time of the last peek or receive completion, whether or not that message was
        /// processed successfully.
        /// </summary>
        public System.DateTime LastPeekTime
        {
            get { return m_attemptTime; }
        }        

        public bool ProcessMessagesAsync
        {
            get { return m_processMessagesAsync; }
            set { m_processMessagesAsync = value; }
        }

        public int AsyncProcessingMilliseconds
        {
            get { return m_asyncProcessingMilliseconds; }
            set { m_asyncProcessingMilliseconds = value; }
        }

        // The folder of the token log files, the failed tries after which a message is discarded
        // (0: never), and the tokens this queue's commands and its SQL exceptions are logged under.
        public string LogLocation { get; set; }
        public int MaxRetryAttemptsOnException { get; set; }
        public Token LoggingToken { get; set; }
        public Token LoggingExceptionToken { get; set; }
        /// <summary>
        /// Consecutive failures on the message at the head of the queue in peek mode; it returns to
        /// 0 whenever a message is removed.
        /// </summary>
        private int m_failedAttempts;
        #endregion

        #region Constructors
        /// <summary>
        /// Both arguments must be non-empty, or an ArgumentException is thrown. The private$ test
        /// lowercases the name first, so a full path in any case is kept as given.
        /// </summary>
        public AsyncSqlCommandProcessor(string queueName, string connectionString)
        {
            if (string.IsNullOrEmpty(queueName))
            {
                throw new System.ArgumentException("Queue name cannot be null or empty");
            }

            if (string.IsNullOrEmpty(connectionString))
            {
                throw new System.ArgumentException("ConnectionString cannot be null or empty");
            }

            if (queueName.ToLower().Contains("private$"))
            {
                m_queueName = queueName;
            }
            else
            {
                m_queueName = QUEUEPREFIX + queueName;
            }

            m_connectionString = connectionString;

            // asynch timer setup
            m_timer = new System.Timers.Timer();
            // With AutoReset off, each Start yields a single Elapsed event; OnTimerElapsed calls
            // Start again itself.
            m_timer.AutoReset = false;
            m_timer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
        }
        #endregion

        /// <summary>
        /// Returns at once if already started. Otherwise it adds the optional token logs, waits for
        /// the MSMQ service, creates the queue if needed and begins either a receive loop (async
        /// mode) or a peek loop. Each completion handler issues the next Begin call itself.
        /// </summary>
        public void Start()
        {
            if (m_isStarted) return ;

            try
            {
                Logger.Log(Level.Verbose, m_queueName + ": Start processing AsyncMode = " + m_processMessagesAsync);
                // A text log is added for each token that is set, but only when LogLocation is
                // given. It is named after the token's string form plus .log, in that folder.
                foreach (Token token in new[] { LoggingToken, LoggingExceptionToken })
                    if (token != null && !string.IsNullOrEmpty(LogLocation))
                        Logger.Detailed.AddLoggerMedium(Level.Verbose, new jaltaRen.Framework.Common.Logging.Mediums.TextLogger(System.IO.Path.Combine(LogLocation, token + ".log")), token.RedirectToken, true);

                MessageQueueUtilities.WaitForServiceRunning();

                if (!m_queueConfigured) setupQueue();

                // Removing before adding keeps a handler from being attached twice when Start runs
                // again after Stop, as Audit and the service-unavailable paths do.
                m_msgQueue.PeekCompleted -= new System.Messaging.PeekCompletedEventHandler(this.OnPeekCompleted);
                m_msgQueue.ReceiveCompleted -= new System.Messaging.ReceiveCompletedEventHandler(this.OnReceiveCompleted);

                m_msgQueue.PeekCompleted += new System.Messaging.PeekCompletedEventHandler(this.OnPeekCompleted);
                m_msgQueue.ReceiveCompleted += new System.Messaging.ReceiveCompletedEventHandler(this.OnReceiveCompleted);

                if (m_processMessagesAsync)
                {
                    Logger.Log (Level.Verbose, m_queueName + ": Starting internal Async Timer. Timer miliseconds = " + m_asyncProcessingMilliseconds.ToString());

                    m_timer.Interval = m_asyncProcessingMilliseconds;
                    m_timer.Start();
                    // Async mode removes messages from MSMQ immediately; OnReceiveCompleted
                    // buffers their bodies for the timer.
                    m_msgQueue.BeginReceive();
                }
                else
                {
                    // Peek mode leaves the message in the queue until OnPeekCompleted removes it
                    // by id after processing.
                    m_msgQueue.BeginPeek();
                }
                    
            }
            finally
            {
                m_isStarted = true;
            }
        }

        /// <summary>
        /// Detaches both completion handlers and, in async mode, stops the batch timer. The queue
        /// object itself stays open, and Audit closes it separately.
        /// </summary>
        public void Stop()
        {
            try
            {
                Logger.Log(Level.Verbose, m_queueName + ": Stop processing");

                if (m_msgQueue != null)
                {
                    m_msgQueue.PeekCompleted -= new System.Messaging.PeekCompletedEventHandler(this.OnPeekCompleted);
                    m_msgQueue.ReceiveCompleted -= new System.Messaging.ReceiveCompletedEventHandler(this.OnReceiveCompleted);
                }

                if (m_processMessagesAsync)
                {
                    m_timer.Stop();
                }
            }
            finally
            {
                m_isStarted = false;
            }
        }

        /// <summary>
        /// Creates the queue on first use, so it works before Start; it is also how failed async
        /// batches are put back.
        /// </summary>
        public void Send(string sqlCommand)
        {
            if (!m_queueConfigured) setupQueue();
            m_msgQueue.Send(sqlCommand);
        }

        /// <summary>
        /// Creates or opens the named queue through MessageQueueUtilities on every call, and does
        /// not add the private-queue prefix the constructor adds.
        /// </summary>
        public static void Send(string sqlCommand, string queueName)
        {
            System.Messaging.MessageQueue msgQueue;
            msgQueue = MessageQueueUtilities.CreateQueue(queueName, null, null, false);
            msgQueue.Send(sqlCommand);
        }

        /// <summary>
        /// Restarts the listener when messages are waiting but no peek or receive has completed for
        /// over 30 seconds. Example: 12 messages queued and the last completion 45 s ago lead to
        /// Stop, Close, clearing m_queueConfigured and Start, giving a fresh queue object and
        /// handlers.
        /// </summary>
        public void Audit()
        {
            if (m_isStarted)
            {
                System.TimeSpan msSinceLastPeekTime = System.DateTime.Now - m_attemptTime;
                int msgCount = this.CurrentMessageCount;
                
                if ((msgCount > 0) && (msSinceLastPeekTime.TotalSeconds > 30))
                {
                    Logger.Log(Level.Warning, m_queueName + ": Audit shows messages in queue and last peek time > 30 seconds. Attempt reinitialize of queue");
                    Stop();
                    if (m_msgQueue != null) m_msgQueue.Close();
                    m_queueConfigured = false;
                    Start();
                    return;
                } else
                {
                    Logger.Log(Level.Info, "{0}. Audit Complete. MessageCount:{1} LastPeekTime {2}", m_queueName, msgCount.ToString(), m_attemptTime);
                    return;
                }
            }
            else
            {
                Logger.Log(Level.Info, m_queueName + ": Nothing to Audit. not running");
            }
        }

        #region private implementation       
        private void setupQueue()
        {
            m_msgQueue = MessageQueueUtilities.CreateQueue(m_queueName, null, null, false);
            m_queueConfigured = true;          
        }
     
        [STAThread]
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the timer idle while the batch is built and started; the
            // finally restarts it even if logging or sending throws.
            m_timer.Stop();

            try
            {
                int listLength = 0 ;
                StringBuilder sb = new StringBuilder();

                lock (m_internalQueue)   // this insures all the messages can be processed in one bundle
                {
                    // loop through queued msgs
                    listLength = m_internalQueue.Count ;

                    if (listLength > 0)
                    {
                        // pop each off combining into one sql statement
                        while (m_internalQueue.Count > 0)
                        {
                            // Example: buffered "exec a 1" and "exec b 2" become "exec a 1;exec b
                            // 2;", which runs as a single command.
                            sb.Append( m_internalQueue.Dequeue() );
                            sb.Append(";"); // All spl statemented combined into 1 blob need to be terminated otherwise sql complains, work better than writing a char reader.
                        }                        
                    }
                }

                // process om proc w/ data
                if (listLength > 0 && sb.Length > 0)
                {
                    Logger.Log(Level.Info, "{0}: Async Timer elapsed. Processing message count = {1}", m_queueName, listLength);
                    try
                    {
                        this.ProcessSqlCommand(sb.ToString(), true);  // THis has it's own exception handling when async run := true
                    }
                    catch (System.Exception ex)
                    {
                        Logger.Log(Level.Error, "{0}: Exception starting sql execution, requeueing bundle {1}", m_queueName, ex.ToString());
                        // If the batch cannot even be started, the whole joined text goes back to
                        // MSMQ as one message, so it is later received and bundled as a single
                        // entry.
                        this.Send(sb.ToString());
                    }
                }
                else
                {
                    Logger.Log(Level.Info, "{0}: Async Timer elapsed. 0 messages to process", m_queueName);
                }
                
            }
            finally
            {
                m_timer.Start();
            }
        }

        #region peek
        [STAThread]
        private void OnReceiveCompleted(object sender, ReceiveCompletedEventArgs e)
        {
            // Connect to the queue.
            System.Messaging.MessageQueue mq = null;
            System.Messaging.Message m = null;
            
            bool ignoreLastPeekTime = false;

            // Reset attrmpt time and allow for processsing after expiration
            m_attemptTime = System.DateTime.Now;
            try 
			{      
				mq = (System.Messaging.MessageQueue)sender;
				m = mq.EndReceive(e.AsyncResult);

                // The XML formatter with System.String as its target type makes Body deserialize
                // to a string.
                m.Formatter = new XmlMessageFormatter(new string[] { "System.String" });
                Logger.Log(Level.Verbose, "{0}: Peeked msg id:{1} arrived:{2} body:{3}", m_queueName, m.Id, m.ArrivedTime, m.Body);
                                
                // process msg on a bundle view...
                lock (m_internalQueue )
                {
                    m_internalQueue.Enqueue ( m.Body.ToString() );
                }
               
                // Only a successful buffering skips the sleep in the finally.
                ignoreLastPeekTime = true;
            } 
			catch (MessageQueueException mex)
			{
                // On loss of the MSMQ service, it waits for the service to return, and Stop then
                // Start re-register the handlers and begin a new receive. mq is cleared so the
                // finally does not begin a second one.
                if (mex.MessageQueueErrorCode == MessageQueueErrorCode.ServiceNotAvailable)
                {
                    Logger.Log(Level.Error, "AsyncSqlCommandProcessor: The Message Queues service is not available");
                    MessageQueueUtilities.WaitForServiceRunning();
                    Logger.Log(Level.Info, "AsyncSqlCommandProcessor: Reseting MSMQ queue: {0}", this.QueueName);
                    Stop();
                    Start();                    
                    mq = null;
                }
                else if (mex.ErrorCode != -2147467259) // Msg: Timeout for the requested operation has expired.
                {
                    Logger.Log(Level.Error, "{0}: MessageQueueException on Peek. ErrorCode:{1} MessageQueueErrorCode:{2}. {3}", m_queueName, mex.ErrorCode.ToString(), mex.MessageQueueErrorCode.ToString(), mex.ToString());
                }
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "{0}: Unknown Exception on message q receive {1}", m_queueName, ex.ToString());
			}
			finally 
			{
                // if we had an issue waite in case sql is rebooting..
                if (!ignoreLastPeekTime)
                {
                    Thread.Sleep(m_errorRetryIntervalMilliseconds); 
                }

                // restart peek process
				if (mq != null) mq.BeginReceive(); 				
			}
        }

        [STAThread]
        protected virtual void OnPeekCompleted(object sender, PeekCompletedEventArgs e)
        {
            // Reset attrmpt time and allow for processsing after expiration
            m_attemptTime = System.DateTime.Now;
            // Counts every completion, failed ones included, for the throughput figure.
            m_msgCounter++;

            // Connect to the queue.
            System.Messaging.MessageQueue mq = null;
            System.Messaging.Message m = null;

            // True means this peeked message is finished with and must be removed from the queue.
            bool ignoreMsgID = false;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            try 
			{      
				mq = (System.Messaging.MessageQueue)sender;
				m = mq.EndPeek(e.AsyncResult);
                m.Formatter = new XmlMessageFormatter(new string[] { "System.String" });

                string msg = this.getMessageBody(m);
                // getMessageBody returns an empty string when Body cannot be read, so such a
                // message is logged and dropped instead of retried.
                if (msg == string.Empty)
                {
                    Logger.Log(Level.Error, m_queueName + ": Invalid message ID={0}, removing message from MSMQ", m.Id);
                    ignoreMsgID = true;
                }
                else if(this.ProcessMessagesAsync)                 
                {
                    lock (m_internalQueue)
                    {
                        m_internalQueue.Enqueue(msg);
                    }
                    ignoreMsgID = true;
                }
                else
                {                  
                    string syntaxFixedMessage = string.Empty;
                    // ProcessMessage returns true when the message is finished (it ran, or it was
                    // discarded as unfixable). When it returns false with a non-empty fixed text,
                    // the escaped SQL is tried once more after the retry sleep. If that also
                    // fails, the original text stays queued for the next peek.
                    ignoreMsgID = this.ProcessMessage(msg, out syntaxFixedMessage);
                    if (!ignoreMsgID && (syntaxFixedMessage != string.Empty))
                    {
                        // sleep before rety in case issue
                        System.Threading.Thread.Sleep(m_errorRetryIntervalMilliseconds);
                        ignoreMsgID = this.ProcessMessage(syntaxFixedMessage, out syntaxFixedMessage);
                    }
                }
			} 
			catch (MessageQueueException mex)
			{
                if (mex.MessageQueueErrorCode == MessageQueueErrorCode.ServiceNotAvailable)
                {
                    Logger.Log(Level.Error, "AsyncSqlCommandProcessor: The Message Queues service is not available");
                    MessageQueueUtilities.WaitForServiceRunning();
                    Logger.Log(Level.Info, "AsyncSqlCommandProcessor: Reseting MSMQ queue: {0}", this.QueueName);
                    Stop();
                    Start();
                    mq = null;
                    
                }
                else if (mex.ErrorCode != -2147467259) // Msg: Timeout for the requested operation has expired.
                {
                    Logger.Log(Level.Error, "{0}: MessageQueueException on Peek. ErrorCode:{1} MessageQueueErrorCode:{2}. {3}", m_queueName, mex.ErrorCode.ToString(), mex.MessageQueueErrorCode.ToString(), mex.ToString());
                }
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "{0}: Unknown Exception on message q receive {1}", m_queueName, ex.ToString());
			}
			finally 
			{

                // Short-circuiting means the counter grows only on a failure while a positive
                // limit is set. Example: with a limit of 3, failures 1 to 3 keep the message, and
                // the fourth makes the counter 4 > 3, logs 3 tries and discards it.
                if (!ignoreMsgID && MaxRetryAttemptsOnException > 0 && ++m_failedAttempts > MaxRetryAttemptsOnException)
                {
                    Logger.Log(Level.Error, LoggingExceptionToken, "{0}: Message not processed after {1} tries, discarded", m_queueName, m_failedAttempts - 1);
                    ignoreMsgID = true;
                }
                // Every removal, success included, starts the count over for the next head
                // message.
                if (ignoreMsgID) m_failedAttempts = 0;
                if (!ignoreMsgID)
                {
                    Logger.Log(Level.Warning, m_queueName + ": Message not processed. Waiting " + m_errorRetryIntervalMilliseconds.ToString() + " ms");
                    System.Threading.Thread.Sleep(m_errorRetryIntervalMilliseconds);
                }
                else if ( m != null )
                {
                    // Removing by the peeked id takes the message that was just processed.
                    mq.ReceiveById(m.Id);
                    ignoreMsgID = true;                    
                }

                // restart peek process
                if (mq != null)  mq.BeginPeek(); 

                // log perfomance data on msgs per second processed.
                double avgMsgsPerSecond = CalculateAvgMsgsPerSecond();

                sw.Stop();
                // CalculateAvgMsgsPerSecond may just have reset m_msgCounter to 0, which also
                // passes this test, so this line is written each time a new average is computed as
                // well as at every 100th completion in a window.
                if (m_msgCounter % 100 == 0)
                {
                    Logger.Log(Level.Info, m_queueName + " 100th message processed. Avg Msgs Per Second:{0}", avgMsgsPerSecond.ToString());
                }

                if (m != null)
                {
                    Logger.Log(Level.Verbose, "{0}: Peeked msg id: {1} arrived:{2} elapsed:{3} (ms) Avg Msgs Per Second:{4} body:{5}", m_queueName, m.Id, m.ArrivedTime, sw.Elapsed.TotalMilliseconds, avgMsgsPerSecond.ToString(),  m.Body);
                }
                else
                {
                    Logger.Log(Level.Verbose, "{0}: Peeked msg id:? arrived:? elapsed:{1} (ms) Avg Msgs Per Second:{2} body:?", m_queueName, sw.Elapsed.TotalMilliseconds, avgMsgsPerSecond.ToString());
                }
			}
        }

    
        /// <summary>
        /// Reading Body deserializes it, so a body the formatter cannot turn into a string throws
        /// here; the exception is logged and an empty string is returned.
        /// </summary>
        private string getMessageBody ( System.Messaging.Message m )
        {
            string body = string.Empty;
            try
            {
                body = m.Body.ToString();
            }
            catch (System.Exception e)
            {
                Logger.Log(e);
            }
            return body;
        }
        #endregion

        /// <summary>
        /// Only SqlException is caught here. Any other exception reaches OnPeekCompleted, which
        /// logs it and leaves the message for retry. The result is the inverse of
        /// logAndHandleSQLException's requeue decision.
        /// </summary>
        protected bool ProcessMessage(string message, out string syntaxFixedMessage)
        {
           syntaxFixedMessage = string.Empty;
           bool ignoreMsg = false;
            
            try
            {
                this.ProcessSqlCommand(message);
                ignoreMsg = true;
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                ignoreMsg = !this.logAndHandleSQLException(sqlEx, message, out syntaxFixedMessage);
            }            
            
            return ignoreMsg;
        }

        /// <summary>
        /// Synchronous execution path used by ProcessMessage in peek mode.
        /// </summary>
        private void ProcessSqlCommand(string sqlCommand)
        {
            ProcessSqlCommand(sqlCommand, false);
        }

        /// <summary>
        /// The async branch hands the connection and command to HandleSqlCommandResult, which
        /// closes and disposes them. If opening or starting fails, they are disposed here and the
        /// exception is rethrown to OnTimerElapsed.
        /// </summary>
        protected virtual void ProcessSqlCommand(string sqlCommand, bool executeAsync)
        {            
            if (executeAsync)
            {
                // SqlClient's BeginExecuteNonQuery needs the Asynchronous Processing option, so it
                // is switched on in a copy of the connection string used only here.
                var cs = new SqlConnectionStringBuilder(m_connectionString) { AsynchronousProcessing = true }.ToString();

                var cnn = new System.Data.SqlClient.SqlConnection(cs);
                System.Data.SqlClient.SqlCommand cmd = null;
                try
                {
                    cnn.Open();
                    cmd = new System.Data.SqlClient.SqlCommand(sqlCommand, cnn);
                    cmd.CommandTimeout = m_commandTimeout;
                    cmd.CommandType = System.Data.CommandType.Text;
                    AsyncCallback cb = new AsyncCallback(this.HandleSqlCommandResult);
                    cmd.BeginExecuteNonQuery(cb, cmd);  // .net 2.0 syntax with AsynchronousProcessing as documented and recommended
                }
                catch
                {
                    if (cmd != null) cmd.Dispose();
                    cnn.Dispose();
                    throw;
                }
            }
            else
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(m_connectionString))
                {
                    cnn.Open();
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlCommand, cnn))
                    {
                        cmd.CommandTimeout = m_commandTimeout;
                        cmd.CommandType = System.Data.CommandType.Text; ;
                        cmd.ExecuteNonQuery();
                    }
                }

                sw.Stop();
                // Example: a command taking 1.4 s is logged as a warning with its full text, while
                // one taking 200 ms is logged only at Verbose under LoggingToken.
                if (sw.Elapsed.TotalSeconds > 1)
                {
                    Logger.Log(Level.Warning, m_queueName + ": SQL commands exceeding 1 second. Possible index fragmentation or missing indexes. Processed SQL Command: {0} Time took : {1} ms", sqlCommand, sw.Elapsed.TotalMilliseconds);
                }
                else
                {
                    Logger.Log(Level.Verbose, LoggingToken, m_queueName + ": Processed SQL Command: {0} Time took : {1} ms", sqlCommand, sw.Elapsed.TotalMilliseconds);
                }
            }
        }
     
        /// <summary>
        /// The average is computed over a window longer than 5 seconds. For example, 60 completions
        /// 12 s after the snapshot give 5.0, after which the counter and snapshot reset. Inside the
        /// window, or with no completions, the last computed value is returned, which starts at 0.
        /// </summary>
        private double CalculateAvgMsgsPerSecond()
        {
            System.DateTime snapTime = m_msgCounterSnapShotTime;
            System.TimeSpan deltaTime = System.DateTime.Now - snapTime;
            if (deltaTime.TotalSeconds > 5 &&
                m_msgCounter > 0)
            {
                // calc avg msgs per sec
                m_avgMsgsProcessedPerSecond = (double)m_msgCounter / deltaTime.TotalSeconds ;

                // reset counters
                m_msgCounter = 0;
                m_msgCounterSnapShotTime = System.DateTime.Now;
            }

            return m_avgMsgsProcessedPerSecond;
        }

        /// <summary>
        /// Completion callback for the async batch, with the SqlCommand passed to
        /// BeginExecuteNonQuery arriving as AsyncState. Unless the batch succeeded or
        /// logAndHandleSQLException rejected it, the command text is sent back to MSMQ as one
        /// message. The connection and command are then closed and disposed, and cleanup errors are
        /// swallowed.
        /// </summary>
        private void HandleSqlCommandResult(System.IAsyncResult result)
        {
            if (result.IsCompleted)
            {
                SqlCommand cmd = null;
                bool ignoreErr = false;
                try
                {
                    cmd = (SqlCommand)result.AsyncState;
                    cmd.EndExecuteNonQuery(result);
                    ignoreErr = true;
                    Logger.Log(Level.Verbose, "{0}: Processed SQL Command: {1} ", m_queueName, cmd.CommandText);
                }
                catch (System.Data.SqlClient.SqlException sqlEx)
                {
                    string syntaxFixedMessage = string.Empty;
                    ignoreErr = !this.logAndHandleSQLException(sqlEx, cmd.CommandText, out syntaxFixedMessage);
                    // When quote escaping changed the text, the escaped version is the one that
                    // gets requeued.
                    if (!ignoreErr && (syntaxFixedMessage != string.Empty)) cmd.CommandText = syntaxFixedMessage;
                }
                catch (System.Exception ex)
                {
                    // ignoreErr stays false here, so a non-SQL failure also requeues the batch.
                    Logger.Log(Level.Error, "{0}: Unknown Exception during sql execution {1}", m_queueName, ex.ToString());
                }
                finally
                {
                    // Requeue if not ignored
                    if (!ignoreErr)
                    {
                        this.Send(cmd.CommandText);
                    }

                    try
                    {
                        var cn = cmd.Connection;
                        if (cn != null && cn.State != System.Data.ConnectionState.Closed)
                        {
                            cn.Close();
                        }
                        cmd.Dispose();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the command should be retried. The three syntax errors get an escaped
        /// text in syntaxFixedCommand, and the parameter, missing-procedure, too-many-parameters
        /// and bad-syntax errors return false so the message is dropped. A network error or any
        /// unlisted number returns true.
        /// </summary>
        private bool logAndHandleSQLException(System.Data.SqlClient.SqlException sex, string command, out string syntaxFixedCommand)
        {
            bool requeueMessage = false;
            syntaxFixedCommand = string.Empty;

            switch (sex.Number)            
            {                
                case ERR_INCORRECT_SYNTAX :
                case ERR_UNCLOSED_QUOTATION:
                case ERR_INCORECT_SYNTAX_NEAR_KEYWORD_OR:

                    Logger.Log(Level.Warning, m_queueName + ": SqlException: SqlException: Incorrect syntax. Escaping any unclosed quotations and re-queueing message. || " + command);
                    syntaxFixedCommand = escapeApostrophes(command);
                    // Retry only if escaping inserted at least one quote, since an unchanged
                    // command would fail the same way. Example: text containing O'Brien grows by
                    // one character, so it is retried.
                    requeueMessage = (syntaxFixedCommand.Length != command.Length);

                    break;

                case ERR_PASSED_PARAMETERS_DO_NOT_LINE_UP:
                    Logger.Log(Level.Error, m_queueName + ": SqlException: Parameters do not match. This is often an indication that the software installation is corrupted. Discarded message. || " + command);
                    break;

                case ERR_MISSINGSTOREDPROCEDURE:
                    Logger.Log(Level.Error, m_queueName + ": SqlException: Missing stored proc. This is often an indication that the software installation is corrupted. Discarded message. || " + command);
                    break;
                    
                case ERR_TOO_MANY_PARAMETERS:
                    Logger.Log(Level.Error, m_queueName + ": SqlException: To Many Parameters. This is often an indication that the software installation is corrupted. Discarded message. || " + command);
                    break;

                case ERR_BAD_SYNTAX:
                    Logger.Log(Level.Error, m_queueName + ": SqlException: Bad syntax. This is often an indication that the software installation is corrupted. Discarded message. || " + command);
                    break;

                case ERR_GENERAL_NETWORK_ERROR:
                    requeueMessage = true;
                    Logger.Log(Level.Warning, m_queueName + ": SqlException: General Network Error. This error has been handled. This means our connection to SQL was interuppted temporarily. If this problem persists please reboot the server.");
                    // Clearing the pools drops pooled connections broken by the network fault, so
                    // the retry opens new ones; any failure here is ignored.
                    try { System.Data.SqlClient.SqlConnection.ClearAllPools(); }
                    catch { }
                    break;

                default:
                    requeueMessage = true;
                    Logger.Log(Level.Error, LoggingExceptionToken, m_queueName + ": Database Unavailable or Unknown Error: " +
                        "SqlException: {0} {1}", sex.Number, sex);
                    break;
                
            }

            return requeueMessage;
        }

        /// <summary>
        /// Doubles an apostrophe that follows a letter, in a fixed sequence of patterns, each
        /// applied to the result of the one before. Example: VALUES('O'Brien') matches
        /// letter-quote-letter at O'B and becomes VALUES('O''Brien'). Replacements go through
        /// string.Replace, so every copy of the matched text in the command changes, not only the
        /// match position.
        /// </summary>
        private string escapeApostrophes(string sqlCommand)
        {
            int sqlLengthStart = sqlCommand.Length;
            
            // Handle when ' is at the end of a query..
            Regex rgx = new Regex("[A-Za-z]'' $");
            Match m = rgx.Match(sqlCommand);
            if (m.Success)
            {
                sqlCommand = sqlCommand.Replace(m.ToString(), m.ToString().Insert(1, "\'"));
            }

            // This might miss muliple open and close quotation.

            rgx = new Regex("[A-Za-z]''$");
            m = rgx.Match(sqlCommand);
            if (m.Success)
            {
                sqlCommand = sqlCommand.Replace(m.ToString(), m.ToString().Insert(1, "\'"));
            }

            // This might miss muliple open and close quotation.
            rgx = new Regex("[A-Za-z]'[A-Za-z]");
            sqlCommand = escapeApostrophes(rgx, sqlCommand);           
      
            // This might miss muliple open and close quotation.
            rgx = new Regex("[A-Za-z]'' ,");
            sqlCommand = escapeApostrophes(rgx, sqlCommand);                   

            rgx = new Regex("[A-Za-z]'',");
            sqlCommand = escapeApostrophes(rgx, sqlCommand);

            // This is destructive do last
            if (sqlCommand.Length == sqlLengthStart)  
            {
                rgx = new Regex("[A-Za-z]',[A-Za-z]");
                sqlCommand = escapeApostrophes(rgx, sqlCommand); 
            }
                   
            return sqlCommand;
        }

        /// <summary>
        /// Matches again on the updated string until the pattern no longer matches. The quote
        /// inserted after the letter means the replaced text cannot match the same pattern again,
        /// which ends the loop.
        /// </summary>
        private static string escapeApostrophes(Regex rgx, string sqlCommand)
        {
            bool noMoreMatches = false ;
            while (!noMoreMatches)
            {
                Match m = rgx.Match(sqlCommand);
                if (m.Success)
                {
                    sqlCommand = sqlCommand.Replace(m.ToString(), m.ToString().Insert(1, "\'"));
                }
                else
                {
                    noMoreMatches = true;
                }
            }
            return sqlCommand;
        }      

        #endregion
    }

    #endregion
}
