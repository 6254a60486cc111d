namespace jaltaRen.BAL
{
    /// <summary>
    /// The media channel of a workload's tblConfig_WorkloadMediaType row, stored as an int: WorkLoad
    /// loads its five rows by these values (Voice 0 to SMS 4).
    /// </summary>
    public enum WorkLoadMediaOptions
    {
        Voice = 0,
        Chat = 1,
        Email = 2,
        OpenMedia = 3,
        SMS = 4,
        Fax = 5,
    }
}
