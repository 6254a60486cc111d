namespace IXVIRA
{
    using System;
    using System.IO.Pipes;
    using System.Threading;

    /// <summary>
    /// Allow only a single instance of the driver per user.
    /// </summary>
    public class LimitSingleInstance
    {
        /// <summary>
        /// The instance error type.
        /// </summary>
        private enum InstanceError
        {
            /// <summary>No error.</summary>
            None = 0,

            /// <summary>Instance already exists.</summary>
            AlreadyExists = 1,

            /// <summary>General error.</summary>
            GeneralError = 2
        }

        /// <summary>
        /// Contains the last error.
        /// </summary>
        private InstanceError lastError = InstanceError.None;

        /// <summary>
        /// Contains the pipe server.
        /// </summary>
        private NamedPipeServerStream pipeServer;

        /// <summary>
        /// Contains the mutex.
        /// </summary>
        private Mutex mutex;

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitSingleInstance"/> class.
        /// </summary>
        /// <param name="pipeName">CTI recorder driver name.</param>
        public LimitSingleInstance(string pipeName)
        {
            // Sets up the named mutex and pipe straight away, so the answer from
            // IsAnotherInstanceRunning is fixed once the constructor returns.
            this.SetSingleInstance(pipeName);       
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitSingleInstance"/> class.
        /// </summary>
        /// <param name="pipeName">CTI recorder driver name.</param>
        /// <param name="delay">Time in milliseconds when the driver can be started.</param>
        public LimitSingleInstance(string pipeName, int delay)
        {
            // Blocks the calling thread for the whole delay before the check, so a driver started
            // while an older copy is still exiting gets that time to free its pipe name.
            Thread.Sleep(delay);
            this.SetSingleInstance(pipeName);      
        }

        /// <summary>
        /// Set single instance mutex for the specified machine.
        /// If the instance already running then lastError changes to <see cref="InstanceError.AlreadyExists" /> or <see cref="InstanceError.GeneralError" />
        /// </summary>
        /// <param name="pipeName">CTI recorder driver name.</param>
        public void SetSingleInstance(string pipeName)
        {
            // Try to open existing mutex.
            try
            {
                // If a mutex with this name already exists, another process has already claimed
                // the name, so the instance is marked AlreadyExists and no pipe is created.
                this.mutex = Mutex.OpenExisting(pipeName);
                this.lastError = InstanceError.AlreadyExists;
            }
            catch (WaitHandleCannotBeOpenedException)
            {               
            }

            // If failed, create a new mutex.       
            if (this.mutex == null)
            {
                // initiallyOwned is false, so the mutex is never acquired; it is only a named
                // marker, and it lasts for as long as any process holds a handle to it.
                this.mutex = new Mutex(false, pipeName);
                // Keeps the mutex field reachable up to this point; the field itself holds the
                // handle for the life of this object.
                GC.KeepAlive(this.mutex);
            }

            // The pipe is a second check, made only when no mutex with the name was found.
            if (this.lastError != InstanceError.AlreadyExists)
            {
                // Create the pipe server stream to inform other instances of this application.
                try
                {
                    // With maxNumberOfServerInstances at 1, a second server with the same pipe
                    // name fails with an IOException. That failure is how a running copy is
                    // detected even when the mutex check found nothing.
                    this.pipeServer = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1024, 1024);
                }
                catch (System.IO.IOException)
                {
                    // The pipe name is already taken, which is taken to mean another driver owns
                    // it.
                    this.lastError = InstanceError.AlreadyExists;
                }
                catch (Exception)
                {
                    // Any other failure is recorded separately, but IsAnotherInstanceRunning
                    // treats it the same as a running instance.
                    this.lastError = InstanceError.GeneralError;
                }
            }
        }

        /// <summary>
        /// Checks if other instances running.
        /// </summary>
        /// <returns>Boolean value that indicates if other instances runing. True if another instance exists or the check failed, False otherwise.</returns>
        public bool IsAnotherInstanceRunning()
        {
            // Fails closed: both AlreadyExists and GeneralError stop the driver, and only None
            // lets it start.
            return this.lastError == InstanceError.AlreadyExists || this.lastError == InstanceError.GeneralError;     
        }
    }
}
