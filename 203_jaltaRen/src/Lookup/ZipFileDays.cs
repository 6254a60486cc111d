/*
 * Lists fixed day counts whose values equal their names: 7, then 30 to 60 in steps of five.
 */
using System.ComponentModel;
using System.Linq;

namespace jaltaRen.Lookup
{
    [TypeConverter(typeof(jaltaRen.Common.LocalizedEnumConverter<ZipFileDays>))]   
    public enum ZipFileDays
    {
        Option7 = 7,
        Option30 = 30,
        Option35 = 35,
        Option40 = 40,
        Option45 = 45,
        Option50 = 50,
        Option55 = 55,
        Option60 = 60

    }
}
