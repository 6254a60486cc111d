using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Csla;
using System.Text;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching {
  public static class PhoneNumberMatcherFactory {
    static readonly IDictionary<Guid, IPhoneNumberMatcher> mMatcherCache =
      new ConcurrentDictionary<Guid, IPhoneNumberMatcher>();

    public static bool IsNullMatcher(this IPhoneNumberMatcher matcher) {
      return matcher == null || matcher is NullMatcher;
    }

    public static IPhoneNumberMatcher GetFromCache(Guid aMediaServerId) {
      // Check then read on the concurrent dictionary is two separate steps; TryGetValue would do
      // the lookup in one.
      if (!mMatcherCache.ContainsKey(aMediaServerId)) {
        return null;
      }
      return mMatcherCache[aMediaServerId];
    }

    public static IPhoneNumberMatcher CreateFrom(Guid aMediaServerId, Func<Guid, AreaCityCode> aGetAreaCityCodeById = null) {
      return CreateFrom(MediaServerBase.GetByID(aMediaServerId), aGetAreaCityCodeById);
    }

    public static IPhoneNumberMatcher CreateFrom(IMediaServer aMediaServer, Func<Guid, AreaCityCode> aGetAreaCityCodeById = null) {
      return aMediaServer != null ? CreateFrom(aMediaServer.CountryRefID, aMediaServer.AreaCodeID, aMediaServer.MinDigitsDialed, aMediaServer.MaxDigitsDialed, aMediaServer.ID, aGetAreaCityCodeById) : CreateFrom((Country)null, (AreaCityCode)null, 0, 0, Guid.Empty);
    }

    public static IPhoneNumberMatcher CreateFrom(Guid aCountryId, Guid aAreaId, int aMinDigitsDialed, int aMaxDigitsDialed, Guid aMediaServerId, Func<Guid, AreaCityCode> aGetAreaCityCodeById = null) {
      // Passing a lookup delegate lets callers resolve area codes without AreaCityCode.GetByID;
      // the country is always loaded by id.
      return aGetAreaCityCodeById == null
        ? CreateFrom(Country.GetByID(aCountryId), AreaCityCode.GetByID(aAreaId), aMinDigitsDialed, aMaxDigitsDialed, aMediaServerId)
        : CreateFrom(Country.GetByID(aCountryId), aGetAreaCityCodeById(aAreaId), aMinDigitsDialed, aMaxDigitsDialed, aMediaServerId);
    }

    public static IPhoneNumberMatcher CreateFrom(Country aCountry, AreaCityCode aArea, int aMinDigitsDialed, int aMaxDigitsDialed, Guid aMediaServerId) {
      IPhoneNumberMatcher matcher;
      // Any missing country, area or server id yields a NullMatcher, not null, so callers should
      // test with IsNullMatcher.
      if (aCountry == null || aArea == null || aMediaServerId == Guid.Empty) {
        matcher = new NullMatcher();
      } else {
        matcher = new PhoneNumberMatcher(
          aCountry.InternationalDialingPrefixes,
          aCountry.NationalDialingPrefixes,
          aCountry.CountryCode,
          aArea.Code,
          aMinDigitsDialed,
          aMaxDigitsDialed,
          aMediaServerId
        );
      }
      // Every call overwrites the cached entry, including NullMatcher entries; when the server is
      // null or unknown the key is Guid.Empty, so all such lookups share one slot.
      mMatcherCache[aMediaServerId] = matcher;
      return matcher;
    }
    /// <summary>
    /// Combines the country code and phone number if a known country code is found in the ANI
    /// before the digits of the phone number. If no country code is found, or the phone number
    /// already starts with it, the phone number is returned unchanged.
    /// </summary>
    public static string GetPhoneNumberIncludingCountryCode(string ani, string phoneNumber, Token token) {
      var countryCodeNumber = new StringBuilder();
      var builder = new StringBuilder();
      var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
      var countries = LookUpManager.CountryAll;
      Logger.Log(Level.Debug, token, string.Format("{0} - ANI is {1} ", methodName, ani));
      var indexOfPN = 0;
      var extensions = new ExtensionCollection()
        .Where(Extension.Properties.Reporting, ani)
        .Load();
      // Extensions are loaded by the ANI as the reporting value; a match means the caller is an
      // internal port, so the number is returned without a country code.
      if (!extensions.Any(x => x.Reporting == ani.ToString())) {
        foreach (var character in ani.ToCharArray()) {
          countryCodeNumber.Append(character);
          // characters of the ANI that differ from the phone number at the current position are collected as a possible country code
          if (indexOfPN >= phoneNumber.Length || phoneNumber[indexOfPN] != character) {
            //check if the country code exists in the countrycollection that we have stored
            var codeExists = countries.Count(c => c.CountryCode == countryCodeNumber.ToString()) >= 1;
            if (codeExists) {
              //we found the country code within the ANI so break out and append the telephone number to the country code and return it
              Logger.Log(Level.Debug, token, string.Format("{0} - Found country code within the ANI which is {1} ", methodName, countryCodeNumber.ToString()));
              // Stops the country code being added twice when phoneNumber already begins with it.
              if (phoneNumber.StartsWith(countryCodeNumber.ToString()) == false) {
                builder.Append(countryCodeNumber.ToString());
              }

              // Only the first prefix of the ANI that equals a known country code is used; if none
              // is found, builder stays empty and the number is returned unchanged.
              break;
            }
          } else {
            indexOfPN++;
          }
        }
      } else {
        Logger.Log(Level.Debug, token, string.Format("{0} - ANI is a valid port which means this call was made internally", methodName));
      }


      builder.Append(phoneNumber);
      return builder.ToString();
    }
  }
}
