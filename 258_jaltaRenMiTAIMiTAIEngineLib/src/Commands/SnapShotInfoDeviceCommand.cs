/*
 * Reads a snapshot of a device's current call from the adaptor and returns it to the client.
 * ExecuteInternal fills a PF_MITAI_CALL_INFO for the device's DN and copies its fields into
 * private members. GenerateCommandReturn then builds a SnapShotInfoDeviceStateReturn from those
 * members, so execution must come first for the return to carry data.
 */
using System;
using jaltaRen.Interfaces.MiTAI;


namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class SnapShotInfoDeviceCommand : MitaiCommand
    {
        /// <summary>
        /// Copies of the snapshot fields. They keep their defaults (0 or null) until
        /// ExecuteInternal has run.
        /// </summary>
        private int mCallRefID;
        private int mCallState;
        private int mIsWorkTimerActive;

        private String mDN;
        private string mOtherDeviceID;
        private string mOtherDeviceName;
        private string mGlobalCallId;
        private string mPrimaryGlobalCallId;
        private string mSecondaryGlobalCallId;

        public SnapShotInfoDeviceCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
        }

        /// <summary>
        /// Rejects a missing device or a disconnected PBX; a snapshot does not require the device
        /// to be monitored.
        /// </summary>
        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            if (TargetDevice == null)
            {
                return GenerateInvalidDeviceReturn();
            }
            if (IsDevicePbxDisconnected(TargetDevice))
            {
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
            }

            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            PF_MITAI_CALL_INFO callInfo = new PF_MITAI_CALL_INFO();

            // The call info is passed by reference and filled in place. Its fields are copied out
            // whatever return code comes back.
            var returnCode = Adaptor.PF_SXSnapShotInfoDevice(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, ref callInfo);

            mCallRefID = callInfo.CallRefID;
            mCallState = callInfo.CallState;
            mIsWorkTimerActive = callInfo.isWorkTimerActive;
            mDN = callInfo.DN;
            mOtherDeviceID = callInfo.OtherDeviceID;
            mOtherDeviceName = callInfo.OtherDeviceName;
            mGlobalCallId = callInfo.GlobalCallId;
            mPrimaryGlobalCallId = callInfo.PrimaryGlobalCallId;
            mSecondaryGlobalCallId = callInfo.SecondaryGlobalCallId;
            return returnCode;
        }

        /// <summary>
        /// Builds the return from every copied field whatever the code, and replaces any
        /// CommandReturn already set.
        /// </summary>
        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            CommandReturn =  new MiTAIEngine.SnapShotInfoDeviceStateReturn(ClientCommandTag, (int)returnCode, mCallRefID, mCallState,
                                                                    mIsWorkTimerActive, mDN, mOtherDeviceID, mOtherDeviceName,
                                                                    mGlobalCallId, mPrimaryGlobalCallId, mSecondaryGlobalCallId);
        }

        public override string ToString()
        {
            // Prints the snapshot members, so before execution it shows their defaults.
            return string.Format("{0}, Device: [{1}-{2}] - CallRefID: [{3}] - CallState: [{4}] - IsWorkTimerActive: [{5}] - OtherDeviceID: [{6}] - OtherDeviceName: [{7}]GlobalCallID: [{8}] - PrimaryGlobalCallID: [{9}] - SecondaryGlobalCallID: [{10}]",
                                 base.ToString(),  TargetDevice.DN, TargetDevice.Pbx.Address, mCallRefID, mCallState, mIsWorkTimerActive,
                                 mOtherDeviceID, mOtherDeviceName,
                                 mGlobalCallId, mPrimaryGlobalCallId, mSecondaryGlobalCallId);
        }
    }
}
