using System.Data;

namespace jaltaRen.CallRecording.BrariTo
{
    class ConnectionUtil
    {
        public static string GetValueFor(DataTable info, string key)
        {
            foreach (DataRow row in info.Rows)
            {
                // Expects column 0 to hold the key and column 1 the value, both strings.
                if ((string)row[0] == key)
                {
                    return (string)row[1];
                }
            }
            // A missing key gives an empty string, not null, so connection setup proceeds with an
            // empty value.
            return "";
        }
    }
}
