/*
 * Purge choices whose values equal their day counts, except OptionNever at -1, which is not a day
 * count.
 */
using System.ComponentModel;
using jaltaRen.Common;

namespace jaltaRen.Lookup
{
    [TypeConverter(typeof(LocalizedEnumConverter<PurgeLifeCycleReportDays>))]
    public enum PurgeLifeCycleReportDays
    {
        OptionNever = -1,
        Option30 = 30,
        Option60 = 60,
        Option90 = 90

    }
}
