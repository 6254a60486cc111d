namespace jaltaRen.Framework.Common.FileSummary
{
    /// <summary>
    /// The property ids (PIDSI) of the summary information property set that FileSummary reads
    /// and writes: each value is the id handed to the property storage.
    /// </summary>
    public enum SummaryPropId
    {
        Title = 2,
        Subject = 3,
        Author = 4,
        Keywords = 5,
        Comments = 6,
        Template = 7,
        LastSavedBy = 8,
        RevisionNumber = 9,
        ApplicationName = 18
    }
}
