/*
 * Hunt group types and modes, each bound to a LocalizedEnumConverter.
 */
using System.ComponentModel;
using Csla;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [TypeConverter(typeof(LocalizedEnumConverter<HuntGroupType>))]
    public enum HuntGroupType {
        Voice, 
        Rad, 
        Phantom, 
        VoiceMail, 
        HCIReroute, 
        Recorder, 
        Emergency, 
        /// <summary>
        /// Value 7 is skipped: Emergency is 6 and NameTag is set to 8, so PreAnnounce becomes 9 and
        /// the explicit Trunk = 10 follows it.
        /// </summary>
        NameTag=8, 
        PreAnnounce, 
        Trunk = 10,
        CBX = 11,
        Callback = 12,
        RADPort = 13,
        Standard = 14,
        // the hunt group types of the configuration Web API (282 HuntGroupController)
        ANNOUNCEMENT = 15,
        DESTINATION_MUSIC = 16,
        EXCEPTION_MUSIC = 17,
        NORMAL = 18,
    }

    [TypeConverter(typeof(LocalizedEnumConverter<HuntGroupMode>))]
    public enum HuntGroupMode
    {
        /// <summary>
        /// Terminal is 0 and Circular is 1, so StrictOrder = 2 continues the sequence.
        /// </summary>
        Terminal,
        Circular,
        StrictOrder = 2,
        SEQUENTIAL = 3,
    }
}
