/*
 * Turns raw dialed numbers into location names and outbound call details for one media server's
 * dialing context. MatchNumber strips formatting, brings the number into a full international
 * digit string using the configured prefixes, country code, area code and digit-length limits, and
 * then traverses the shared LocationTree with it. GetOutboundFromPhoneNumber splits the matched
 * name at commas and resolves its last part as a country or region and the part before it as an
 * area, filling in IDs and a time zone. MatchInternal maps reporting numbers to extension names
 * from a list that is loaded once and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching
{
	internal class PhoneNumberMatcher : IPhoneNumberMatcher
	{
		/// <summary>
		/// IsHiddenNumber is true when MatchNumber returns exactly this string, whether as a tree
		/// name or as the unmatched input.
		/// </summary>
		internal const string cHiddenNumber = "0000000000";
		/// <summary>
		/// Matches any character other than digits, #, *, X, ? and -. A single such character makes
		/// AllCharactersAreValid false.
		/// </summary>
		private static readonly Regex cBadCharacterRegex = new Regex(@"[^0123456789#\*X\?-]");
		private static readonly object mLocker = new object();
		/// <summary>
		/// Loaded on first use and never reloaded, so extension changes made later are not seen.
		/// </summary>
		private static IList<ExtensionInfo> mExtensionInfos;

		private readonly List<string> mInternationlPrefixes;
		private readonly List<string> mNationlPrefixes;
		private readonly string mCountryCode;
		private readonly string mAreaCode;
		private readonly int mMinDigits;
		private readonly int mMaxDigits;
		private readonly Guid mMediaServerId;
		/// <summary>
		/// A number of mUIFNLength digits that starts with this prefix counts as complete in
		/// Normalize and gets no national handling or prefixing.
		/// </summary>
		private readonly string mUIFNPrefix = "800";
		private readonly int mUIFNLength = 11;

		public PhoneNumberMatcher(List<string> aInternationlPrefixes, List<string> aNationlPrefixes,
			string aCountryCode, string aAreaCode, int aMinDigits, int aMaxDigits, Guid aMediaServerId)
		{
			mInternationlPrefixes = aInternationlPrefixes;
			mNationlPrefixes = aNationlPrefixes;
			mCountryCode = aCountryCode;
			mAreaCode = aAreaCode;
			mMinDigits = aMinDigits;
			mMaxDigits = aMaxDigits;
			mMediaServerId = aMediaServerId;
		}

		/// <summary>
		/// Without a trunk number, only extensions on this matcher's media server qualify; with
		/// one, an extension on any server qualifies. When several extensions share the reporting
		/// number the first loaded wins, and when none do the input is returned.
		/// </summary>
		public string MatchInternal(string aNumber, string aTrunkReportingNumber)
		{
			bool lHasTrunk = IsTrunk(aTrunkReportingNumber);

			var lInfos = GetExtensions().Where(aExtension =>
				((!lHasTrunk) ? aExtension.MediaServerId == mMediaServerId : true)
				&& aExtension.Reporting == aNumber).ToList();

			if (lInfos.Count > 1)
			{
				Logger.Log(Level.Verbose, "{0} {1}", aNumber, aTrunkReportingNumber);
			}

			if (lInfos.Count > 0)
				return lInfos[0].Name;
			else
				return aNumber;
		}

		class ExtensionInfo
		{
			public ExtensionInfo(Extension aExtension)
			{
				Reporting = aExtension.Reporting;
				Name = aExtension.Name;
				MediaServerId = aExtension.MediaServerRefId;
			}
			public string Reporting { get; private set; }
			public string Name { get; private set; }
			public Guid MediaServerId { get; private set; }
		}

		public string MatchNumber(string aNumber)
		{
			// Only parentheses and spaces are removed here; dashes are removed in Normalize. A
			// number with any other character, such as a letter, is returned in this cleaned form
			// unless IsE164 accepts it.
			aNumber = aNumber.Replace("(", string.Empty).
					  Replace(")", string.Empty).
					  Replace(" ", string.Empty);

			if (AllCharactersAreValid(aNumber)
				||
				aNumber.IsE164())
			{
				// try matching - using named patterns
				DigitTree.DigitNode<string> lNamedPatterns = LocationTree.GetLocationTree();

				// A terminating root means the tree is empty. The warning is logged, but the
				// traversal still runs.
				if (lNamedPatterns.IsTerminating)
                {
					Logger.Log(Level.Warn, "{0} - LocationTree is empty", this);
				}


				string lMatchedName = lNamedPatterns.Traverse(Normalize(aNumber));

                if (!string.IsNullOrEmpty(lMatchedName))
                {
					return lMatchedName;
                }

			}
			return aNumber;
		}

		public bool IsHiddenNumber(string aNumber)
		{
			return MatchNumber(aNumber) == cHiddenNumber;
		}

		public OutboundPhoneNumber GetOutboundFromPhoneNumber(string aNumber, Guid aAreaCodeIdOfCaller, Func<string, IEnumerable<AreaCityCode>> aGetAreaCityCodesByName = null)
		{
			OutboundPhoneNumber lOutboundPhoneNumber = new OutboundPhoneNumber();

			// Example: a match of "Leeds,United Kingdom" gives country "United Kingdom" and area
			// "Leeds". An unmatched number yields a single component, the number itself.
			string[] lNameComponents = MatchNumber(aNumber).Split(',');
			string lCountryName = lNameComponents[lNameComponents.Length - 1];

			var lCountry = LookUpManager.CountryAll.Find(aCountry => aCountry.Name == lCountryName);
			if (lCountry == null)
			{
				// check to see if we have a regon
				var lRegion = LookUpManager.RegionAll.Find(aRegion => aRegion.Name == lCountryName);


				if (lRegion != null)
					lOutboundPhoneNumber.RegionId = lRegion.ID;


			}
			else
			{
				lOutboundPhoneNumber.RegionId = lCountry.RegionRefId;
				lOutboundPhoneNumber.CountryId = lCountry.ID;


				if (lNameComponents.Length >= 2)
				{
					string lAreaName = lNameComponents[lNameComponents.Length - 2];

					// Uses the supplied lookup when one is given, without filtering it by country;
					// otherwise queries areas with this name in this country.
					IEnumerable<AreaCityCode> matchingAreas = aGetAreaCityCodesByName?
						.Invoke(lAreaName) ??
						new AreaCityCodeCollection()
							.Where(AreaCityCode.Properties.Name, lAreaName)
							.Where(AreaCityCode.Properties.CountryRefId, lCountry.ID)
							.Load();

					// Leaves only the national part, so the leading digits that Substring drops
					// from Normalize's result are the country code it prepends.
					if (aNumber.IsE164())
                    {
							aNumber = aNumber.Substring(1 + lCountry.CountryCode.Length);
                    } 
					else if(!ShouldPrependCountryCode(aNumber) && aNumber.StartsWith(lCountry.CountryCode))
                    {
							aNumber = aNumber.Substring(lCountry.CountryCode.Length);
                    }


					string normalizedNumber = Normalize(aNumber).Substring(lCountry.CountryCode.Length);

					// The last candidate whose code prefixes the national number wins. Failing
					// that, the caller's own area is used if it is a candidate, and then the first
					// candidate.
					AreaCityCode lAreaCity = matchingAreas.LastOrDefault(c => normalizedNumber.StartsWith(c.Code));

					if (lAreaCity == null)
					{
						lAreaCity = matchingAreas.FirstOrDefault(area => area.ID == aAreaCodeIdOfCaller); //try exact match

						if (lAreaCity == null)
						{
							lAreaCity = matchingAreas.FirstOrDefault();
						}

					}




					if (lAreaCity != null)
					{
						lOutboundPhoneNumber.AreaCityId = lAreaCity.ID;
						lOutboundPhoneNumber.TimeZone = lAreaCity.TimeZoneId;
					}
					else if (lOutboundPhoneNumber.CountryId != Guid.Empty)
						lOutboundPhoneNumber.TimeZone = GetAreaTimeZoneId(lOutboundPhoneNumber.CountryId);
				}
				else if (lOutboundPhoneNumber.CountryId != Guid.Empty)
					lOutboundPhoneNumber.TimeZone = GetAreaTimeZoneId(lOutboundPhoneNumber.CountryId);
			}

			return lOutboundPhoneNumber;
		}

		private TimeZoneRegion GetAreaTimeZoneId(Guid countryId)
		{
			// Uses whichever area of the country the load returns first, and Eastern Standard Time
			// when the country has none.
			var lArea = new AreaCityCodeCollection().Where(AreaCityCode.Properties.CountryRefId, countryId).Load().FirstOrDefault();

			return (lArea != null) ? lArea.TimeZoneId : TimeZoneRegion.Eastern_Standard_Time;
		}

		private static IEnumerable<ExtensionInfo> GetExtensions()
		{
			if (mExtensionInfos == null)
				LoadExtensions();

			return mExtensionInfos;
		}

		private static void LoadExtensions()
		{
			lock (mLocker)
			{
				// Checked again under the lock so that concurrent first calls load the extensions
				// only once.
				if (mExtensionInfos == null)
				{
					ExtensionCollection lExtensions = new ExtensionCollection().Load();

					mExtensionInfos =
						(from lExtension in lExtensions
						 select new ExtensionInfo(lExtension))
							.ToList();

				}
			}
		}

		/// <summary>
		/// International prefixes are tested in turn against the already shortened number. E.164
		/// input with no earlier match loses its first character, and a UIFN also counts as
		/// matched. Example: with country code 1, area 416, min 7 and max 10, "555-1234" becomes
		/// "5551234", which has length 7 with min not equal to max, so the result is "14165551234".
		/// </summary>
		private string Normalize(string aNumber)
		{
			string lNumber = aNumber.Replace("-", "");

			bool lMatched = false;

			foreach (string lInternationlPrefix in mInternationlPrefixes)
			{
				if (lNumber.StartsWith(lInternationlPrefix))
				{
					lNumber = lNumber.Substring(lInternationlPrefix.Length);
					lMatched = true;
				}
				else if (aNumber.IsE164() && !lMatched)
                {
					lNumber = lNumber.Substring(1);
					lMatched = true;
				}
			}

			//UIFN does not require prefix
			if (lNumber.StartsWith(mUIFNPrefix) && lNumber.Length == mUIFNLength)
			{
				lMatched = true;
			}

			if (!lMatched)
			{
				foreach (string lNationlPrefix in mNationlPrefixes)
				{
					if (lNumber.StartsWith(lNationlPrefix))
						lNumber = lNumber.Substring(lNationlPrefix.Length);
				}

				if (ShouldPrependAreaCode(lNumber))
					lNumber = mCountryCode + mAreaCode + lNumber;
				else if (ShouldPrependCountryCode(lNumber))
					lNumber = mCountryCode + lNumber;
			}

			return lNumber;
		}

		private bool ShouldPrependCountryCode(string aNumber)
		{
			// Any length up to mMaxDigits qualifies, including zero. In Normalize this is tested
			// only when the area-code rule has not already applied.
			return (aNumber.Length <= mMaxDigits);
		}

		private bool ShouldPrependAreaCode(string aNumber)
		{
			int lNumberLength = aNumber.Length;

			// True when the length equals the minimum and the minimum differs from the maximum, or
			// when the length is at most the configured alternative minimum.
			return (((lNumberLength == mMinDigits) && (mMinDigits != mMaxDigits)) ||
					(lNumberLength <= Settings.Default.DefaultAlternativeMinDigits));
		}

		static private bool IsTrunk(string aTrunkReportingNumber) { return !string.IsNullOrEmpty(aTrunkReportingNumber); }

		static private bool AllCharactersAreValid(string aNumber)
		{
			return (!cBadCharacterRegex.IsMatch(aNumber));
		}
	}
}
