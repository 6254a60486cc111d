/*
 * Checks whether a device accepts a blank hot-desk PIN. Perform issues the command, registers it
 * and starts the timer. A reply of SX_OK sets blankPin true and SXERR_INVALID_PASSWORD sets it
 * false, each raising TestFinished with this instance, and all subscribers are then removed. Any
 * other reply adds an error row without raising the event. A timeout goes through the base
 * callback, which posts an error row and leaves subscribers attached.
 */
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Lookup;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public class TestHotDeskBlankPINMethodObject : AgentCommandMethodObject
    {
        public TestHotDeskBlankPinDelegate ExecutingFunction { get; set; }

        public TestHotDeskBlankPINMethodObject():base(false)
        {
        }
    }

    public class AsyncTestHotDeskBlankPINResult : AsyncCommandWithResult
    {
        private readonly System.Guid devicePkey;
        /// <summary>
        /// Meaningful only once TestFinished has been raised; before that it holds its default of
        /// false.
        /// </summary>
        public bool blankPin;

        private readonly TestHotDeskBlankPinDelegate command;

        public AsyncTestHotDeskBlankPINResult(TestHotDeskBlankPINMethodObject metodObject)
            : base(metodObject)
        {
            receiver = metodObject.Receiver;
            devicePkey = metodObject.AgentId;
            command = metodObject.ExecutingFunction;
        }


        protected internal override void IssueCommand()
        {
            CommandIssued = command(devicePkey);
        }

        public void Perform()
        {
            IssueCommand();
            RegisterWithSynchronisedCommandCollection(CommandIssued.SeqNumber);
            SetupTimer();
        }


        protected override void HandleResponseReceived()
        {
            Cleanup();
            if (!Equals(commandResponse, MITAI_RETURN_CODE.SX_OK) && !Equals(commandResponse, MITAI_RETURN_CODE.SXERR_INVALID_PASSWORD))
            {
                PostErrorMessage();
            }

            // blankPin is set only when a subscriber exists, so with no listener it stays false
            // even after an SX_OK reply.
            if (Equals(commandResponse, MITAI_RETURN_CODE.SXERR_INVALID_PASSWORD) && TestFinished != null)
            {
                blankPin = false;
                TestFinished(this);
            }

            if (Equals(commandResponse, MITAI_RETURN_CODE.SX_OK) && TestFinished != null)
            {
                blankPin = true;
                TestFinished(this);
            }
            UnregisterTestCallback();
        }

        private void UnregisterTestCallback()
        {
            if (TestFinished == null)
            {
                return;
            }

            foreach (TestFinishedHandler handler in TestFinished.GetInvocationList())
            {
                TestFinished -= handler;
            }
        }


        public event TestFinishedHandler TestFinished;
    }
}
