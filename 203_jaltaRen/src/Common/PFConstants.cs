/*
 * Holds string constants for property names and command identifiers, grouped into two regions; as
 * const fields their values are compiled into each assembly that uses them.
 */
namespace jaltaRen.Common
{
    public class PFConstants
    {
        #region PFS Constants
        public const string HOUR_FORMAT_PROPERTY = "PFHourFormat";
        public const string TIME_FORMAT_PROPERTY = "PFTimeFormat";
        public const string DAY_FORMAT_PROPERTY = "PFDayFormat";
        public const string FULLNAME_FORMAT_PROPERTY = "PFSFullnameFormat";
        public const string IS_IN_AUDITOR_MODE = "IsInAuditorMode";
        public const string SHOW_MONITOR_CONTROL = "PFShowMonitorControl";
        public const string ORANDAROUTERPIPENAME = "OrandaRouterUpdate";
        #endregion

        #region Mitai Constants
        public const string MITAI_VOICE_COMMAND = "MitaiVoiceCommand";
        /// <summary>
        /// Unlike the identifier-style names above, this value is literal text with a space and a
        /// trailing colon.
        /// </summary>
        public const string OFFBOARD_VOICE_COMMAND = "Linked IDs:";
        #endregion

    }
}
