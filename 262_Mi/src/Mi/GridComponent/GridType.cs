namespace Mi.GridComponent
{
    /// <summary>
    /// The kind of record a grid shows (written for this build from its callers: Helper maps each
    /// member to its Elasticsearch type and back from its name, the grid container and the
    /// directory view switch on it).
    /// </summary>
    public enum GridType
    {
        Multimedia,
        Voice,
        Case,
        Popularity,
        Contact,
        ReplyTemplate
    }
}
