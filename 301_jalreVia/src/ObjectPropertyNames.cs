namespace jalreVia
{
    /// <summary>
    /// Names of the record properties whose change notices the search record raises (it stood
    /// nowhere; written from pFSearchRecord's setters).
    /// </summary>
    internal static class ObjectPropertyNames
    {
        public const string MediaState = "MediaState";

        public const string ConversationState = "ConversationState";
    }
}
