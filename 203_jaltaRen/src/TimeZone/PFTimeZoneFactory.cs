/*
 * Builds PFTimeZone objects from the time zone subkeys of the registry and answers lookups by
 * display name. The constructor picks the registry path, and the first GetTimeZone call runs Load,
 * which reads each subkey's Display, Std, Dlt and TZI values. LoadTimeZone decodes the 44-byte TZI
 * value through TimeZoneDataReader and SystemTimeReader into offsets and daylight-change rules.
 * When a name has no exact match, GetTimeZone tries city names, then zones with the same offset
 * prefix, then parses the offset out of the name itself. ToUniversalTime converts through whatever
 * zone it finds.
 */
using System;
using System.Collections;
using jaltaRen.Framework.Common.Registry;
using Microsoft.Win32;

namespace jaltaRen.TimeZone
{
	/// <summary>
	/// Time Zone Factory for provider timezone based on systems registry.
	/// </summary>
	public class PFTimeZoneFactory
	{
		private const string VALUE_INDEX					= "Index"; 
		private const string VALUE_DISPLAY_NAME				= "Display";
		private const string VALUE_STANDARD_NAME			= "Std";
		private const string VALUE_DAYLIGHT_NAME			= "Dlt";
		private const string VALUE_ZONE_INFO				= "TZI";
		/// <summary>
		/// 44 = three 4-byte ints (12) plus two 16-byte SYSTEMTIME blocks (32).
		/// </summary>
		private const int	 LENGTH_ZONE_INFO				= 44;
		private const int	 LENGTH_DWORD					= 4;
		private const int	 LENGTH_WORD					= 2;
		private const int	 LENGTH_SYSTEMTIME				= 16;

		private static PFTimeZoneFactory m_Instance		= new PFTimeZoneFactory();
		private static object m_Lock					= new object();


		/// <summary>
		/// Returns Singleton of the <see cref="PFTimeZoneFactory"/>.
		/// </summary>
		/// <returns>The instance of the <see cref="PFTimeZoneFactory"/></returns>
		/// <remarks>
		/// The implemention of the <see cref="PFTimeZoneFactory"/> is Thread Safe.
		/// </remarks>
		public static PFTimeZoneFactory GetInstance()
		{
			PFTimeZoneFactory instance = null;
			lock(m_Lock)
			{
				instance = m_Instance;	// returns the instance
			}
			return instance;
		}


		private Hashtable m_TimeZones;
		private Hashtable m_YSPKeys;
		private bool m_IsLoaded;
		private string m_NameRegKeyTimeZones;

		private readonly string[] REG_KEYS_TIME_ZONES = new string[]{
																		@"SOFTWARE\Microsoft\Windows\CurrentVersion\Time Zones",
																		@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones",
																	};

		private PFTimeZoneFactory()
		{
			m_TimeZones				= new Hashtable(74);
			m_YSPKeys				= new Hashtable(74);
			m_NameRegKeyTimeZones	= string.Empty;
			// Only the first path whose key opens is kept. It is closed here and opened again in
			// Load. If neither path opens, the name stays empty.
			foreach (string regKey in REG_KEYS_TIME_ZONES)
			{
				RegistryKey testKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine,  regKey);
				if (null != testKey)
				{
					testKey.Close();
					m_NameRegKeyTimeZones =	regKey;
					break;
				}
			}
		}

