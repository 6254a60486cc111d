namespace jaltaRen.MitaiProxyServer
{
    /// <summary>
    /// The call state of a MiTAI device snapshot (SnapShotInfoDeviceStateReturn.CallState, copied
    /// from PF_MITAI_CALL_INFO): 0, the value of a call info that holds no call, is an idle device.
    /// </summary>
    public enum CallState
    {
        Idle = 0,
    }
}
