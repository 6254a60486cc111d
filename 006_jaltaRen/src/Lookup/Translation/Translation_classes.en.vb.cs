/*
 * Translates numeric lookup codes into localized display strings. Each subclass fills m_ResKeys in
 * LoadHashTable with pairs of code and resource id. The TranslatorBase constructor then picks a
 * ResourceManager for the requested language in LoadResFile, and in LoadCachedResources reads
 * every mapped id once into m_CachedResources. Lookups by code, for one value or across a
 * DataTable, read that cache and return placeholder text instead of throwing when a code or string
 * is absent. Weekdays also accepts day names as keys, so it replaces the caching and table methods
 * with versions that handle string keys.
 */
using System;
using System.Collections;
using System.Data;
using System.Resources;

namespace jaltaRen.Lookup.Translation
{
	/// <summary>
	/// Codes 0 to 4 read consecutive resource ids 954 to 958; any other code yields the MISSING
	/// RESOURCE placeholder.
	/// </summary>
	public class SQLServerEditions : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 954);
			base.m_ResKeys.Add(1, 955);
			base.m_ResKeys.Add(2, 956);
			base.m_ResKeys.Add(3, 957);
			base.m_ResKeys.Add(4, 958);
		}

		public SQLServerEditions(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Code 0 reads resource 386, the same id Weekdays and WeekdaysShortName use for their code 0;
	/// codes 1 to 8 read ids 202 to 209, and codes 9 and 10 jump to 600 and 976.
	/// </summary>
	public class States : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 386);
			base.m_ResKeys.Add(1, 202);
			base.m_ResKeys.Add(2, 203);
			base.m_ResKeys.Add(3, 204);
			base.m_ResKeys.Add(4, 205);
			base.m_ResKeys.Add(5, 206);
			base.m_ResKeys.Add(6, 207);
			base.m_ResKeys.Add(7, 208);
			base.m_ResKeys.Add(8, 209);
			base.m_ResKeys.Add(9, 600);
			base.m_ResKeys.Add(10, 976);
		}

		public States(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Codes 0 to 4 read ids 1020 to 1024, directly after the five ids TimeEventTypes uses for the
	/// same codes.
	/// </summary>
	public class TimeEventTypeLetters : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 1020);
			base.m_ResKeys.Add(1, 1021);
			base.m_ResKeys.Add(2, 1022);
			base.m_ResKeys.Add(3, 1023);
			base.m_ResKeys.Add(4, 1024);
		}

		public TimeEventTypeLetters(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	public class TimeEventTypes : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 1015);
			base.m_ResKeys.Add(1, 1016);
			base.m_ResKeys.Add(2, 1017);
			base.m_ResKeys.Add(3, 1018);
			base.m_ResKeys.Add(4, 1019);
		}

		public TimeEventTypes(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Codes start at 1, so code 0 is unmapped and returns the placeholder; codes 1 to 10 read ids
	/// 210 to 219 and codes 11 to 18 continue at 936 to 943.
	/// </summary>
	public class Timespans : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(1, 210);
			base.m_ResKeys.Add(2, 211);
			base.m_ResKeys.Add(3, 212);
			base.m_ResKeys.Add(4, 213);
			base.m_ResKeys.Add(5, 214);
			base.m_ResKeys.Add(6, 215);
			base.m_ResKeys.Add(7, 216);
			base.m_ResKeys.Add(8, 217);
			base.m_ResKeys.Add(9, 218);
			base.m_ResKeys.Add(10, 219);
			base.m_ResKeys.Add(11, 936);
			base.m_ResKeys.Add(12, 937);
			base.m_ResKeys.Add(13, 938);
			base.m_ResKeys.Add(14, 939);
			base.m_ResKeys.Add(15, 940);
			base.m_ResKeys.Add(16, 941);
			base.m_ResKeys.Add(17, 942);
			base.m_ResKeys.Add(18, 943);
		}

		public Timespans(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Every mapped code n, from 1 to 74, reads resource id n + 219, so code 1 reads 220 and code
	/// 74 reads 293; code 0 and codes above 74 are unmapped.
	/// </summary>
	public class Timezones : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(1, 220);
			base.m_ResKeys.Add(2, 221);
			base.m_ResKeys.Add(3, 222);
			base.m_ResKeys.Add(4, 223);
			base.m_ResKeys.Add(5, 224);
			base.m_ResKeys.Add(6, 225);
			base.m_ResKeys.Add(7, 226);
			base.m_ResKeys.Add(8, 227);
			base.m_ResKeys.Add(9, 228);
			base.m_ResKeys.Add(10, 229);
			base.m_ResKeys.Add(11, 230);
			base.m_ResKeys.Add(12, 231);
			base.m_ResKeys.Add(13, 232);
			base.m_ResKeys.Add(14, 233);
			base.m_ResKeys.Add(15, 234);
			base.m_ResKeys.Add(16, 235);
			base.m_ResKeys.Add(17, 236);
			base.m_ResKeys.Add(18, 237);
			base.m_ResKeys.Add(19, 238);
			base.m_ResKeys.Add(20, 239);
			base.m_ResKeys.Add(21, 240);
			base.m_ResKeys.Add(22, 241);
			base.m_ResKeys.Add(23, 242);
			base.m_ResKeys.Add(24, 243);
			base.m_ResKeys.Add(25, 244);
			base.m_ResKeys.Add(26, 245);
			base.m_ResKeys.Add(27, 246);
			base.m_ResKeys.Add(28, 247);
			base.m_ResKeys.Add(29, 248);
			base.m_ResKeys.Add(30, 249);
			base.m_ResKeys.Add(31, 250);
			base.m_ResKeys.Add(32, 251);
			base.m_ResKeys.Add(33, 252);
			base.m_ResKeys.Add(34, 253);
			base.m_ResKeys.Add(35, 254);
			base.m_ResKeys.Add(36, 255);
			base.m_ResKeys.Add(37, 256);
			base.m_ResKeys.Add(38, 257);
			base.m_ResKeys.Add(39, 258);
			base.m_ResKeys.Add(40, 259);
			base.m_ResKeys.Add(41, 260);
			base.m_ResKeys.Add(42, 261);
			base.m_ResKeys.Add(43, 262);
			base.m_ResKeys.Add(44, 263);
			base.m_ResKeys.Add(45, 264);
			base.m_ResKeys.Add(46, 265);
			base.m_ResKeys.Add(47, 266);
			base.m_ResKeys.Add(48, 267);
			base.m_ResKeys.Add(49, 268);
			base.m_ResKeys.Add(50, 269);
			base.m_ResKeys.Add(51, 270);
			base.m_ResKeys.Add(52, 271);
			base.m_ResKeys.Add(53, 272);
			base.m_ResKeys.Add(54, 273);
			base.m_ResKeys.Add(55, 274);
			base.m_ResKeys.Add(56, 275);
			base.m_ResKeys.Add(57, 276);
			base.m_ResKeys.Add(58, 277);
			base.m_ResKeys.Add(59, 278);
			base.m_ResKeys.Add(60, 279);
			base.m_ResKeys.Add(61, 280);
			base.m_ResKeys.Add(62, 281);
			base.m_ResKeys.Add(63, 282);
			base.m_ResKeys.Add(64, 283);
			base.m_ResKeys.Add(65, 284);
			base.m_ResKeys.Add(66, 285);
			base.m_ResKeys.Add(67, 286);
			base.m_ResKeys.Add(68, 287);
			base.m_ResKeys.Add(69, 288);
			base.m_ResKeys.Add(70, 289);
			base.m_ResKeys.Add(71, 290);
			base.m_ResKeys.Add(72, 291);
			base.m_ResKeys.Add(73, 292);
			base.m_ResKeys.Add(74, 293);
		}

		public Timezones(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// A subclass supplies only LoadHashTable and passes the language to the public constructor,
	/// which performs the whole load.
	/// </summary>
	public abstract class TranslatorBase
	{
		/// <summary>
		/// Maps code to resource id; the keys are boxed ints except the day names Weekdays adds,
		/// and each value is a boxed int that is converted to text to form the resource name.
		/// </summary>
		protected Hashtable m_ResKeys;
		/// <summary>
		/// Maps code to resolved string and is filled once at construction; a value is null where
		/// GetString found no string for the id.
		/// </summary>
		protected Hashtable m_CachedResources;
		protected jaltaRen.Lookup.Languages m_Language;
		protected System.Resources.ResourceManager m_ResMan;

		/// <summary>
		/// Runs from the base constructor before the subclass constructor body, so an override must
		/// not depend on anything that body sets. Adding the same code twice makes Hashtable.Add
		/// throw ArgumentException during construction.
		/// </summary>
		protected abstract void LoadHashTable();

		/// <summary>
		/// Leaves every field null; a translator built this way answers both base
		/// getSingleStringValueForKey overloads with "Bad initialization of resource manager".
		/// </summary>
		protected TranslatorBase()
		{
		}

		public TranslatorBase(jaltaRen.Lookup.Languages eLanguage)
		{
			m_ResKeys = new Hashtable();
			// m_ResKeys is still empty here, so the cache starts with no preset capacity and grows
			// as entries are added.
			m_CachedResources = new Hashtable(m_ResKeys.Count);
			m_Language = eLanguage;
			// The order matters: the map must be filled and the resource manager created before
			// LoadCachedResources walks the map and calls GetString.
			LoadHashTable();
			LoadResFile();
			LoadCachedResources();
		}

		protected virtual void LoadCachedResources()
		{
			// The int loop variable unboxes each key, so a string key would throw
			// InvalidCastException, which is why Weekdays overrides this method. Each resource
			// name is the id as text; Timezones code 1, for example, looks up "220". If no
			// resource set exists for the base name, GetString throws
			// MissingManifestResourceException and the constructor fails.
			foreach (int iKey in m_ResKeys.Keys)
			{
				m_CachedResources.Add(iKey, m_ResMan.GetString(Convert.ToString(m_ResKeys[iKey])));
			}
		}

		/// <summary>
		/// Takes a resource id, not a code, and skips both m_ResKeys and the cache, so
		/// GetSingleValueFromResFile(220) reads the same resource as Timezones code 1.
		/// </summary>
		protected string GetSingleValueFromResFile(int iKey)
		{
			return m_ResMan.GetString(Convert.ToString(iKey));
		}

		public virtual bool ContainsKey(string Key)
		{
			// The keys added by most subclasses are boxed ints, and a string never equals a boxed
			// int in a Hashtable, so a numeric string is also tried as an int key. String keys
			// such as those in Weekdays match directly.
			int iKey;
			return m_ResKeys.ContainsKey(Key) || (int.TryParse(Key, out iKey) && m_ResKeys.ContainsKey(iKey));
		}

		protected void LoadResFile()
		{
			string sLang;
			// Both UK and US English load the English set, and any unlisted language falls back to it
			// too, so a new language never fails here, it only shows English until a case is
			// added.
			switch (m_Language)
			{
				case jaltaRen.Lookup.Languages.English_UnitedKingdom:
				case jaltaRen.Lookup.Languages.English_UnitedStates:
					sLang = "LookupEx.en";
					break;
				case jaltaRen.Lookup.Languages.Dutch_TheNetherlands:
					sLang = "LookupEx.nl";
					break;
				case jaltaRen.Lookup.Languages.French_Canada:
					sLang = "LookupEx.fr-CA";
					break;
				case jaltaRen.Lookup.Languages.Spanish_Spain:
					sLang = "LookupEx.es-ES";
					break;
				case jaltaRen.Lookup.Languages.German_Germany:
					sLang = "LookupEx.de-DE";
					break;
				case jaltaRen.Lookup.Languages.Italian_Italy:
					sLang = "LookupEx.it-IT";
					break;
				case jaltaRen.Lookup.Languages.French_France:
					sLang = "LookupEx.fr-FR";
					break;
				case jaltaRen.Lookup.Languages.Spanish_Chile:
					sLang = "LookupEx.es-CL";
					break;
				case jaltaRen.Lookup.Languages.Chinese_Simplified:
					sLang = "LookupEx.zh-CN";
					break;
				case jaltaRen.Lookup.Languages.Portuguese_Brazil:
					sLang = "LookupEx.pt-BR";
					break;
				case jaltaRen.Lookup.Languages.Russian_Russia:
					sLang = "LookupEx.ru-RU";
					break;
				case jaltaRen.Lookup.Languages.Norwegian_Norway:
					sLang = "LookupEx.nb-NO";
					break;
				case jaltaRen.Lookup.Languages.Swedish_Sweden:
					sLang = "LookupEx.sv-SE";
					break;
				default:
					sLang = "LookupEx.en";
					break;
			}
			// The base name is the namespace prefix plus sLang, for example
			// "jaltaRen.Framework.ContactCenterManagement.LookupEx.nl" for Dutch_TheNetherlands. Creating the
			// manager does not check that the resource exists; a wrong name surfaces only when
			// GetString is first called.
			m_ResMan = new System.Resources.ResourceManager("jaltaRen.Framework.ContactCenterManagement." + sLang, System.Reflection.Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Writes the value column of every row in place and returns the same table instance. Each
		/// key must be something Convert.ToInt32 accepts, because a DBNull or non-numeric text
		/// throws, and the value column must accept a string.
		/// </summary>
		public virtual DataTable replaceDataTableColumnValue(string sKeyFieldName, string sValueFieldName, DataTable MyDataTable)
		{
			foreach (DataRow row in MyDataTable.Rows)
			{
				row[sValueFieldName] = getSingleStringValueForKey(Convert.ToInt32(row[sKeyFieldName]));
			}
			return MyDataTable;
		}

		/// <summary>
		/// Gives one of three results. A mapped code whose resource was found returns the cached
		/// string. An unmapped code, or one whose resource was absent, returns MISSING RESOURCE
		/// text naming the code and the language enum name. A cache that was never built returns a
		/// fixed error text. For example, Timespans code 0 gives "MISSING RESOURCE id:0 lang:"
		/// followed by the language name; the id shown is the code, not the resource id.
		/// </summary>
		public string getSingleStringValueForKey(int iKey)
		{
			string needsResources;
			if (m_CachedResources != null)
			{
				// The key is boxed as an int, so it matches the int keys LoadCachedResources
				// stored; the null check covers resources that GetString did not find.
				if (m_CachedResources.ContainsKey(iKey) && m_CachedResources[iKey] != null)
				{
					needsResources = m_CachedResources[iKey].ToString();
				}
				else
				{
					needsResources = string.Format("MISSING RESOURCE id:{0} lang:{1}", iKey, m_Language.ToString());
				}
			}
			else
			{
				needsResources = "Bad initialization of resource manager";
			}
			return needsResources;
		}

		/// <summary>
		/// The same lookup for a translator whose codes are names (SummaryCoverageNames, Weekdays).
		/// </summary>
		public string getSingleStringValueForKey(string sKey)
		{
			if (m_CachedResources == null)
			{
				return "Bad initialization of resource manager";
			}
			// For translators keyed by ints this never matches, because a string never equals a
			// boxed int, so getSingleStringValueForKey("1") on TrueOrFalse returns the MISSING
			// RESOURCE text.
			if (m_CachedResources.ContainsKey(sKey) && m_CachedResources[sKey] != null)
			{
				return m_CachedResources[sKey].ToString();
			}
			return string.Format("MISSING RESOURCE id:{0} lang:{1}", sKey, m_Language.ToString());
		}
	}

	/// <summary>
	/// Code 0 reads id 2094 and code 1 reads 2093, so here the ids run opposite to the codes.
	/// </summary>
	public class TrueOrFalse : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 2094);
			base.m_ResKeys.Add(1, 2093);
		}

		public TrueOrFalse(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Code 0 reads id 326, shared with code 0 of WallboardRunningState and WallSignJustification;
	/// codes 1 to 6 read 547 to 552, just below the 553 to 557 range WallboardRunningState uses.
	/// </summary>
	public class WallboardMessagePlayingTypes : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 326);
			base.m_ResKeys.Add(1, 547);
			base.m_ResKeys.Add(2, 548);
			base.m_ResKeys.Add(3, 549);
			base.m_ResKeys.Add(4, 550);
			base.m_ResKeys.Add(5, 551);
			base.m_ResKeys.Add(6, 552);
		}

		public WallboardMessagePlayingTypes(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	public class WallboardRunningState : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 326);
			base.m_ResKeys.Add(1, 553);
			base.m_ResKeys.Add(2, 554);
			base.m_ResKeys.Add(3, 555);
			base.m_ResKeys.Add(4, 556);
			base.m_ResKeys.Add(5, 557);
		}

		public WallboardRunningState(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Codes 0 to 7 read 294 to 301 and codes 8 to 17 read 569 to 578, but code 18 reads the lower
	/// id 545 and code 19 reads 944, so the ids do not follow the codes.
	/// </summary>
	public class WallSignACDVariableTypes : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 294);
			base.m_ResKeys.Add(1, 295);
			base.m_ResKeys.Add(2, 296);
			base.m_ResKeys.Add(3, 297);
			base.m_ResKeys.Add(4, 298);
			base.m_ResKeys.Add(5, 299);
			base.m_ResKeys.Add(6, 300);
			base.m_ResKeys.Add(7, 301);
			base.m_ResKeys.Add(8, 569);
			base.m_ResKeys.Add(9, 570);
			base.m_ResKeys.Add(10, 571);
			base.m_ResKeys.Add(11, 572);
			base.m_ResKeys.Add(12, 573);
			base.m_ResKeys.Add(13, 574);
			base.m_ResKeys.Add(14, 575);
			base.m_ResKeys.Add(15, 576);
			base.m_ResKeys.Add(16, 577);
			base.m_ResKeys.Add(17, 578);
			base.m_ResKeys.Add(18, 545);
			base.m_ResKeys.Add(19, 944);
		}

		public WallSignACDVariableTypes(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	public class WallSignColor : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 302);
			base.m_ResKeys.Add(1, 303);
			base.m_ResKeys.Add(2, 304);
			base.m_ResKeys.Add(3, 305);
			base.m_ResKeys.Add(4, 306);
			base.m_ResKeys.Add(5, 307);
			base.m_ResKeys.Add(6, 308);
			base.m_ResKeys.Add(7, 309);
		}

		public WallSignColor(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Codes 1 to 16 read ids 310 to 325; code 0 is unmapped.
	/// </summary>
	public class WallSignDisplayMode : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(1, 310);
			base.m_ResKeys.Add(2, 311);
			base.m_ResKeys.Add(3, 312);
			base.m_ResKeys.Add(4, 313);
			base.m_ResKeys.Add(5, 314);
			base.m_ResKeys.Add(6, 315);
			base.m_ResKeys.Add(7, 316);
			base.m_ResKeys.Add(8, 317);
			base.m_ResKeys.Add(9, 318);
			base.m_ResKeys.Add(10, 319);
			base.m_ResKeys.Add(11, 320);
			base.m_ResKeys.Add(12, 321);
			base.m_ResKeys.Add(13, 322);
			base.m_ResKeys.Add(14, 323);
			base.m_ResKeys.Add(15, 324);
			base.m_ResKeys.Add(16, 325);
		}

		public WallSignDisplayMode(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Each code n from 1 to 18 reads id 2000 + n.
	/// </summary>
	public class WallSignEffect : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(1, 2001);
			base.m_ResKeys.Add(2, 2002);
			base.m_ResKeys.Add(3, 2003);
			base.m_ResKeys.Add(4, 2004);
			base.m_ResKeys.Add(5, 2005);
			base.m_ResKeys.Add(6, 2006);
			base.m_ResKeys.Add(7, 2007);
			base.m_ResKeys.Add(8, 2008);
			base.m_ResKeys.Add(9, 2009);
			base.m_ResKeys.Add(10, 2010);
			base.m_ResKeys.Add(11, 2011);
			base.m_ResKeys.Add(12, 2012);
			base.m_ResKeys.Add(13, 2013);
			base.m_ResKeys.Add(14, 2014);
			base.m_ResKeys.Add(15, 2015);
			base.m_ResKeys.Add(16, 2016);
			base.m_ResKeys.Add(17, 2017);
			base.m_ResKeys.Add(18, 2018);
		}

		public WallSignEffect(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	public class WallSignJustification : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 326);
			base.m_ResKeys.Add(1, 327);
			base.m_ResKeys.Add(2, 328);
			base.m_ResKeys.Add(3, 329);
		}

		public WallSignJustification(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Each code n from 1 to 25 reads id n + 329, so code 1 reads 330 and code 25 reads 354.
	/// </summary>
	public class WallSignMiscDisplayMode : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(1, 330);
			base.m_ResKeys.Add(2, 331);
			base.m_ResKeys.Add(3, 332);
			base.m_ResKeys.Add(4, 333);
			base.m_ResKeys.Add(5, 334);
			base.m_ResKeys.Add(6, 335);
			base.m_ResKeys.Add(7, 336);
			base.m_ResKeys.Add(8, 337);
			base.m_ResKeys.Add(9, 338);
			base.m_ResKeys.Add(10, 339);
			base.m_ResKeys.Add(11, 340);
			base.m_ResKeys.Add(12, 341);
			base.m_ResKeys.Add(13, 342);
			base.m_ResKeys.Add(14, 343);
			base.m_ResKeys.Add(15, 344);
			base.m_ResKeys.Add(16, 345);
			base.m_ResKeys.Add(17, 346);
			base.m_ResKeys.Add(18, 347);
			base.m_ResKeys.Add(19, 348);
			base.m_ResKeys.Add(20, 349);
			base.m_ResKeys.Add(21, 350);
			base.m_ResKeys.Add(22, 351);
			base.m_ResKeys.Add(23, 352);
			base.m_ResKeys.Add(24, 353);
			base.m_ResKeys.Add(25, 354);
		}

		public WallSignMiscDisplayMode(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	public class WallSignPosition : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(1, 355);
			base.m_ResKeys.Add(2, 356);
			base.m_ResKeys.Add(3, 357);
			base.m_ResKeys.Add(4, 358);
		}

		public WallSignPosition(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Each code n from 1 to 17 reads id n + 358.
	/// </summary>
	public class WallSignSpecialDisplayMode : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(1, 359);
			base.m_ResKeys.Add(2, 360);
			base.m_ResKeys.Add(3, 361);
			base.m_ResKeys.Add(4, 362);
			base.m_ResKeys.Add(5, 363);
			base.m_ResKeys.Add(6, 364);
			base.m_ResKeys.Add(7, 365);
			base.m_ResKeys.Add(8, 366);
			base.m_ResKeys.Add(9, 367);
			base.m_ResKeys.Add(10, 368);
			base.m_ResKeys.Add(11, 369);
			base.m_ResKeys.Add(12, 370);
			base.m_ResKeys.Add(13, 371);
			base.m_ResKeys.Add(14, 372);
			base.m_ResKeys.Add(15, 373);
			base.m_ResKeys.Add(16, 374);
			base.m_ResKeys.Add(17, 375);
		}

		public WallSignSpecialDisplayMode(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Only codes 2, 3 and 5 are mapped; codes 0, 1 and 4 return the MISSING RESOURCE placeholder.
	/// </summary>
	public class WallSignVariableSourceType : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(2, 376);
			base.m_ResKeys.Add(3, 377);
			base.m_ResKeys.Add(5, 378);
		}

		public WallSignVariableSourceType(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	/// <summary>
	/// Holds two key sets over the same ids, int codes and English day names, so code 1 and
	/// "Sunday" both read 379 and code 7 and "Saturday" both read 385; code 0 reads 386 as States
	/// code 0 does.
	/// </summary>
	public class Weekdays : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			base.m_ResKeys.Add(0, 386);
			base.m_ResKeys.Add(1, 379);
			base.m_ResKeys.Add(2, 380);
			base.m_ResKeys.Add(3, 381);
			base.m_ResKeys.Add(4, 382);
			base.m_ResKeys.Add(5, 383);
			base.m_ResKeys.Add(6, 384);
			base.m_ResKeys.Add(7, 385);
			base.m_ResKeys.Add("Sunday", 379);
			base.m_ResKeys.Add("Monday", 380);
			base.m_ResKeys.Add("Tuesday", 381);
			base.m_ResKeys.Add("Wednesday", 382);
			base.m_ResKeys.Add("Thursday", 383);
			base.m_ResKeys.Add("Friday", 384);
			base.m_ResKeys.Add("Saturday", 385);
		}

		public Weekdays(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}

		/// <summary>
		/// The key column must hold day names because of the string cast, so an int code or a
		/// DBNull throws InvalidCastException. As an override it also runs when called through a
		/// TranslatorBase reference.
		/// </summary>
		public override DataTable replaceDataTableColumnValue(string sKeyFieldName, string sValueFieldName, DataTable MyDataTable)
		{
			foreach (DataRow row in MyDataTable.Rows)
			{
				row[sValueFieldName] = getSingleStringValueForKey((string)row[sKeyFieldName]);
			}
			return MyDataTable;
		}

		protected override void LoadCachedResources()
		{
			// Iterates the keys as object, so the int codes and the day names are both cached
			// under their original key type.
			foreach (object key in m_ResKeys.Keys)
			{
				m_CachedResources.Add(key, m_ResMan.GetString(Convert.ToString(m_ResKeys[key])));
			}
		}

		/// <summary>
		/// Has the same signature as the base method and so hides it: calls through a Weekdays
		/// reference, including the one in replaceDataTableColumnValue above, land here, while
		/// calls through a TranslatorBase reference use the base version with its placeholder
		/// texts. Here an unknown name, or one whose resource was not found, makes ToString throw
		/// NullReferenceException.
		/// </summary>
		public string getSingleStringValueForKey(string key)
		{
			return m_CachedResources[key].ToString();
		}
	}

	public class WeekdaysShortName : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			// Code 0 reads 386 as in Weekdays and codes 1 to 7 read 408 to 414, but there are no
			// name keys.
			base.m_ResKeys.Add(0, 386);
			base.m_ResKeys.Add(1, 408);
			base.m_ResKeys.Add(2, 409);
			base.m_ResKeys.Add(3, 410);
			base.m_ResKeys.Add(4, 411);
			base.m_ResKeys.Add(5, 412);
			base.m_ResKeys.Add(6, 413);
			base.m_ResKeys.Add(7, 414);
		}

		public WeekdaysShortName(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}

	public class YesOrNo : TranslatorBase
	{
		protected override void LoadHashTable()
		{
			// As in TrueOrFalse, code 0 reads the higher id, 975, and code 1 reads 974.
			base.m_ResKeys.Add(0, 975);
			base.m_ResKeys.Add(1, 974);
		}

		public YesOrNo(jaltaRen.Lookup.Languages eLanguage) : base(eLanguage)
		{
		}
	}
}
