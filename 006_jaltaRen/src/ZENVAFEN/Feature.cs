/*
 * Declares two feature lists with separate numberings. Ignite is 7 in Feature but 4 in
 * DraleLioFeature, so a cast between the two changes the meaning.
 */
namespace jaltaRen.ZENVAFEN
{
	public enum Feature
	{

		Realtime,
		Management,
		Reporting,
		SoftPhone,
		Scheduling,
		NetworkMonitor,
		Multimedia,
		Ignite,
		Teleworker,
		YSE,
		SalesForce,
		EmployeePortal,
		CustomerExperienceProgram,		
		/// <summary>
		/// Error-level Obsolete makes any source reference to LyncMonitors fail to compile, yet the
		/// value 13 still casts to it.
		/// </summary>
		[System.Obsolete("Feature no longer supported",true) ]
		LyncMonitors
	
	}

    public enum DraleLioFeature
    {
        ContactCenterClient,
        FlexibleReporting,
        WorkforceScheduling,
        SalesForceConnector,
        Ignite,
        IVRServices,
        WorkforceManagement,
        MicrosoftLync,
        MultimediaFeatures,
        Wallboard,
        SiteBasedSecurity,
        MiVoiceBorderGatewayConnector,
        YourSiteExplorer,
        EmployeePortal,
        LyncMonitors,
        ContactCenterSoftphone,
        OffboardACDForVoice,
        ProxyUpdater,
        RemoteCollector,
        CloudLinkAuthentication,
        UnifyPhone,
        /// <summary>
        /// The members above take 0 to 20 implicitly. Inserting one before this line would push
        /// UnifyPhone to 21, making it share a value with MultiTenant.
        /// </summary>
        MultiTenant = 21,
        Locations = 22,
        SIP = 23,
        ActiveReach = 24,
        Advistaftr = 25,
        BasicClientFeatures_IgniteCC = 26,
        BasicClientftr = 27,
        Dialer = 28,
        DialerClient = 29,
        DialerClientftr = 30,
        DialerWebAdmin = 31,
        DraleLioBasicClient = 32,
        DraleLioServiceHost = 33,
        IgniteServiceHost = 34,
        Reports = 35,
        ServerMonitoring = 36,
        Supertrafficserver = 37,
        MiFone = 38,
    }
}
