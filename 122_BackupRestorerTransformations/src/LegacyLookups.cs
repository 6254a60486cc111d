namespace BackupRestorer.Transformations
{
    // Lookup numbers that older versions stored and that the upgrade steps read or write. No file
    // of this tree numbers them, so they count from 0 (1 for a licence group, which is never 0),
    // except where a node or report numbering of this tree gives the value.

    /// <summary>Source types of the wallboard variables (tblConfig_WB_Variables) before 5.0.</summary>
    internal enum Mapping_VariableDeviceType
    {
        WinningAgent,
        AgentSubscription,
        Winning_Agent_Observed,
        AgentSubscriptionObserved
    }

    /// <summary>
    /// FKNodeType of the pre-7.0 multimedia (MCC) media servers: the email, chat and SMS servers
    /// keep the numbers of jaltaRen.BAL.NodeTypes' MCCEmail, MCCWebChat and MCCSms; the fax server
    /// takes a number that list leaves free.
    /// </summary>
    internal enum MediaServerNodeTypes
    {
        Intelliemail = 7,
        Exfax = 9,
        ZeroClick = 14,
        SMSServer = 22
    }

    /// <summary>FKNodeType of the pre-7.0 voice nodes.</summary>
    internal enum MediaServerType
    {
        Primary,
        BackupTalk,
        MediaServer,
        StandByPrimary,
        TransmitServer,
        VoiceAgentClient5
    }

    /// <summary>Fax provider kinds of a fax media server.</summary>
    internal enum FaxProviderType
    {
        HostedProvider
    }

    /// <summary>Holiday kinds of tblCCS_Holiday.</summary>
    internal enum HolidayType
    {
        Range
    }

    /// <summary>Employee licence groups of tblConfig_Employee.LicenseType.</summary>
    internal enum LicenseGroup
    {
        Premium = 1
    }

    /// <summary>Priority message state of a wallboarder service.</summary>
    internal enum PriorityMessageStatus
    {
        Off
    }

    /// <summary>Beep played with a wallboarder priority message.</summary>
    internal enum PriorityMessageBeepStatus
    {
        None
    }

    /// <summary>Memory kinds of a wall sign (tblWallboarder_Sign.FKSignMemory).</summary>
    internal enum SignMemoryType
    {
        EPROM
    }

    /// <summary>MiTAI runtime versions of a 3300 ICP node.</summary>
    internal enum MiTAIRunTimeVersion
    {
        Mitai5dotX
    }

    /// <summary>Server kinds of a SIP node (tblEnterpriseConfig_Node_Attributes_SIP.ServerType, stored by name).</summary>
    internal enum SipServerType
    {
        MicrosoftSkypeBusiness
    }

    /// <summary>
    /// The iQueue report ids (FKReport) that 9.0 retires, numbered on from
    /// jaltaRen.Lookup.ReportIndentifiers and ReportType's retired ids.
    /// </summary>
    internal enum KnownObject
    {
        iQueueCallActivityDetail = 1876,
        iQueueCallActivityDetail_Template = 1877,
        iQueueCallActivitySummary = 1878,
        iQueueCallActivitySummary_Template = 1879
    }

    /// <summary>Report filter operators stored in tblReport_Parameters from 7.0 on.</summary>
    internal enum RelationalOperator
    {
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Equal,
        NotEqual,
        Between,
        In
    }
}

namespace BackupRestorer.Interfaces
{
    /// <summary>The 4Sight report ids (FKReport) that the 5.0 trial upgrade removes.</summary>
    internal enum Mapping_Report_To_Guid
    {
        ForeSight4Audit = 1880,
        ForeSightFormSample = 1881
    }
}
