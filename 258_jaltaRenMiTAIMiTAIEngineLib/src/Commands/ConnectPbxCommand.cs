/*
 * Opens the connection to a PBX, using the connection's IsConnecting flag to stop overlapping
 * attempts. Validation needs only a PBX with a non-empty address. The command result carries that
 * address alongside the return code.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class ConnectPbxCommand : MitaiCommand
    {
        private MitaiPbxConnection pbx;

        public ConnectPbxCommand(Delegate completionCallback, Guid clientCommandTag, MitaiPbxConnection pbx,
            MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            Pbx = pbx;
        }

        public MitaiPbxConnection Pbx
        {
            get { return pbx; }
            set { pbx = value; }
        }

        public override string ToString()
        {
            return string.Format("{0} on {1}", base.ToString(), Pbx);
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            var isConnectingAssigned = false;

            try
            {
                // An attempt already in progress gets SXERR_ALREADY_OPEN and leaves the flag
                // alone. Only the call that set the flag clears it, in the finally block, which
                // also runs if Connect throws.
                if (!Pbx.IsConnecting)
                {
                    Pbx.IsConnecting = true;
                    isConnectingAssigned = true;

                    return Pbx.Connect();
                }

                Logger.Log(Level.Notice, new Token(typeof(ConnectPbxCommand)),
                    "Pbx connection attempt already underway");
                return MITAI_RETURN_CODE.SXERR_ALREADY_OPEN;
            }
            finally
            {
                //Reset to false to allow further connection attempts 
                if (isConnectingAssigned)
                    Pbx.IsConnecting = false;
            }
        }

        //Override this method so that the IP address can be returned in the correct field in the
        //return object
        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            // An already-assigned CommandReturn is left in place, so only the first result
            // produced for the command is kept.
            if (CommandReturn == null)
                CommandReturn = new MiTAIEngine.MiTAIReturn(ClientCommandTag, (int) returnCode, Pbx.Address);
        }

        //Ensures that the device is valid
        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            // A missing PBX or empty address is reported as an invalid device, since this command
            // sets no target device.
            if (Pbx == null || string.IsNullOrEmpty(Pbx.Address))
                return GenerateInvalidDeviceReturn();

            return null;
        }
    }
}
