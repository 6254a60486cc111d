/*
 * Day counts from 5 to 60 in steps of 5, each value equal to its days; with no zero member,
 * default(PurgeReportDays) matches no option.
 */
using System.ComponentModel;
using jaltaRen.Common;

namespace jaltaRen.Lookup
{
    [TypeConverter(typeof(LocalizedEnumConverter<PurgeReportDays>))]
    public enum PurgeReportDays
    {
        Option5 = 5,
        Option10 = 10,
        Option15 = 15,
        Option20 = 20,
        Option25 = 25,
        Option30 = 30,
        Option35 = 35,
        Option40 = 40,        
        Option45 = 45,
        Option50 = 50,
        Option55 = 55,
        Option60 = 60
    }
}
