using System.ComponentModel;

namespace jaltaRen.BAL
{
    [TypeConverter(typeof(jaltaRen.Framework.ContactCenterManagement.Util.LocalizedEnumConverter))]    
    public enum NodeTypes
    {
        /// <summary>
        /// Unknown is 0; other values are explicit with gaps at 9 and 20, and the ReservedN members
        /// hold their numbers.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Display text comes from the localized converter on the type.
        /// </summary>
        SX200ACD = 1,
        SX2000ACD = 2,
        SX200ACDwithRealTime = 3,
        SX2000UCD = 4,
        SX2000withMiTAI = 5,
        Reserved6 = 6,
        MCCEmail = 7,
        Reserved8 = 8,
        Motive = 10,
        WallBoard = 11,
        Reserved12 = 12,
        Reserved13 = 13,
        MCCWebChat = 14,
        ICP3300 = 15,
        ICP3300withMiTAI = 16,
        MCCOpenMedia = 17,
        CCS6120 = 18,
        Callator5000 = 19,
        VWM = 21,
        MCCSms = 22,
        SIP = 23,
        MitaiVoIPMonitoring = 24,
    }
}
