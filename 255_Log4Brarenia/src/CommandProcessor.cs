using System;
using System.Collections.Generic;
using System.Threading;

namespace Log4Brarenia
{
    /// <summary>
    /// Runs queued Commands one at a time, in FIFO order, on a single background thread. Because
    /// the thread is a background thread, it does not keep the process alive, so commands still
    /// queued at exit are dropped.
    /// </summary>
    internal class CommandProcessor
    {
        #region Data Members

        public const string INVALID_COMMAND_NAME = "{UNINITIALIZED COMMAND}";
        public const string INVALID_COMMAND_QUEUE_NAME = "{UNINITIALIZED QUEUE}";
        public const int INVALID_COMMAND_QUEUE_COUNT = -1;

        Thread _commandProcessorThread;
        Queue<Command> _commandQueue = new Queue<Command>();
        bool _isProcessorRunning;
        ManualResetEvent _commandIsQueued;
        Command _executingCommand;

        static CommandProcessor _commandProcessor;
        static readonly object _commandProcessorLock = new object();

        #endregion

        #region Public Methods

        #region Constructors

        public CommandProcessor(string commandQueueName)
        {
            _commandIsQueued = new ManualResetEvent(false);
            _commandProcessorThread =
                new Thread(this.ProcessQueuedCommands);
            // As a background thread, it is stopped when the process ends, so messages still
            // queued at that point are never written.
            _commandProcessorThread.IsBackground = true;
            _commandProcessorThread.Name = commandQueueName;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Make current or return the current command processor for local 
        /// commands.  This is an optional convenience method.  Using command processors 
        /// in a singleton pattern helps reduce the potential for error.
        /// </summary>
        public static CommandProcessor getCommandProcessor()
        {
            lock (_commandProcessorLock)
            {
                if (null == _commandProcessor)
                {
                    _commandProcessor = new CommandProcessor("COMMAND QUEUE");
                    _commandProcessor.start();
                }
            }

            return (_commandProcessor);
        }

        #endregion

        #region Processing thread lifecycle operational methods.

        /// <summary>
        /// Starts the thread execution.  
        /// </summary>
        internal void start()
        {
            // This only starts a thread that is unstarted and background, which is the state the
            // constructor leaves it in. Calling start a second time does nothing.
            if ((ThreadState.Background | ThreadState.Unstarted) == _commandProcessorThread.ThreadState)
            {
                _isProcessorRunning = true;
                _commandProcessorThread.Start();
            }
        }

        /// <summary>
        /// Gets the next queued command.  If the command processor is no longer running 
        /// or there are no queued commands, returns null.  If no command is queued, 
        /// resets the enqueue command event.
        /// </summary>
        private Command dequeueCommand()
        {
            Command nextCommand = null;

            //  if the processor is still running, dequeue the command.
            //  if there are no queued commands, reset the enqueue command event.
            if (true == _isProcessorRunning)
            {
                lock (_commandQueue)
                {
                    //  dequeue the next command, if one is queued.
                    if (0 < _commandQueue.Count)
                    {
                        nextCommand = _commandQueue.Dequeue();
                    }
                    else
                    { 
                        // The event is reset under the queue lock. enqueueCommand sets it after
                        // adding to the queue, so a command added after this reset still wakes the
                        // loop.
                        _commandIsQueued.Reset(); 
                    }

                }
            }

            return (nextCommand);
        }

        #endregion  //  Processing thread lifecycle operational methods.

        #region Command queue access/processing methods

        /// <summary>
        /// Enqueues a command for processing.   The return value indicates whether 
        /// the command was successfuly queued for processing.
        /// </summary>
        internal bool enqueueCommand(Command command)
        {
            bool success = false;

            //  valid valid command?  then enqueue it for processing.
            if (true == isValidCommand(command))
            {
                lock (_commandQueue)
                {
                    _commandQueue.Enqueue(command);
                    success = true;
                }

                //  signals that a command has been queued for processing.
                _commandIsQueued.Set();
            }
            else
            {
                success = false;
            }

            return (success);
        }

        #endregion

        #region  Command Processing and status methods

        /// <summary>
        /// Process commands until stopped.
        /// </summary>
        private void ProcessQueuedCommands()
        {
            // Each wake-up handles at most one command. The event stays set while the queue is not
            // empty, so the loop runs once per command until a dequeue finds the queue empty and
            // resets it.
            while (true == _isProcessorRunning)
            {
                //  wait for a command to be queued...
                _commandIsQueued.WaitOne();

                //  if still running...
                if (true == _isProcessorRunning)
                {
                    //  ...process the next queued command.
                    _executingCommand = this.dequeueCommand();
                    if (null != _executingCommand)
                    {
                        this.ProcessCommand(_executingCommand);
                    }
                }

                //  command processing is complete...
                _executingCommand = null;
            }
        }

        /// <summary>
        /// Execute a command and handle any exceptions cleanly.
        /// </summary>
        private void ProcessCommand(Command command)
        {
            // All exceptions from a command are swallowed so that one failing command cannot stop
            // the processing thread.
            try
            {
                if (true == isValidCommand(command))
                {
                    command.execute();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion  //  Command Processing and status methods.

        #endregion  //  Public Methods.

        #region Private Utility Methods

        /// <summary>
        /// Returns true of the command is not null.
        /// </summary>
        private bool isValidCommand(Command command)
        {
            return (null != command);
        }

        #endregion

        #region Public Accessors

        internal string commandQueueName
        {
            get
            {
                return ((null == _commandProcessorThread)
                    ? INVALID_COMMAND_QUEUE_NAME : _commandProcessorThread.Name);
            }
        }

        internal object isCommandQueueInitialized
        {
            get
            {
                return (null != _commandProcessorThread);
            }
        }

        internal int queuedCommandCount
        {
            get
            {
                return ((null == _commandQueue)
                    ? INVALID_COMMAND_QUEUE_COUNT : _commandQueue.Count);
            }
        }

        internal Command executingCommand
        {
            get
            {
                return (_executingCommand);
            }
        }

        internal bool isExecutingCommand
        {
            get
            {
                return (null != this.executingCommand);
            }
        }

        #endregion
    }
}
