// The value lists the configuration transformers read and that no file of the tree holds, written from their
// callers: the numbers of the report types and of the skill level as the sibling transformers of
// 122_BackupRestorerTransformations write them (0 built-in, 1 flexible, 2 RDL; skill level 1), the ids of
// the transformers' error strings (ResourceHelper looks them up by number).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    public enum RDLCReportRenderType
    {
        ZENVAFENReports = 0,
        FlexibleReport = 1,
        RdlcReport = 2
    }

    public enum SkillLevel
    {
        Normal = 1
    }

    /// <summary>
    /// Wallboard variable source types of the 5.0 trial (Agent, Device) and the names 5.0 gives them. Agent and
    /// Device take the two numbers (1, 4) that the source type lookup (Queue 2, AgentGroup 3, QueueGroup 5)
    /// leaves free; the 5.0 names take the next ones.
    /// </summary>
    public enum WBVariableSourceType
    {
        Agent = 1,
        Device = 4,
        AgentDevice = 6,
        ACDDevice = 7
    }

    public enum ResourceIndex
    {
        IDS_ERR_V4XMLNOTSET_ID = 1,
        IDS_ERR_CONFIGFILE_NOTLOADED_ID = 2,
        IDS_ERR_SETPKEYFAILED_ID = 3,
        IDS_ERR_TABLE_RENAME_FAILED_ID = 4,
        IDS_ERR_MAPFOREIGNKEY_ID = 5,
        IDS_ERR_CLEANUPFAILED_ID = 6
    }
}
