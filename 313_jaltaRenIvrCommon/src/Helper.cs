/*
 * Static IVR helpers. One builds a prompt's .wav path under the configured media directory, and
 * the other flattens a reporting request's public properties into one name:value string.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using jaltaRen.Framework.Common;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Lookup;

namespace jaltaRen.Ivr.Common
{
    public static class Helper
    {
        ///<summary>
        /// Create media file path
        /// MediaDir\PromptType\Language\audiofilename.wav
        ///</summary>
        public static string GetFullPath(Languages language, string name, PromptTypes type)
        {
            string lang = (jaltaRen.Framework.Common.StringEnum.GetStringValue(language));
            // Segments nest as media dir, prompt type name, language string value, then name.
            // Path.Combine returns the last segment alone if that segment is rooted.
            string path = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(BAL.Settings.Common.MediaDir, type.ToString()), lang), name);
            // The comparison is case-sensitive, so a name ending ".WAV" still gets ".wav" appended
            // and becomes "x.WAV.wav".
            if (!path.EndsWith(".wav"))
            {
                path += ".wav";
            }
            return path;
        }

        /// <summary>
        /// Converts .NET class properties into string name = value format
        /// </summary>
        /// <param name="vwmReporting"></param>
        /// <returns></returns>
        public static string VWMReportingProperties(VWMReportingRequestBase vwmReporting)
        {
            StringBuilder sb = new StringBuilder();

            if (vwmReporting != null)
            {
                // GetProperties reads the runtime type, so properties of derived requests are
                // included; a null request yields an empty string.
                PropertyInfo[] properties = vwmReporting.GetType().GetProperties();
                foreach (PropertyInfo p in properties)
                {
                    // Each pair ends with a space, so a non-empty result has a trailing space; a
                    // null value prints as nothing.
                    sb.Append(string.Format("{0}:{1} ", p.Name, p.GetValue(vwmReporting, null)));
                }
            }
            
            return sb.ToString();
        }

    }
}
