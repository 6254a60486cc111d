/*
 * Static constants shared across the code: empty arrays, line-break strings and their byte forms,
 * the runtime's NewLine, and a RuntimeTag such as "DN4" built from the runtime's major version.
 */
namespace SqlFunctions
{
    class PlatformInfo
    {
        public static byte[] EmptyBytes = new byte[0];
        public static char[] EmptyChars = new char[0];
        public static string CarriageReturn = '\r' + string.Empty;
        public static string LineFeed = '\n' + string.Empty;
        public static string Colon = ':' + string.Empty;
        public static string CrLf = CarriageReturn + LineFeed;
        public static byte[] CrBytes = { 13 };
        public static byte[] LfBytes = { 10 };
        public static byte[] SpaceBytes = { 32 };
        public static byte[] TabBytes = { 9 };
        public static byte[] CrLfBytes = { 13, 10 };
        public static byte[] DoubleCrLfBytes = { 13, 10, 13, 10 };
        public static string NewLine = GetNewLine();
        /// <summary>
        /// Depends on NewLine just above; static initializers run in declaration order, so the two
        /// must stay in this order.
        /// </summary>
        public static byte[] NewLineBytes = ByteArrayUtils.ov(NewLine);
        public static string RuntimeTag = GetRuntimeTag();
        public static string GetNewLine()
        {
            return System.Environment.NewLine;
        }
        public static string GetRuntimeTag()
        {
            return "DN" + System.Environment.Version.Major;
        }
        public static int GetOsMajorVersion()
        {
            return System.Environment.OSVersion.Version.Major;
        }
        static PlatformInfo()
        {
            try
            {
                // Configuration read errors are swallowed so type initialization cannot fail here.
                System.Configuration.ConfigurationSettings.GetConfig("");
            }
            catch (System.Exception)
            {
                // swallow.
            }
        }
    }
}
