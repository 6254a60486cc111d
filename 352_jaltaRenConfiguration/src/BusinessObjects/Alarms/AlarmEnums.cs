/*
 * Declares alarm threshold kinds and alarm categories, each bound to a LocalizedEnumConverter as
 * its TypeConverter.
 */
using System.ComponentModel;
using jaltaRen.Lookup;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.Alarms
{
    [TypeConverter(typeof(LocalizedEnumConverter<ThresholdType>))]
    public enum ThresholdType
    {
        Disabled = -1,
        /// <summary>
        /// Implicit numbering starts here at 0, after Disabled = -1, so UpperBound is 1, LowerBound
        /// 2 and LowerBoundIncludeBoundary 3, and the explicit Activate = 4 follows without
        /// overlap; default(ThresholdType) is this member, not Disabled.
        /// </summary>
        UpperBoundIncludeBoundary,
        UpperBound,
        LowerBound,
        LowerBoundIncludeBoundary,       
        Activate = 4,
        Count = 5,
        Always = 6,
    }

    [TypeConverter(typeof(LocalizedEnumConverter<AlarmCategory>))]
    public enum AlarmCategory
    {
        General,
        ServerResource,
        LicenseViolation,
        Communication,
        Configuration,
        DataCollection,
        Ivr,
        Performance,
        Reporting
    }
}
