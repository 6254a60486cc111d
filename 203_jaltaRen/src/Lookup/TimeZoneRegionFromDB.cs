/*
 * Time zones keyed by city or region names, numbered 1 to 75 without gaps and carrying no zone ID
 * strings, converted through LocalizedEnumConverter; NoValue adds 0.
 */
using System.ComponentModel;
using jaltaRen.Common;

namespace jaltaRen.Lookup
{
    [TypeConverter(typeof(LocalizedEnumConverter<TimeZoneRegionFromDB>))]
    public enum TimeZoneRegionFromDB
    {
        /// <summary>
        /// Leading zeros are plain decimal, so 01 to 07 equal 1 to 7. The numbering is unrelated to
        /// TimeZoneRegion: Atlantic is 6 here while Atlantic_Standard_Time is 71 there, so ints
        /// cannot be cast from one enum to the other.
        /// </summary>
        Kabul = 01,
        Alaska = 02,
        Kuwait = 03,
        Abu = 04,
        Baghdad = 05,
        Atlantic = 06,
        Darwin = 07,
        Canberra = 8,
        Azores = 9,
        Saskatchewan = 10,
        Cape = 11,
        Baku = 12,
        Adelaide = 13,
        Central_America = 14,
        Astana = 15,
        Belgrade = 16,
        Sarajevo = 17,
        Magadan = 18,
        Central_Time = 19,
        Beijing = 20,
        Eniwetok = 21,
        Nairobi = 22,
        Brisbane = 23,
        Bucharest = 24,
        Brasilia = 25,
        Eastern = 26,
        Cairo = 27,
        Ekaterinburg = 28,
        Fiji = 29,
        Helsinki = 30,
        Greenwich = 31,
        Greenland = 32,
        Casablanca = 33,
        Athens = 34,
        Hawaii = 35,
        Calcutta = 36,
        Tehran = 37,
        Jerusalem = 38,
        Seoul = 39,
        Mexico = 40,
        Mid_Atlantic =41,
        Mountain = 42,
        Rangoon = 43,
        Almaty = 44,
        Kathmandu = 45,
        Auckland = 46,
        Newfoundland = 47,
        Irkutsk = 48,
        Krasnoyarsk = 49,
        Santiago = 50,
        Pacific = 51,
        Brussels = 52,
        Moscow = 53,
        Buenos = 54,
        Bogota = 55,
        Caracas = 56,
        Midway = 57,
        Bangkok = 58,
        Kuala = 59,
        Harare = 60,
        Sri = 61,
        Taipei = 62,
        Hobart = 63,
        Osaka = 64,
        Nuku = 65,
        Indiana = 66,
        Arizona = 67,
        Vladivostok = 68,
        Perth = 69,
        West = 70,
        Amsterdam = 71,
        Islamabad = 72,
        Guam = 73,
        Yakutsk = 74,
        /// <summary>
        /// Unknown (75) is a member of its own, distinct from NoValue; NoValue, declared after it,
        /// is still default(TimeZoneRegionFromDB) because its value is 0.
        /// </summary>
        Unknown = 75,
        // no time zone given: the value of a request body that leaves the time zone out (282 SiteController)
        NoValue = 0,
    }
}
