using System.Data;

namespace jaltaRen.CallRecording.BrariTo
{
    class ConnectionUtil
    {
        public static string GetValueFor(DataTable info, string key)
        {
            foreach (DataRow row in info.Rows)
            {
                // The Key and Value columns of JaltaRenRecorder's connection table, both strings.
                if ((string)row["Key"] == key)
                {
                    return (string)row["Value"];
                }
            }
            // A missing key gives an empty string, not null, so connection setup proceeds with an
            // empty value.
            return "";
        }
    }
}