		/// <summary>
		/// Return instance of registered timezone
		/// </summary>
		/// <param name="displayName">Display name registered to Microsoft Registry</param>
		/// <returns>
		/// The instance of <see cref="PFTimeZone"/> object for the given Registry key.
		/// If displayName is not found, returns base display name.
		/// </returns>
		public PFTimeZone GetTimeZone(string displayName)
		{
			// When no registry path was found, Load returns before setting m_IsLoaded, so every
			// call tries to load again.
			if (!m_IsLoaded) Load();
			lock(m_TimeZones.SyncRoot) 
			{
				if (m_TimeZones.ContainsKey(displayName))
				{
					return (PFTimeZone)m_TimeZones[displayName];
				}
				else
				{
					//Try To find the GMT Key;
					string key=displayName.Substring(0,11);
					string gmt = "(GMT)";
					if (key.StartsWith(gmt))
					{
						key = gmt;
					}
					// For "(GMT+05:30) Chennai, Kolkata" this gives " Chennai" and " Kolkata". The
					// leading spaces are kept and are part of the IndexOf match.
					string[] cityNames=displayName.Substring(key.Length).Split(new char[]{','});

					ArrayList similarTimeZones = new ArrayList();
					// Hashtable order is not defined, so when several keys match, which one is
					// returned is not fixed.
					foreach(string regKey in m_TimeZones.Keys)
					{
						if (!regKey.StartsWith(key))
							continue;

						// Try To find with timezone name
						foreach (string city in cityNames)
							if (regKey.IndexOf(city) >= 0)
								return (PFTimeZone)m_TimeZones[regKey];

						similarTimeZones.Add(regKey);
					}

					// if city name is not matched, try to find with similar offset
					// if similar timezone is only one item, then return it
					if (similarTimeZones.Count == 1)
						return (PFTimeZone)m_TimeZones[similarTimeZones[0]];
						
					// if similar timezone have more than one, try to return with base name
					if (similarTimeZones.Count > 0)
					{
						// Only the standard offset is copied. The names are empty and there are no
						// daylight rules.
						PFTimeZone firstSimilarTimeZone = (PFTimeZone)m_TimeZones[similarTimeZones[0]];
						if (firstSimilarTimeZone != null)
							return new PFTimeZone(firstSimilarTimeZone.StandardUTCOffset, string.Empty, string.Empty);
					}

					// try to apply window Time Zone API
					if (key != null && string.Empty != key && key.StartsWith("(GMT"))
					{
						try
						{
							// "(GMT+05:30)": Substring(4,3) "+05" gives 5, and "30"/60 adds 0.5
							// for 5.5 hours. "(GMT-03:30)" gives -3 - 0.5 = -3.5. "(GMT)" is
							// shorter than 7, so it stays at 0, which is UTC. A parse failure is
							// caught, and the method returns null.
							double tzOffset=0.0d;
							if (key.Length >= 7)
								tzOffset = Convert.ToInt32(key.Substring(4, 3));
							if (key.Length >= 10)
							{
								double minutes = Convert.ToInt32(key.Substring(8, 2))/60.0d;
								tzOffset += key[4] == '-' ? -minutes : minutes;
							}
							return new PFTimeZone(TimeSpan.FromHours(tzOffset), string.Empty, string.Empty);
						}
						catch {}
					}
				}
				return null;
			}
		}
		/// <summary>
		/// Convert time to UniversalTime based on timezone
		/// </summary>
		/// <param name="displayName">displayName registered to Microsoft Regsitry</param>
		/// <param name="time">time to be converted to UniversalTime.</param>
		/// <returns></returns>
		public DateTime ToUniversalTime(string displayName, DateTime time)
		{
			DateTime convertDT = time;

			// When no zone is found, the input time is returned unchanged.
			PFTimeZone timeZone=GetTimeZone(displayName);
			if (timeZone != null)
				convertDT = timeZone.ToUniversalTime(time);

			return convertDT;
		}

