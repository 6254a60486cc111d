using System;
using System.Threading;

namespace BrariTo.RAI.Sync.Requests.Handlers
{
    /// <summary>
    /// Synchronous request handling base on top of IRaiConnection
    /// </summary>
    internal abstract class SyncRequestHandler<EventArgs, ResultType> : ISyncRequestHandler<ResultType>, IDisposable
    {
        private AutoResetEvent complete;
        private IRaiConnection raiConnection;
        private TimeSpan requestTimeout;
        private Exception responseError;
        private ResultType result;

        /// <summary>
        /// Configure the approrpaite event handler for the request being implemented
        /// </summary>
        protected abstract void Setup(IRaiConnection conn);

        /// <summary>
        /// Tear down the appropirate event handler for the request
        /// </summary>
        protected abstract void TearDown(IRaiConnection conn);

        /// <summary>
        /// Perform the RAI request
        /// </summary>
        protected abstract void DoRequest(IRaiConnection conn);

        /// <summary>
        /// The handlers are attached before any request is sent, so a fast response or error cannot
        /// be lost; Dispose must be called to detach them.
        /// </summary>
        public SyncRequestHandler(IRaiConnection raiConnection, TimeSpan requestTimeout)
        {
            this.raiConnection = raiConnection;
            this.requestTimeout = requestTimeout;
            this.complete = new AutoResetEvent(false);

            // Setup common error handling handlers
            this.raiConnection.Error += this.Error;
            // Any connection error or failure while subscribed fails this request, even one caused
            // by an unrelated command.
            this.raiConnection.ConnectionFailure += this.ConnectionFailure;

            // Do request specific handler setup (via template pattern)
            this.Setup(this.raiConnection);
        }

        /// <summary>
        /// Invoke the async request to be performed in a syncrohnous manner
        /// </summary>
        /// <returns>When Failure modes are not activated the result of the request/response</returns>
        /// <exception cref="System.TimeoutException">The timeout value specified has occured waiting on the response, this exception will be thrown</exception>
        /// <exception cref="SyncRequestException">Thrown when a general error occurs</exception>
        public ResultType Invoke()
        {
            // Do the request (via template pattern)
            this.DoRequest(this.raiConnection);

            // Wait the specified time for the response to be completed externally - Fail if a timeout occurs
            if (this.complete.WaitOne(this.requestTimeout))
            {
                // Response was completed, Check for any failure
                if (this.responseError != null)
                {
                    // throw the failure reason
                    throw this.responseError;
                }
            }
            else
            {
                // Response not recieved, throw exception;
                throw new TimeoutException(string.Format("Response to RAI command not received within {0} seconds", this.requestTimeout.TotalSeconds));
            }

            // Return the result of the request omce it has completed
            return this.result;
        }

        /// <summary>
        /// Ensure the event configuration is reset in the RAI connection object
        /// </summary>
        public void Dispose()
        {
            // Tear down request specific event configuration (template pattern)
            this.TearDown(this.raiConnection);

            // Tear down standard failure handler configuration
            this.raiConnection.Error -= this.Error;
            // Without these removals the connection keeps this handler reachable and would keep
            // signalling it.
            this.raiConnection.ConnectionFailure -= this.ConnectionFailure;

            // Release the wait handle once no handler can signal it
            this.complete.Close();
        }

        /// <summary>
        /// Called by the request specific event handers when the request/response is completed
        /// </summary>
        protected void Complete(ResultType result)
        {
            // The result is stored before the signal so Invoke reads it only after it is set.
            this.result = result;
            this.complete.Set();
        }

        /// <summary>
        /// Called by the request specific event handers or standard error handlers in the failure use case
        /// </summary>
        protected void Failure(string errorMessage)
        {
            // Setting the error and then signalling lets Invoke rethrow it; a later Complete call
            // can still overwrite the result but not clear the error.
            this.responseError =  new SyncRequestException(errorMessage);
            this.complete.Set();
        }

        /// <summary>
        /// Called by the request specific event handers or standard error handlers in the failure use case
        /// </summary>
        /// <remarks>No checks are performed, it is expected that the exception has been generated before being passed into this method</remarks>
        protected void Failure(Exception ex)
        {
            this.responseError = ex;
            this.complete.Set();
        }

        /// <summary>
        /// A lost connection always fails the request, whatever the request was.
        /// </summary>
        private void ConnectionFailure(object sender, RaiConnectionFailureEventArgs e)
        {
            // Fail the requeset as the remote endpoint has dropped the connection
            this.Failure("Connection to the RAI was lost while performing request");
        }

        /// <summary>
        /// Includes the failing command and error code in the message so the failure can be traced.
        /// </summary>
        private void Error(object sender, RaiErrorEventArgs e)
        {
            // Failure the request as a general error has occured
            this.Failure(string.Format("Request: {0} received a response error: {1}", e.Command, e.ErrorCode));
        }
    }
}
