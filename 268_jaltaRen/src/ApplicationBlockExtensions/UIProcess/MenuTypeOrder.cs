namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public enum MenuTypeOrder
    {
        /// <summary>
        /// Values start at 1 and later members are implicit, so inserting a member renumbers
        /// everything after it and changes menu order.
        /// </summary>
        eVisualQCommands = 1,
        eSoftPhoneCommands,
        eDeviceControl,
        CallRecordingCommands,
        eChatCommands,
        eAlarms,

        //
        // everything from here on is a new widget 
        //
        eMonitorProperties,

        // all monitor specific portions go right after the monitor properties
        // and before the shell portions.
        eMonitorSpecificPortion,

        // shell related portions
        eSoftPhoneViewMenu,
        eShellPortion,
        CommunicatorCommands
    }
}
