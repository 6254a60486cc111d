namespace CTIAdapterSharpLib
{
    /// <summary>
    /// Key strings of the CTI messages (written from their callers; only the members the built
    /// files use): the HTTP methods of the browser connector's requests and the true value of a
    /// query flag.
    /// </summary>
    public static class Key
    {
        public const string GET = "GET";
        public const string POST = "POST";
        public const string TRUE = "true";
    }
}
