using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    //Base class for commands that act on a call at a monitored device
    public abstract class CallControlCommand : MitaiCommand
    {
        /// <summary>
        /// Base class for commands that act on one call, given by a nonzero call ID, at a monitored
        /// device.
        /// </summary>
        protected CallControlCommand(Delegate completionCallback, Guid clientCommandTag, uint callID,
            MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            CallID = callID;
            TargetDevice = device;
        }

        /// <summary>
        /// Gets or sets the call identifier.
        /// </summary>
        /// <value>The call identifier.</value>
        public uint CallID { get; set; }

        /// <summary>
        /// Sealed so every call command runs the checks in this order: device present, monitored,
        /// call ID, switch connected, then the command's own checks.
        /// </summary>
        protected sealed override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            if (TargetDevice == null)
                return GenerateInvalidDeviceReturn();

            if (!TargetDevice.IsMonitored)
                return GenerateDeviceNotMonitoredResponse();

            if (!IsCallIDValid)
                return GenerateInvalidCallIDReturn();

            if (IsDevicePbxDisconnected(TargetDevice))
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);

            return PerformSpecificCallControlValidation();
        }

        //Derived classes must implement this
        protected abstract MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation();

        //Tests if the given CallID is valid
        protected bool IsCallIDValid
        {
            // Zero is treated as "no call". Any other value is passed on to the switch unchecked.
            get { return CallID != 0; }
        }

        protected MiTAIEngine.MiTAIReturn GenerateInvalidCallIDReturn()
        {
            // 1223 is the code returned to the client for a zero call ID.
            return new MiTAIEngine.MiTAIReturn(ClientCommandTag, 1223);
        }

        public override string ToString()
        {
            return string.Format("{0} on {1}, CallID {2}", base.ToString(), GetDeviceDescription(TargetDevice),
                CallID);
        }
    }
}
