namespace RealtimeExtension
{
    /// <summary>
    /// Glyph path data of the realtime extension (it stood nowhere, and no glyph data of this
    /// extension survives): a plain placeholder path, read by RealtimeViewModel's tab glyph.
    /// </summary>
    internal static class Icon
    {
        public const string Realtime = "M0,0";
    }
}
