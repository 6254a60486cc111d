using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway
{
	/// <summary>
	/// Dialing settings for one media server, used to widen short numbers to E.164.
	/// </summary>
	class CountryCityAreaCode
	{
		#region Public Variables

		public string CountryCode;
		public string AreaCityCode;
		public int MinDigitsDialed;
		public int MaxDigitsDialed;
		public string LocalOfficeNumber;

		#endregion Public Variables
	}

	/// <summary>
	/// Keeps dialing settings per media server ID, and only for Anyware or MXVA servers. Every
	/// public method logs its exceptions instead of throwing them.
	/// </summary>
	public static class E164PhoneNumberMgr
	{
		#region Private Static Fields

		/// <summary>
		/// Country Code area code and Area City Code list by Media
		/// </summary>
		private static ConcurrentDictionary<Guid, CountryCityAreaCode> mCountryCityAreaCodeByMedia;

		#endregion Private Static Fields

		#region Static Constructors

		static E164PhoneNumberMgr()
		{
			mCountryCityAreaCodeByMedia = new ConcurrentDictionary<Guid, CountryCityAreaCode>();
		}

		#endregion Static Constructors

		#region Public Static Methods

		/// <summary>
		/// Initializes CountryCityAreaCode Dictionary and gets the Country Codes, Area Codes, Local Office Numbers and Digits Dialed values.
		/// </summary>
		/// <param name="configProvider">The configuration provider.</param>
		/// <param name="renvoVikDiagnostics">The RenvoVik diagnostics.</param>
		public static void Init(Elderix.Routing.Common.Configuration.IConfigProvider configProvider, Elderix.Routing.Common.Interfaces.IRenvoVikDiagnostics renvoVikDiagnostics)
		{
			try
			{
				//Get All mediaservers cached on the platform
				var mediaServers = configProvider.SIPMediaServers.Query(md => from m in md.OfType<SIPMediaServer>()
																			  select m);
				if (mediaServers != null)
				{
					foreach (var svr in mediaServers.ToList())
					{
						//We only support Media - MXVA/UMS/Anyware
						if (isUnifyPBX(svr))
							AddCountryCityAreaCode(svr);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Checks if the destination format is to be converted, and converts the destination into E.164 number format.
		/// </summary>
		/// <param name="mediaId">The media identifier.</param>
		/// <param name="dest">The dest.</param>
		/// <returns></returns>
		public static string GetE164Destination(Guid mediaId, string dest)
		{
			try
			{
				CountryCityAreaCode countryCityAreaCode;

				if (mCountryCityAreaCodeByMedia.TryGetValue(mediaId, out countryCityAreaCode))
				{
					// Only numbers shorter than MinDigitsDialed are widened. With CountryCode 1,
					// AreaCityCode 613, LocalOfficeNumber 592 and MinDigitsDialed 7, dest 2145
					// becomes +16135922145. Longer numbers, and unknown media, are returned
					// unchanged.
					if (dest.Length < countryCityAreaCode.MinDigitsDialed)
					{
						StringBuilder destE164 = new StringBuilder();
						destE164.Append("+");
						destE164.Append(countryCityAreaCode.CountryCode);
						destE164.Append(countryCityAreaCode.AreaCityCode);
						destE164.Append(countryCityAreaCode.LocalOfficeNumber);
						// The parts are joined as they are, so an empty code from a failed lookup
						// simply drops out of the result.
						destE164.Append(dest);
						Logger.Log(Level.Info, $"E164PhoneNumberMgr - Converted destination [{dest}] to E.164 Format [{destE164}]" +
							$" - countryCityAreaCode.MinDigitsDialed = {countryCityAreaCode.MinDigitsDialed}");
						return destE164.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			// Also reached when dest is null, because Length throws and the exception is logged.
			return dest;
		}

		/// <summary>
		/// Checks if the media server is for UMS/Anyware/MXVA and Updates the Country Code for it.
		/// </summary>
		/// <param name="ms">The media server.</param>
		public static void UpdateCountryCode(SIPMediaServer ms)
		{
			try
			{
				if (isUnifyPBX(ms))
				{
					var countryCode = GetCountryCode(ms.CountryRefID);
					// An empty code is only warned about and is still stored below.
					if (string.IsNullOrEmpty(countryCode))
					{
						Logger.Log(Level.Warn, $"E164PhoneNumberMgr - Update Failed for CountryCode for ID: [{ms.CountryRefID}] is EMPTY");
					}
					// Only an entry that is already cached is updated; an unknown server is not
					// added here.
					if (mCountryCityAreaCodeByMedia.ContainsKey(ms.ID))
					{
						Logger.Log(Level.Info, $"E164PhoneNumberMgr - Updating Country Code for MediaID =[{ms.Name}," + $"{ms.ID.ToString()}] - CountryCode [{countryCode}]");

						// The cached object is changed in place, so readers on other threads may
						// see a mix of old and new fields.
						mCountryCityAreaCodeByMedia[ms.ID].CountryCode = countryCode;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}
		/// <summary>
		/// Checks if the media server is for UMS/Anyware/MXVA and Updates the Area City Code for it.
		/// </summary>
		/// <param name="ms">The media server.</param>
		public static void UpdateAreaCityCode(SIPMediaServer ms)
		{
			try
			{
				if (isUnifyPBX(ms))
				{
					var areaCode = GetAreaCityCode(ms.AreaCodeID);
					if (string.IsNullOrEmpty(areaCode))
					{
						Logger.Log(Level.Warn, $"E164PhoneNumberMgr - Update Failed for AreaCityCode for ID: [{ms.AreaCodeID}] is EMPTY");
					}
					if (mCountryCityAreaCodeByMedia.ContainsKey(ms.ID))
					{
						Logger.Log(Level.Info,
							$"E164PhoneNumberMgr - Updating AreaCity Code for MediaID =[{ms.Name}," +
							$"{ms.ID.ToString()}] - AreaCityCode [{areaCode}]");
						mCountryCityAreaCodeByMedia[ms.ID].AreaCityCode = areaCode;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Checks if the media server is for UMS/Anyware/MXVA and Updates the Min/Max Dialed Digit for it.
		/// </summary>
		/// <param name="ms">The media server.</param>
		public static void UpdateMinMaxDigitsDialed(SIPMediaServer ms)
		{
			try
			{
				if (isUnifyPBX(ms))
				{
					if (mCountryCityAreaCodeByMedia.ContainsKey(ms.ID))
					{
						Logger.Log(Level.Info,
							$"E164PhoneNumberMgr - Updating Min/Max DigitsDialed for MediaID =[{ms.Name}," +
							$"{ms.ID.ToString()}]" +
							$" - MinDigitsDialed [{ms.MinDigitsDialed}] - MaxDigitsDialed [{ms.MaxDigitsDialed}]");
						mCountryCityAreaCodeByMedia[ms.ID].MinDigitsDialed = ms.MinDigitsDialed;
						mCountryCityAreaCodeByMedia[ms.ID].MaxDigitsDialed = ms.MaxDigitsDialed;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Checks if the media server is for UMS/Anyware/MXVA and Updates the Local Office Number for it.
		/// </summary>
		/// <param name="ms">The media server.</param>
		public static void UpdateLocalOfficeNumber(SIPMediaServer ms)
		{
			try
			{
				if (isUnifyPBX(ms))
				{
					if (mCountryCityAreaCodeByMedia.ContainsKey(ms.ID))
					{
						Logger.Log(Level.Info,
							$"E164PhoneNumberMgr - Updating LocalOfficeNumber for MediaID =[{ms.Name}," +
							$"{ms.ID.ToString()}] - LocalOfficeNumber [{ms.LocalOfficeNumber}]");

						mCountryCityAreaCodeByMedia[ms.ID].LocalOfficeNumber = ms.LocalOfficeNumber;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Checks if the media server is for UMS/Anyware/MXVA and Adds the Country Code, Area City Code, Local Office Number, Min/Max Dialed Digit for it.
		/// </summary>
		/// <param name="ms">The media server.</param>
		public static void AddMediaServer(SIPMediaServer ms)
		{
			try
			{
				if (isUnifyPBX(ms))
				{
					// An already cached ID makes TryAdd fail silently, so calling this again does
					// not refresh the settings.
					AddCountryCityAreaCode(ms);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}
		/// <summary>
		/// Removes the specified media server.
		/// </summary>
		/// <param name="ms">The media server.</param>
		public static void RemoveMediaServer(SIPMediaServer ms)
		{
			try
			{
				// Servers of other types are never cached, so nothing is removed for them.
				if (isUnifyPBX(ms))
				{
					CountryCityAreaCode countryCityAreaCode;
					if (mCountryCityAreaCodeByMedia.TryRemove(ms.ID, out countryCityAreaCode))
					{
						Logger.Log(Level.Info, $"E164PhoneNumberMgr - Successfully Removed Media =[{ms.Name}," +
									$"{ms.ID.ToString()}]");
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		#endregion Public Static Methods

		#region Private Static Methods

		/// <summary>
		/// Updates the CountryCityAreaCode dictionary with new details of Country Code, Area code, Local Office Numbers
		/// </summary>
		/// <param name="sipMediaServer">The sip media server.</param>
		private static void AddCountryCityAreaCode(SIPMediaServer sipMediaServer)
		{
			try
			{
				if (isUnifyPBX(sipMediaServer))
				{
					// The country and area codes are looked up once, when the entry is added.
					// Lookup failures give empty strings.
					CountryCityAreaCode countryCityAreaCode = new CountryCityAreaCode();
					countryCityAreaCode.MinDigitsDialed = sipMediaServer.MinDigitsDialed;
					countryCityAreaCode.MaxDigitsDialed = sipMediaServer.MaxDigitsDialed;
					countryCityAreaCode.CountryCode = GetCountryCode(sipMediaServer.CountryRefID);
					countryCityAreaCode.AreaCityCode = GetAreaCityCode(sipMediaServer.AreaCodeID);
					countryCityAreaCode.LocalOfficeNumber = sipMediaServer.LocalOfficeNumber;
					// The success log casts the server to MediaServerBase.
					if (mCountryCityAreaCodeByMedia.TryAdd(sipMediaServer.ID, countryCityAreaCode))
					{
						Logger.Log(
							Level.Info, "E164PhoneNumberMgr - AddCountryCityAreaCode - Successfully added CountryCode [" +
							countryCityAreaCode.CountryCode + "] " +
							$" - AreaCode [{countryCityAreaCode.AreaCityCode}] - Media [{sipMediaServer.Name}" +
							$"  -  {(sipMediaServer as MediaServerBase).ID}]" +
							$" - MinDigitsDialed [{countryCityAreaCode.MinDigitsDialed}] - MaxDigitsDialed [{countryCityAreaCode.MaxDigitsDialed}]" +
							$" - LocalOfficeNumber [{countryCityAreaCode.LocalOfficeNumber}]");
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Gets the area city code by ID from the media.
		/// </summary>
		/// <param name="areaCityCodeID">The area city code identifier.</param>
		/// <returns></returns>
		private static string GetAreaCityCode(Guid areaCityCodeID)
		{
			// Returns an empty string when the command result or its areaCode is null, or when the
			// call throws.
			string areaCityCode = String.Empty;
			try
			{
				GetAreaCityCodeCommand areaCodeObject =
					Csla.DataPortal.Execute<GetAreaCityCodeCommand>(new GetAreaCityCodeCommand(areaCityCodeID));
				if (areaCodeObject != null && areaCodeObject.areaCode != null)
				{
					areaCityCode = areaCodeObject.areaCode.Code;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return areaCityCode;
		}

		/// <summary>
		/// Gets the country code by ID from the media.
		/// </summary>
		/// <param name="CountryRefID">The ID.</param>
		/// <returns></returns>
		private static string GetCountryCode(Guid CountryRefID)
		{
			// Returns an empty string when the country is not found or the lookup throws.
			string countryCode = string.Empty;
			try
			{
				Country country = Entity<Country>.GetByID(CountryRefID);
				if (country != null)
				{
					countryCode = country.CountryCode;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return countryCode;
		}

		/// <summary>
		/// Determines whether media server is for Anyware/UMS/MXVA.
		/// </summary>
		/// <param name="sipMediaServer">The sip media server.</param>
		/// <returns></returns>
		private static bool isUnifyPBX(SIPMediaServer sipMediaServer)
		{
			try
			{
				// Only the two Unify PBX types count. A null server is caught here and treated
				// as false.
				if (sipMediaServer.ServerType == PbxType.OpenScapeVoice || sipMediaServer.ServerType == PbxType.OpenScape4000)
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return false;
		}

		#endregion Private Static Methods
	}
}
