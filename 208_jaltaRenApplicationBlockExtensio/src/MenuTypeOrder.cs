namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
	/// <summary>
	/// The order in which menu sections are placed. Values start at 1, so a default-initialized
	/// value of 0 matches no section.
	/// </summary>
	public enum MenuTypeOrder
	{
		eVisualQCommands = 1,
		eSoftPhoneCommands,
		eDeviceControl,
		eChatCommands,
		eAlarms,
        eMonitorProperties,
        /// <summary>
        /// Must stay directly after eMonitorProperties so its entries follow that section.
        /// </summary>
        eMonitorSpecificPortion, //Will always be added to the bottom of eMonitorProperties.
        eSoftPhoneViewMenu,
        eShellPortion
	}
}
