using System.ComponentModel;
using jaltaRen.Common;

namespace jaltaRen.Lookup
{
    /// <summary>
    /// Values start at 1, so 0 is not a valid spectrum type.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter<SpectrumTypeFromDB>))]
    public enum SpectrumTypeFromDB
    {
        Abandon = 1,
        Answer = 2,
        Interflow = 3,
        Talk = 4,
        Ringing = 5,
        // the default spectrums a new queue gets
        GOSL = 6,
        ASL = 7,
        ALOS = 8,
        ATWT = 9,
        ATA = 10,
        // the names a new spectrum's starting thresholds are chosen by
        Entered = 11, Coallesced = 12, Offered = 13, ServiceLevel = 14,
        AbandonmentThresholds = 15,
        BlendedAbandonmentThresholds = 16,
        CallbackThresholds = 17,
        OccupancyThresholds = 18,
        ServiceLevelThresholds = 19,
    }
}
