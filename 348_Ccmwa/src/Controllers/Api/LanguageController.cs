/*
 * Serves the language settings the web client needs for its editor, its spellchecker and an
 * employee's culture. The constructor builds a map from culture names to editor language codes. It
 * takes every culture that has a satellite resource folder beside the executing assembly, adds
 * four fixed cultures, and translates each name through GetEditorLanguageByCulture.
 * getEditorLanguage and getEmployeeCultureAndLanguage read that map and fall back to "en". The
 * employee actions resolve an agent ID to its Agent, then to its Employee, then to a language
 * code, and use the "defaultCulture" app setting whenever a step in that chain fails.
 */
using jaltaRen.Framework.Common.Collections;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Http;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;

namespace Ccmwa.Controllers.Api
{
	public class LanguageController : ApiController
	{
		/// <summary>
		/// Keys are culture names such as "en-GB", and values are editor codes such as "en_GB". It
		/// is built again for each controller instance.
		/// </summary>
		private Dictionary<string, string> _editorLanguages;

		public LanguageController()
		{
			string langFolder = HttpContext.Current.Server.MapPath("~/Scripts/tinymce/langs");
			try
			{
				// This check only logs: an empty or unreadable langs folder does not stop
				// construction and does not change the map.
				if (CollectionUtil.IsNullOrEmpty(Directory.EnumerateFiles(langFolder, "*.js", SearchOption.TopDirectoryOnly)))
				{
					Logger.Log(Level.Warning, "No .js files found at {0}", langFolder);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			List<CultureInfo> list;
			{
				list = new List<CultureInfo>();
				// The satellite file name comes from the assembly's own file name, so an assembly
				// file "X.dll" needs "X.resources.dll" in a folder named after the culture.
				string resourceFileName = Path.GetFileNameWithoutExtension(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath) + ".resources.dll";
				DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath));
				// Joins all known cultures to the subfolders of the assembly's directory by IETF
				// tag. A culture is kept only when its folder contains that satellite file.
				list.AddRange(from joined in CultureInfo.GetCultures(CultureTypes.AllCultures).Join(directoryInfo.GetDirectories(), (CultureInfo culture) => culture.IetfLanguageTag, (DirectoryInfo folder) => folder.Name, (CultureInfo culture, DirectoryInfo folder) => new
					{
						culture,
						folder
					})
					where joined.folder.GetFiles(resourceFileName).Any()
					select joined.culture);
			}
			// These four cultures are added whether or not resources exist for them. If a resource
			// folder also matches one of them, the map below keeps a single entry for that name.
			list.Add(new CultureInfo("en-CA"));
			list.Add(new CultureInfo("en-US"));
			list.Add(new CultureInfo("en-GB"));
			list.Add(new CultureInfo("nl-NL"));
			// A CultureNotFoundException for one culture is logged and leaves that culture out,
			// and the remaining cultures are still added.
			this._editorLanguages = new Dictionary<string, string>();
			foreach (CultureInfo culture2 in list)
			{
				// A duplicate culture name overwrites its entry with the same editor language.
				try
				{
					this._editorLanguages[culture2.Name] = LanguageController.GetEditorLanguageByCulture(culture2);
				}
				catch (CultureNotFoundException ex2)
				{
					Logger.Log(ex2);
				}
			}
		}

		/// <summary>
		/// Compares the trimmed culture name ordinally, and the first matching branch wins. For
		/// example, "fr-CA" gives "fr_FR", "nn-NO" gives "nb_NO", and an unlisted name such as
		/// "ja-JP" keeps the default "en".
		/// </summary>
		private static string GetEditorLanguageByCulture(CultureInfo culture)
		{
			string text = "en";
			string text2 = culture.Name.Trim();
			if (text2.Equals("da", StringComparison.InvariantCulture) || text2.Equals("da-DK", StringComparison.InvariantCulture))
			{
				text = "da";
			}
			else if (text2.Equals("de", StringComparison.InvariantCulture) || text2.Equals("de-DE", StringComparison.InvariantCulture))
			{
				text = "de";
			}
			else if (text2.Equals("en", StringComparison.InvariantCulture) || text2.Equals("en-US", StringComparison.InvariantCulture))
			{
				// "en" and "en-US" map to plain "en", while "en-CA" and "en-GB" keep their own
				// regional codes.
				text = "en";
			}
			else if (text2.Equals("en-CA", StringComparison.InvariantCulture))
			{
				text = "en_CA";
			}
			else if (text2.Equals("en-GB", StringComparison.InvariantCulture))
			{
				text = "en_GB";
			}
			else if (text2.Equals("es-CL", StringComparison.InvariantCulture) || text2.Equals("es-ES", StringComparison.InvariantCulture))
			{
				text = "es";
			}
			else if (text2.Equals("fr-CA", StringComparison.InvariantCulture) || text2.Equals("fr-FR", StringComparison.InvariantCulture))
			{
				text = "fr_FR";
			}
			else if (text2.Equals("it", StringComparison.InvariantCulture) || text2.Equals("it-IT", StringComparison.InvariantCulture))
			{
				text = "it";
			}
			else if (text2.Equals("no", StringComparison.InvariantCulture) || text2.Equals("nb-NO", StringComparison.InvariantCulture) || text2.Equals("nn-NO", StringComparison.InvariantCulture))
			{
				text = "nb_NO";
			}
			else if (text2.Equals("nl", StringComparison.InvariantCulture) || text2.Equals("nl-NL", StringComparison.InvariantCulture))
			{
				text = "nl";
			}
			else if (text2.Equals("pt-BR", StringComparison.InvariantCulture))
			{
				text = "pt_BR";
			}
			else if (text2.Equals("pt-PT", StringComparison.InvariantCulture))
			{
				text = "pt_PT";
			}
			else if (text2.Equals("ru", StringComparison.InvariantCulture) || text2.Equals("ru-RU", StringComparison.InvariantCulture))
			{
				text = "ru";
			}
			else if (text2.Equals("sv", StringComparison.InvariantCulture) || text2.Equals("sv-SE", StringComparison.InvariantCulture))
			{
				text = "sv_SE";
			}
			else if (text2.Equals("zh-CN", StringComparison.InvariantCulture))
			{
				text = "zh_CN";
			}
			else if (text2.Equals("zh-TW", StringComparison.InvariantCulture))
			{
				text = "zh_TW";
			}
			return text;
		}

