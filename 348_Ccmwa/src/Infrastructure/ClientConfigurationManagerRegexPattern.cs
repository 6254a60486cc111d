namespace Ccmwa.Infrastructure
{
    /// <summary>
    /// Patterns that split a client config section into "key: value" pairs.
    /// </summary>
    public static class ClientConfigurationManagerRegexPattern
    {
        /// <summary>A comma that is followed by the next "key:".</summary>
        public const string Comma = @",(?=\s*[""']?\w+[""']?\s*:)";

        /// <summary>A comma outside double quotes.</summary>
        public const string CommaOutsideQuotes = @",(?=(?:[^""]*""[^""]*"")*[^""]*$)";

        /// <summary>A piece holds a pair when it has a colon.</summary>
        public const string Colon = ":";
    }
}
