/*
 * Maps a numeric zone id to a display label for a time zone, using a static lookup table whose
 * index is the id.
 */
namespace jaltaRen.Services.EnterpriseServer
{
	public class TimeZone
	{
		/// <summary>
		/// The method is static, so no instance is needed, and it returns a non-null label for any
		/// int input.
		/// </summary>
		static public string GetZone(int zoneId)
		{
			// Ids 1 to 74 index the table directly, and anything else, including zero and
			// negatives, yields "UNKNOWN". For example, GetZone(2) returns "(GMT-09:00) Alaska",
			// while GetZone(75) returns "UNKNOWN" instead of throwing IndexOutOfRangeException.
			return ((zoneId < 1) || (zoneId > 74))
			   ? "UNKNOWN"
			   : m_zones[zoneId];
		}
		/// <summary>
		/// The constructor is protected, so only subclasses can construct the class; callers use
		/// the static GetZone.
		/// </summary>
		protected TimeZone()
		{
		}


		/// <summary>
		/// The table holds 75 entries, with slot 0 set to "UNKNOWN" so that each id from 1 to 74
		/// lands on its own label with no offset. Adding a zone means appending it here and raising
		/// the upper bound checked in GetZone; otherwise the new entry can never be returned.
		/// </summary>
		protected static string[] m_zones =
		  {
			"UNKNOWN",
			"(GMT+04:30) Kabul",
			"(GMT-09:00) Alaska",
			"(GMT+03:00) Kuwait, Riyadh",
			"(GMT+04:00) Abu Dhabi, Muscat",
			"(GMT+03:00) Baghdad",
			"(GMT-04:00) Atlantic Time (Canada)",
			"(GMT+09:30) Darwin",
			"(GMT+10:00) Canberra, Melbourne, Sydney",
			"(GMT-01:00) Azores",
			"(GMT-06:00) Saskatchewan",
			"(GMT-01:00) Cape Verde Is.",
			"(GMT+04:00) Baku, Tbilisi, Yerevan",
			"(GMT+09:30) Adelaide",
			"(GMT-06:00) Central America",
			"(GMT+06:00) Astana, Dhaka",
			"(GMT+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague",
			"(GMT+01:00) Sarajevo, Skopje, Sofija, Vilnius, Warsaw, Zagreb",
			"(GMT+11:00) Magadan, Solomon Is., New Caledonia",
			"(GMT-06:00) Central Time (US & Canada)",
			"(GMT+08:00) Beijing, Chongqing, Hong Kong, Urumqi",
			"(GMT-12:00) Eniwetok, Kwajalein",
			"(GMT+03:00) Nairobi",
			"(GMT+10:00) Brisbane",
			"(GMT+02:00) Bucharest",
			"(GMT-03:00) Brasilia",
			"(GMT-05:00) Eastern Time (US & Canada)",
			"(GMT+02:00) Cairo",
			"(GMT+05:00) Ekaterinburg",
			"(GMT+12:00) Fiji, Kamchatka, Marshall Is.",
			"(GMT+02:00) Helsinki, Riga, Tallinn",
			"(GMT) Greenwich Mean Time : Dublin, Edinburgh, Lisbon, London",
			"(GMT-03:00) Greenland",
			"(GMT) Casablanca, Monrovia",
			"(GMT+02:00) Athens, Istanbul, Minsk",
			"(GMT-10:00) Hawaii",
			"(GMT+05:30) Calcutta, Chennai, Mumbai, New Delhi",
			"(GMT+03:30) Tehran",
			"(GMT+02:00) Jerusalem",
			"(GMT+09:00) Seoul",
			"(GMT-06:00) Mexico City",
			"(GMT-02:00) Mid-Atlantic",
			"(GMT-07:00) Mountain Time (US & Canada)",
			"(GMT+06:30) Rangoon",
			"(GMT+06:00) Almaty, Novosibirsk",
			"(GMT+05:45) Kathmandu",
			"(GMT+12:00) Auckland, Wellington",
			"(GMT-03:30) Newfoundland",
			"(GMT+08:00) Irkutsk, Ulaan Bataar",
			"(GMT+07:00) Krasnoyarsk",
			"(GMT-04:00) Santiago",
			"(GMT-08:00) Pacific Time (US & Canada); Tijuana",
			"(GMT+01:00) Brussels, Copenhagen, Madrid, Paris",
			"(GMT+03:00) Moscow, St. Petersburg, Volgograd",
			"(GMT-03:00) Buenos Aires, Georgetown",
			"(GMT-05:00) Bogota, Lima, Quito",
			"(GMT-04:00) Caracas, La Paz",
			"(GMT-11:00) Midway Island, Samoa",
			"(GMT+07:00) Bangkok, Hanoi, Jakarta",
			"(GMT+08:00) Kuala Lumpur, Singapore",
			"(GMT+02:00) Harare, Pretoria",
			"(GMT+06:00) Sri Jayawardenepura",
			"(GMT+08:00) Taipei",
			"(GMT+10:00) Hobart",
			"(GMT+09:00) Osaka, Sapporo, Tokyo",
			"(GMT+13:00) Nuku'alofa",
			"(GMT-05:00) Indiana (East)",
			"(GMT-07:00) Arizona",
			"(GMT+10:00) Vladivostok",
			"(GMT+08:00) Perth",
			"(GMT+01:00) West Central Africa",
			"(GMT+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna",
			"(GMT+05:00) Islamabad, Karachi, Tashkent",
			"(GMT+10:00) Guam, Port Moresby",
			"(GMT+09:00) Yakutsk"
		  };
	}
}