		[HttpGet]
		[ActionName("spellcheckLanguages")]
		public Dictionary<string, string> getSpellcheckLanguages()
		{
			// A fixed set of spellchecker codes with localised display names, built independently
			// of the cultures found by the constructor.
			return new Dictionary<string, string>
			{
				{
					"de",
					Ccmwa.Properties.Resources.German
				},
				{
					"en",
					Ccmwa.Properties.Resources.English
				},
				{
					"en_CA",
					Ccmwa.Properties.Resources.EnglishCanada
				},
				{
					"en_GB",
					Ccmwa.Properties.Resources.EnglishUnitedKingdom
				},
				{
					"es",
					Ccmwa.Properties.Resources.Spanish
				},
				{
					"fr_FR",
					Ccmwa.Properties.Resources.FrenchFrance
				},
				{
					"it",
					Ccmwa.Properties.Resources.Italian
				},
				{
					"nb_NO",
					Ccmwa.Properties.Resources.NorwegianNorway
				},
				{
					"nl",
					Ccmwa.Properties.Resources.Dutch
				},
				{
					"pt",
					Ccmwa.Properties.Resources.Portuguese
				},
				{
					"pt_BR",
					Ccmwa.Properties.Resources.PortugueseBrazil
				},
				{
					"sv_SE",
					Ccmwa.Properties.Resources.SwedishSweden
				}
			};
		}

		[HttpGet]
		[ActionName("editorLanguage")]
		public string getEditorLanguage(string id)
		{
			string result;
			// Looks the id up as a culture name, so an id such as "sv-SE" returns "sv_SE", and any
			// name missing from the map returns "en".
			if (!this._editorLanguages.TryGetValue(id, out result))
			{
				return "en";
			}
			return result;
		}

		[HttpGet]
		[ActionName("employeeCulture")]
		public string getEmployeeCulture(string id)
		{
			Guid guid = Guid.Empty;
			string text = string.Empty;
			// An id that is blank or not a Guid skips the lookups and goes straight to the
			// configured default.
			if (!string.IsNullOrWhiteSpace(id) && Guid.TryParse(id, out guid))
			{
				Agent byID = Entity<Agent>.GetByID(guid);
				if (byID == null)
				{
					Logger.Log(Level.Critical, string.Format("No agent was found for id {0}. Defaulting to config setting.", id), new object[0]);
				}
				else
				{
					// The agent only links to its employee record, and the language is read from
					// that employee.
					Employee byID2 = Entity<Employee>.GetByID(byID.EmployeeRefId);
					if (byID2 == null)
					{
						Logger.Log(Level.Critical, string.Format("No employee was found for id {0}. Defaulting to config setting.", byID.EmployeeRefId), new object[0]);
					}
					else
					{
						text = Utility.getLanguageCodeForID(byID2.Language);
					}
				}
			}
			else
			{
				Logger.Log(Level.Critical, "The requested culture name was null. Defaulting to config setting.", new object[0]);
			}
			// Any failure above leaves text empty, so this one check covers every fallback case.
			// If the app setting is missing, the result is null.
			if (CollectionUtil.IsNullOrEmpty<char>(text))
			{
				text = ConfigurationManager.AppSettings["defaultCulture"];
			}
			return text;
		}

		[HttpGet]
		[ActionName("employeeCultureAndLanguage")]
		public Dictionary<string, string> getEmployeeCultureAndLanguage(string id)
		{
			Guid guid;
			string text = string.Empty;
			string text2 = "en";
			if (!string.IsNullOrWhiteSpace(id) && Guid.TryParse(id, out guid))
			{
				Agent byID = Entity<Agent>.GetByID(guid);
				if (byID == null)
				{
					Logger.Log(Level.Critical, string.Format("No agent was found for id {0}. Using config default language.", id), new object[0]);
				}
				else
				{
					Employee byID2 = Entity<Employee>.GetByID(byID.EmployeeRefId);
					if (byID2 == null)
					{
						Logger.Log(Level.Critical, string.Format("No employee was found for id {0}. Using config default.", byID.EmployeeRefId), new object[0]);
					}
					else
					{
						text = Utility.getLanguageCodeForID(byID2.Language);
						string text3;
						// The employee's language code is used as the key into the editor map, and
						// a code that is not in the map gives "en".
						text2 = (this._editorLanguages.TryGetValue(text, out text3) ? text3 : "en");
					}
				}
			}
			else
			{
				Logger.Log(Level.Critical, "The requested agent ID was null. Defaulting to config setting", new object[0]);
			}
			// Falling back also recomputes the editor language from the configured culture. For
			// example, a bad id with defaultCulture "en-GB" returns culture "en-GB" and language
			// "en_GB".
			if (CollectionUtil.IsNullOrEmpty<char>(text))
			{
				text = ConfigurationManager.AppSettings["defaultCulture"];
				string text3;
				text2 = (this._editorLanguages.TryGetValue(text, out text3) ? text3 : "en");
			}
			// The client reads the two fixed keys "culture" and "language".
			return new Dictionary<string, string>
			{
				{
					"culture",
					text
				},
				{
					"language",
					text2
				}
			};
		}
	}
}