		private void Load()
		{
			lock(m_TimeZones.SyncRoot)
			{
				// The cache is cleared first, so a reload starts empty even if the registry path
				// is missing.
				m_TimeZones.Clear();
				if (string.Empty == m_NameRegKeyTimeZones) return;
				RegistryKey regKey = null;
				try
				{
					regKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine,  m_NameRegKeyTimeZones);
				}
				catch{}
				
				if (regKey != null)
				{
					string[] timeZoneKeys = regKey.GetSubKeyNames();
					// Each subkey is handled in its own try, so a bad entry is skipped without
					// stopping the rest. If a later subkey has the same Display value, it
					// overwrites the earlier one.
					foreach (string zoneKey in timeZoneKeys)
					{
						RegistryKey regKeyTimeZone = null;
						try
						{
							regKeyTimeZone = RegistryKeyEx.OpenSubKey32Bit(regKey, zoneKey);
							if (regKeyTimeZone != null)
							{
								PFTimeZone zone = LoadTimeZone(regKeyTimeZone);
								if (zone != null)
								{
									// A missing Display value gives a null key, and the Hashtable
									// rejects it. The exception is caught above, and that subkey
									// is skipped.
									string key = CreateKey(regKeyTimeZone);
									if (key != string.Empty)
									{
										m_TimeZones[key] = zone;
									}
								}
							}
						} 
						catch{}
						finally
						{
							if (regKeyTimeZone != null) regKeyTimeZone.Close();
						}
					}
					regKey.Close();
				}
				m_IsLoaded = true;
			}
		}

		private string CreateKey(RegistryKey regKeyTimeZone)
		{
			if (regKeyTimeZone == null)
				throw new ArgumentNullException("regKeyTimeZone", "regKeyTimeZone Can not be null");
			string key;
			try
			{
				key = (string)regKeyTimeZone.GetValue(VALUE_DISPLAY_NAME);
			} 
			catch(Exception)
			{
				key = string.Empty;
			}
			return key;
		}

		private PFTimeZone LoadTimeZone(RegistryKey regKeyTimeZone)
		{
			if (regKeyTimeZone == null)
				throw new ArgumentNullException("regKeyTimeZone", "regKeyTimeZone Can not be null");

			PFTimeZone zone;
			try
			{
				string displayName		= (string)regKeyTimeZone.GetValue(VALUE_DISPLAY_NAME);
				string standardName		= (string)regKeyTimeZone.GetValue(VALUE_STANDARD_NAME);
				string daylightName		= (string)regKeyTimeZone.GetValue(VALUE_DAYLIGHT_NAME);
				byte[] tziBytes			= (byte[])regKeyTimeZone.GetValue(VALUE_ZONE_INFO);

				// A missing TZI value gives a null array here, and the NullReferenceException is
				// caught below, which returns null.
				if (tziBytes.Length != LENGTH_ZONE_INFO)
					return null;
			
				TimeZoneDataReader tzi	= new TimeZoneDataReader(tziBytes);

				// Biases are minutes to add to local time to get UTC, so the sign is flipped. Bias
				// -330 with StandardBias 0 gives +5:30, and Bias 300 gives -5:00. DaylightBias -60
				// gives a daylight offset of +1:00.
				TimeSpan standardOffset		= new TimeSpan(0 , -(tzi.Bias + tzi.StandardBias), 0);
				TimeSpan daylightOffset		= new TimeSpan(0 , -tzi.DayLightBias, 0);

				DaylightTimeChange begin;
				DaylightTimeChange end;
				// Year 0 in both dates is the Windows form where Day counts which occurrence of
				// DayOfWeek in the month (5 meaning last). That is the only form turned into
				// rules. Month 0 means the zone has no daylight change.
				if (daylightOffset.Ticks != 0 
					&& tzi.StandardDate.Month != 0 && tzi.DaylightDate.Month != 0
					&& tzi.StandardDate.Year == 0 && tzi.DaylightDate.Year == 0)
				{
					begin	= new DaylightTimeChange(tzi.DaylightDate.Month, 
						(DayOfWeek)tzi.DaylightDate.DayOfWeek,
						tzi.DaylightDate.Day-1, 
						new TimeSpan(0, tzi.DaylightDate.Hour, tzi.DaylightDate.Minute, 
						tzi.DaylightDate.Second, tzi.DaylightDate.Milliseconds));
					end		= new DaylightTimeChange(tzi.StandardDate.Month, 
						(DayOfWeek)tzi.StandardDate.DayOfWeek,
						tzi.StandardDate.Day-1, 
						new TimeSpan(0, tzi.StandardDate.Hour, tzi.StandardDate.Minute, 
						tzi.StandardDate.Second, tzi.StandardDate.Milliseconds));
						
					zone	= new PFTimeZone(standardOffset, standardName, GetAbbreviation(standardName),
											 daylightOffset, daylightName, GetAbbreviation(daylightName), 
											 begin, end);
				}
				else // Window 95 does not support DatyLight TimeChange by Date. So we just make TimeZone without daylight.
				{
					zone = new PFTimeZone(standardOffset, standardName, GetAbbreviation(standardName));
				}
			} 
			catch(Exception)
			{
				zone = null;
			}
			return zone;
		}

		private string GetAbbreviation(string name)
		{
			string shortName = string.Empty;
			// Keeps only uppercase letters: "Eastern Standard Time" gives "EST". A null name
			// throws, and that is caught in LoadTimeZone.
			foreach(char c in name.ToCharArray())
			{
				if (char.IsUpper(c)) shortName += c;
			}
			return shortName;
		}

		private struct TimeZoneDataReader
		{
			private int m_Bias;
			private int m_StandardBias;
			private int m_DayLightBias;
			private SystemTimeReader m_StandardDate;
			private SystemTimeReader m_DaylightDate;

			public int Bias
			{
				get { return m_Bias; }
				set { m_Bias = value; }
			}
			
			public int StandardBias
			{
				get { return m_StandardBias; }
				set { m_StandardBias = value; }
			}
			
			public int DayLightBias
			{
				get { return m_DayLightBias; }
				set { m_DayLightBias = value; }
			}
			
			public SystemTimeReader StandardDate
			{
				get { return m_StandardDate; }
				set { m_StandardDate = value; }
			}
			
			public SystemTimeReader DaylightDate
			{
				get { return m_DaylightDate; }
				set { m_DaylightDate = value; }
			}

			public TimeZoneDataReader(byte[] bytes)
			{
				int index = 0;
				// Offsets read: Bias at 0, StandardBias at 4, DaylightBias at 8, StandardDate at
				// 12, DaylightDate at 28. The last block ends at 44. Values are read in the
				// machine's byte order.
				m_Bias				= BitConverter.ToInt32(bytes, index);			index += LENGTH_DWORD;
				m_StandardBias		= BitConverter.ToInt32(bytes, index);			index += LENGTH_DWORD;
				m_DayLightBias		= BitConverter.ToInt32(bytes, index);			index += LENGTH_DWORD;
				m_StandardDate		= new SystemTimeReader(bytes, index);			index += LENGTH_SYSTEMTIME;
				m_DaylightDate		= new SystemTimeReader(bytes, index);
			}
		}

		private struct SystemTimeReader
		{
			private int m_Year;
			private int m_Month;
			private int m_DayOfWeek;
			private int m_Day;
			private int m_Hour;
			private int m_Minute;
			private int m_Second;
			private int m_Milliseconds;

			public int Year
			{
				get { return m_Year; }
				set { m_Year = value; }
			}

			public int Month
			{
				get { return m_Month; }
				set { m_Month = value; }
			}

			public int DayOfWeek
			{
				get { return m_DayOfWeek; }
				set { m_DayOfWeek = value; }
			}

			public int Day
			{
				get { return m_Day; }
				set { m_Day = value; }
			}

			public int Hour
			{
				get { return m_Hour; }
				set { m_Hour = value; }
			}

			public int Minute
			{
				get { return m_Minute; }
				set { m_Minute = value; }
			}

			public int Second
			{
				get { return m_Second; }
				set { m_Second = value; }
			}

			public int Milliseconds
			{
				get { return m_Milliseconds; }
				set { m_Milliseconds = value; }
			}

			/// <summary>
			/// Reads eight 16-bit fields, 16 bytes in all, widening each to int. Index is a copy,
			/// so the caller advances its own offset by LENGTH_SYSTEMTIME.
			/// </summary>
			public SystemTimeReader(byte[] bytes, int index)
			{
				m_Year			= BitConverter.ToInt16(bytes, index); index += LENGTH_WORD;
				m_Month			= BitConverter.ToInt16(bytes, index); index += LENGTH_WORD;
				m_DayOfWeek		= BitConverter.ToInt16(bytes, index); index += LENGTH_WORD;
				m_Day			= BitConverter.ToInt16(bytes, index); index += LENGTH_WORD;
				m_Hour			= BitConverter.ToInt16(bytes, index); index += LENGTH_WORD;
				m_Minute		= BitConverter.ToInt16(bytes, index); index += LENGTH_WORD;
				m_Second		= BitConverter.ToInt16(bytes, index); index += LENGTH_WORD;
				m_Milliseconds	= BitConverter.ToInt16(bytes, index);
			}
		}
	}
}
