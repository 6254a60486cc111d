namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Global member definition class.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Namespace for interface class to use in serializing contract data.
        /// </summary>
        public const string Namespace = "http://www.jaltaren.com/ivr";
    }
}
