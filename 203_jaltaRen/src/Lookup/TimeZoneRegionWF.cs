/*
 * Gives each listed time zone an int value and an exact text string, held in a StringValue
 * attribute on the member. The members with strings run from Local at -1 through Dateline at 91
 * with no gaps. Unknown at 92 closes the list and carries no string. Each member name follows its
 * string, with spaces, dots, hyphens and parentheses replaced by underscores. Only the attribute,
 * not the name, holds the exact text.
 */
#region Using
using jaltaRen.Common;
using jaltaRen.Data;
using jaltaRen.Framework.Common;
using System.Linq;
#endregion

namespace jaltaRen.Lookup
{
    /// <summary>
    /// Explicit values fix every number, so moving a line keeps its value, but changing a number
    /// changes which member an int already held converts to. An int with no matching member, such
    /// as 93, still casts to this type without error.
    /// </summary>
    public enum TimeZoneRegionWF
    {
        /// <summary>
        /// Local is the only negative value. It sits before the run that starts at 0, so a loop or
        /// range check starting at 0 leaves it out.
        /// </summary>
        [StringValue("Local")]							Local = -1,
        /// <summary>
        /// The run starts at Morocco, not UTC, so default(TimeZoneRegionWF), and any unset field of
        /// this type, equals Morocco_Standard_Time rather than Local or Unknown.
        /// </summary>
        [StringValue("Morocco Standard Time")]			Morocco_Standard_Time = 0,
        /// <summary>
        /// Apart from Local, UTC is the only string without the "Standard Time" ending.
        /// </summary>
        [StringValue("UTC")]							UTC = 1,
        /// <summary>
        /// GMT at 2 and Greenwich at 3 are separate members with separate strings, distinct from
        /// each other and from UTC at 1.
        /// </summary>
        [StringValue("GMT Standard Time")]				GMT_Standard_Time  = 2 ,
        [StringValue("Greenwich Standard Time")]		Greenwich_Standard_Time  = 3 ,
        /// <summary>
        /// A dot followed by a space becomes two underscores in the name: "W. Europe Standard Time"
        /// gives W__Europe_Standard_Time.
        /// </summary>
        [StringValue("W. Europe Standard Time")]		W__Europe_Standard_Time  = 4 ,
        [StringValue("Central Europe Standard Time")]	Central_Europe_Standard_Time  = 5 ,
        [StringValue("Romance Standard Time")]			Romance_Standard_Time  = 6 ,
        /// <summary>
        /// "Central European" at 7 and "Central Europe" at 5 differ by two letters, so matching a
        /// string to a member must be exact.
        /// </summary>
        [StringValue("Central European Standard Time")]	Central_European_Standard_Time  = 7 ,
        [StringValue("W. Central Africa Standard Time")]W__Central_Africa_Standard_Time  = 8 ,
        [StringValue("Jordan Standard Time")]			Jordan_Standard_Time  = 9 ,
        [StringValue("GTB Standard Time")]				GTB_Standard_Time  = 10 ,
        [StringValue("Middle East Standard Time")]		Middle_East_Standard_Time  = 11 ,
        [StringValue("Egypt Standard Time")]			Egypt_Standard_Time  = 12 ,
        [StringValue("South Africa Standard Time")]		South_Africa_Standard_Time  = 13 ,
        [StringValue("FLE Standard Time")]				FLE_Standard_Time  = 14 ,
        [StringValue("Israel Standard Time")]			Israel_Standard_Time  = 15 ,
        [StringValue("E. Europe Standard Time")]		E__Europe_Standard_Time  = 16 ,
        [StringValue("Namibia Standard Time")]			Namibia_Standard_Time  = 17 ,
        [StringValue("Arabic Standard Time")]			Arabic_Standard_Time  = 18 ,
        /// <summary>
        /// Three near-identical strings, "Arabic" at 18, "Arab" at 19 and "Arabian" at 23, are
        /// three different members.
        /// </summary>
        [StringValue("Arab Standard Time")]				Arab_Standard_Time  = 19 ,
        [StringValue("Russian Standard Time")]			Russian_Standard_Time  = 20 ,
        [StringValue("E. Africa Standard Time")]		E__Africa_Standard_Time  = 21 ,
        [StringValue("Iran Standard Time")]				Iran_Standard_Time  = 22 ,
        [StringValue("Arabian Standard Time")]			Arabian_Standard_Time  = 23 ,
        [StringValue("Azerbaijan Standard Time")]		Azerbaijan_Standard_Time  = 24 ,
        [StringValue("Mauritius Standard Time")]		Mauritius_Standard_Time  = 25 ,
        [StringValue("Georgian Standard Time")]			Georgian_Standard_Time  = 26 ,
        [StringValue("Caucasus Standard Time")]			Caucasus_Standard_Time  = 27 ,
        [StringValue("Afghanistan Standard Time")]		Afghanistan_Standard_Time  = 28 ,
        [StringValue("Ekaterinburg Standard Time")]		Ekaterinburg_Standard_Time  = 29 ,
        [StringValue("Pakistan Standard Time")]			Pakistan_Standard_Time  = 30 ,
        [StringValue("West Asia Standard Time")]		West_Asia_Standard_Time  = 31 ,
        [StringValue("India Standard Time")]			India_Standard_Time  = 32 ,
        [StringValue("Sri Lanka Standard Time")]		Sri_Lanka_Standard_Time  = 33 ,
        [StringValue("Nepal Standard Time")]			Nepal_Standard_Time  = 34 ,
        [StringValue("Central Asia Standard Time")]		Central_Asia_Standard_Time  = 35 ,
        [StringValue("N. Central Asia Standard Time")]	N__Central_Asia_Standard_Time  = 36 ,
        [StringValue("Myanmar Standard Time")]			Myanmar_Standard_Time  = 37 ,
        [StringValue("SE Asia Standard Time")]			SE_Asia_Standard_Time  = 38 ,
        [StringValue("North Asia Standard Time")]		North_Asia_Standard_Time  = 39 ,
        [StringValue("China Standard Time")]			China_Standard_Time  = 40 ,
        [StringValue("North Asia East Standard Time")]	North_Asia_East_Standard_Time  = 41 ,
        [StringValue("Singapore Standard Time")]		Singapore_Standard_Time  = 42 ,
        [StringValue("W. Australia Standard Time")]		W__Australia_Standard_Time  = 43 ,
        [StringValue("Taipei Standard Time")]			Taipei_Standard_Time  = 44 ,
        [StringValue("Ulaanbaatar Standard Time")]		Ulaanbaatar_Standard_Time  = 45 ,
        [StringValue("Tokyo Standard Time")]			Tokyo_Standard_Time  = 46 ,
        [StringValue("Korea Standard Time")]			Korea_Standard_Time  = 47 ,
        [StringValue("Yakutsk Standard Time")]			Yakutsk_Standard_Time  = 48 ,
        [StringValue("Cen. Australia Standard Time")]	Cen__Australia_Standard_Time  = 49 ,
        [StringValue("AUS Central Standard Time")]		AUS_Central_Standard_Time  = 50 ,
        [StringValue("E. Australia Standard Time")]		E__Australia_Standard_Time  = 51 ,
        [StringValue("AUS Eastern Standard Time")]		AUS_Eastern_Standard_Time  = 52 ,
        [StringValue("West Pacific Standard Time")]		West_Pacific_Standard_Time  = 53 ,
        [StringValue("Tasmania Standard Time")]			Tasmania_Standard_Time  = 54 ,
        [StringValue("Vladivostok Standard Time")]		Vladivostok_Standard_Time  = 55 ,
        [StringValue("Central Pacific Standard Time")]	Central_Pacific_Standard_Time  = 56 ,
        [StringValue("New Zealand Standard Time")]		New_Zealand_Standard_Time  = 57 ,
        [StringValue("Fiji Standard Time")]				Fiji_Standard_Time  = 58 ,
        [StringValue("Kamchatka Standard Time")]        Kamchatka_Standard_Time = 59 ,
        [StringValue("Tonga Standard Time")]			Tonga_Standard_Time  = 60 ,
        [StringValue("Azores Standard Time")]			Azores_Standard_Time  = 61 ,
        [StringValue("Cape Verde Standard Time")]		Cape_Verde_Standard_Time  = 62 ,
        [StringValue("Mid-Atlantic Standard Time")]		Mid_Atlantic_Standard_Time  = 63 ,
        [StringValue("E. South America Standard Time")]	E__South_America_Standard_Time  = 64 ,
        [StringValue("Argentina Standard Time")]		Argentina_Standard_Time  = 65 ,
        [StringValue("SA Eastern Standard Time")]		SA_Eastern_Standard_Time  = 66 ,
        [StringValue("Greenland Standard Time")]		Greenland_Standard_Time  = 67 ,
        [StringValue("Montevideo Standard Time")]		Montevideo_Standard_Time  = 68 ,
        [StringValue("Newfoundland Standard Time")]		Newfoundland_Standard_Time  = 69 ,
        [StringValue("Paraguay Standard Time")]			Paraguay_Standard_Time  = 70 ,
        [StringValue("Atlantic Standard Time")]			Atlantic_Standard_Time  = 71 ,
        [StringValue("SA Western Standard Time")]		SA_Western_Standard_Time  = 72 ,
        [StringValue("Central Brazilian Standard Time")]Central_Brazilian_Standard_Time  = 73 ,
        [StringValue("Pacific SA Standard Time")]		Pacific_SA_Standard_Time  = 74 ,
        [StringValue("Venezuela Standard Time")]		Venezuela_Standard_Time  = 75 ,
        [StringValue("SA Pacific Standard Time")]		SA_Pacific_Standard_Time  = 76 ,
        [StringValue("Eastern Standard Time")]			Eastern_Standard_Time  = 77 ,
        /// <summary>
        /// US Eastern at 78 and Eastern at 77 are separate members, each with its own string.
        /// </summary>
        [StringValue("US Eastern Standard Time")]		US_Eastern_Standard_Time  = 78 ,
        [StringValue("Central America Standard Time")]	Central_America_Standard_Time  = 79 ,
        [StringValue("Central Standard Time")]			Central_Standard_Time  = 80 ,
        /// <summary>
        /// Parentheses also become underscores: "Central Standard Time (Mexico)" gives
        /// Central_Standard_Time__Mexico_, with two underscores before Mexico and one after.
        /// </summary>
        [StringValue("Central Standard Time (Mexico)")]	Central_Standard_Time__Mexico_  = 81 ,
        [StringValue("Canada Central Standard Time")]	Canada_Central_Standard_Time  = 82 ,
        [StringValue("US Mountain Standard Time")]		US_Mountain_Standard_Time  = 83 ,
        [StringValue("Mountain Standard Time (Mexico)")]Mountain_Standard_Time__Mexico_  = 84 ,
        [StringValue("Mountain Standard Time")]			Mountain_Standard_Time  = 85 ,
        [StringValue("Pacific Standard Time")]			Pacific_Standard_Time  = 86 ,
        [StringValue("Pacific Standard Time (Mexico)")]	Pacific_Standard_Time__Mexico_  = 87 ,
        [StringValue("Alaskan Standard Time")]			Alaskan_Standard_Time  = 88 ,
        [StringValue("Hawaiian Standard Time")]			Hawaiian_Standard_Time  = 89 ,
        [StringValue("Samoa Standard Time")]			Samoa_Standard_Time  = 90 ,
        /// <summary>
        /// Dateline at 91 is the last member with a string. The 92 members from 0 to 91, plus
        /// Local, make 93 strings in all.
        /// </summary>
        [StringValue("Dateline Standard Time")]			Dateline_Standard_Time  = 91 ,
        /// <summary>
        /// No zone chosen (a schedule activity the designer has not set): the schedule keeps its own zone.
        /// </summary>
        Unknown = 92,
    }
}
