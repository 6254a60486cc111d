/*
 * Supplies language data to the web editor. The constructor builds a map from culture name to
 * editor language code. It covers the cultures that have a satellite resource assembly in a folder
 * next to this assembly, plus four fixed cultures. The actions read that map, list the spellcheck
 * languages, and resolve an agent's employee language, falling back to the defaultCulture app
 * setting. The constructor needs HttpContext.Current and rebuilds the map each time the controller
 * is constructed.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Http;

namespace Ccmwa.Controllers.Api
{
    public class SpellcheckController : ApiController
    {
        /// <summary>
        /// Keys are CultureInfo.Name values such as en-GB; values are editor codes from
        /// GetEditorLanguageByCulture, such as en_GB.
        /// </summary>
        private Dictionary<string, string> _editorLanguages;

        public SpellcheckController()
        {
            // This check only logs a warning or an exception; it does not change which languages
            // go into the map.
            string dl = HttpContext.Current.Server.MapPath("~/Scripts/tinymce/langs");
            try
            {
                if (CollectionUtil.IsNullOrEmpty(Directory.EnumerateFiles(dl, "*.js", SearchOption.TopDirectoryOnly)))
                {
                    Logger.Log(Level.Warning, "No .js files found at {0}", dl);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }


            List<CultureInfo> cultures = new List<CultureInfo>();
            // Satellite assemblies share the main assembly's file name with .resources.dll in
            // place of .dll, so X.dll is looked for as X.resources.dll.
            var resourceFileName = Path.GetFileNameWithoutExtension(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath) + ".resources.dll";
            var directory = new DirectoryInfo(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath));
            // Joins every known culture to the subdirectories of the assembly folder by IETF tag,
            // so a folder named fr-FR pairs with the fr-FR culture. The pair is kept only if that
            // folder contains the resource assembly.
            cultures.AddRange(CultureInfo.GetCultures(CultureTypes.AllCultures)
              .Join(directory.GetDirectories(),
              culture => culture.IetfLanguageTag,
              folder => folder.Name,
              (culture, folder) => new { culture = culture, folder = folder })
              .Where(a => a.folder.GetFiles(resourceFileName).Any())
              .Select(a => a.culture));
            // These four cultures are added even without a resource folder. If one was already
            // found above, the indexer assignment below just writes the same entry again.
            cultures.Add(new CultureInfo("en-CA"));
            cultures.Add(new CultureInfo("en-US"));
            cultures.Add(new CultureInfo("en-GB"));
            cultures.Add(new CultureInfo("nl-NL"));
            _editorLanguages = new Dictionary<string, string>();
            foreach (CultureInfo culture in cultures)
            {
                try
                {
                    _editorLanguages[culture.Name] = GetEditorLanguageByCulture(culture);
                }
                catch (CultureNotFoundException e)
                {
                    Logger.Log(e);
                }
            }
        }

        /// <summary>
        /// Maps a culture to an editor language code using exact, case-sensitive matches on the
        /// trimmed name; anything unmatched gives en. For example, fr-CA gives fr_FR, nn-NO gives
        /// nb_NO, and es-MX falls through to en.
        /// </summary>
        private static string GetEditorLanguageByCulture(CultureInfo culture)
        {
            string result = "en";
            string name = culture.Name.Trim();
            if (name.Equals("da", StringComparison.InvariantCulture) || name.Equals("da-DK", StringComparison.InvariantCulture))
            {
                result = "da";
            }
            else if (name.Equals("de", StringComparison.InvariantCulture) || name.Equals("de-DE", StringComparison.InvariantCulture))
            {
                result = "de";
            }
            else if (name.Equals("en", StringComparison.InvariantCulture) || name.Equals("en-US", StringComparison.InvariantCulture))
            {
                result = "en";
            }
            else if (name.Equals("en-CA", StringComparison.InvariantCulture))
            {
                result = "en_CA";
            }
            else if (name.Equals("en-GB", StringComparison.InvariantCulture))
            {
                result = "en_GB";
            }
            else if (name.Equals("es-CL", StringComparison.InvariantCulture) || name.Equals("es-ES", StringComparison.InvariantCulture))
            {
                result = "es";
            }
            else if (name.Equals("fr-CA", StringComparison.InvariantCulture) || name.Equals("fr-FR", StringComparison.InvariantCulture))
            {
                result = "fr_FR";
            }
            else if (name.Equals("it", StringComparison.InvariantCulture) || name.Equals("it-IT", StringComparison.InvariantCulture))
            {
                result = "it";
            }
            else if (name.Equals("no", StringComparison.InvariantCulture) || name.Equals("nb-NO", StringComparison.InvariantCulture) || name.Equals("nn-NO", StringComparison.InvariantCulture))
            {
                result = "nb_NO";
            }
            else if (name.Equals("nl", StringComparison.InvariantCulture) || name.Equals("nl-NL", StringComparison.InvariantCulture))
            {
                result = "nl";
            }
            else if (name.Equals("pt-BR", StringComparison.InvariantCulture))
            {
                result = "pt_BR";
            }
            else if (name.Equals("pt-PT", StringComparison.InvariantCulture))
            {
                result = "pt_PT";
            }
            else if (name.Equals("ru", StringComparison.InvariantCulture) || name.Equals("ru-RU", StringComparison.InvariantCulture))
            {
                result = "ru";
            }
            else if (name.Equals("sv", StringComparison.InvariantCulture) || name.Equals("sv-SE", StringComparison.InvariantCulture))
            {
                result = "sv_SE";
            }
            else if (name.Equals("zh-CN", StringComparison.InvariantCulture))
            {
                result = "zh_CN";
            }
            else if (name.Equals("zh-TW", StringComparison.InvariantCulture))
            {
                result = "zh_TW";
            }

            return result;
        }

        /// <summary>
        /// Returns a fixed list of spellcheck language codes with localized display names from the
        /// resources; it does not depend on the editor language map.
        /// </summary>
        [HttpGet]
        [ActionName("spellcheckLanguages")]
        public Dictionary<string, string> getSpellcheckLanguages()
        {
            return new Dictionary<string, string>
            {
                { "de", Properties.Resources.German },
                { "en", Properties.Resources.English },
                { "en_CA", Properties.Resources.EnglishCanada },
                { "en_GB", Properties.Resources.EnglishUnitedKingdom },
                { "es", Properties.Resources.Spanish },
                { "fr_FR", Properties.Resources.FrenchFrance },
                { "it", Properties.Resources.Italian },
                { "nb_NO", Properties.Resources.NorwegianNorway },
                { "nl", Properties.Resources.Dutch },
                { "pt", Properties.Resources.Portuguese },
                { "pt_BR", Properties.Resources.PortugueseBrazil },
                { "sv_SE", Properties.Resources.SwedishSweden }
            };
        }

        [HttpGet]
        [ActionName("editorLanguage")]
        public string getEditorLanguage(string id)
        {
            string value;
            // A culture name missing from the map gets the default editor language en.
            if (!_editorLanguages.TryGetValue(id, out value))
            {
                return "en";
            }

            return value;
        }

        [HttpGet]
        [ActionName("employeeCulture")]
        public string getEmployeeCulture(string id)
        {
            Guid agentId = Guid.Empty;
            string result = string.Empty;
            // An empty or unparseable id skips the lookup and goes straight to the configured
            // default.
            if (!string.IsNullOrWhiteSpace(id) && Guid.TryParse(id, out agentId))
            {
                // Agent and employee are loaded by ID; a missing one is logged, and the configured
                // default applies.
                Agent agent = Entity<Agent>.GetByID(agentId);
                if (null == agent)
                {
                    Logger.Log(Level.Error, string.Format("No agent was found for id {0}. Defaulting to config setting.", id));
                }
                else
                {
                    Employee employee = Entity<Employee>.GetByID(agent.EmployeeRefId);
                    if (null == employee)
                    {
                        Logger.Log(Level.Error, string.Format("No employee was found for id {0}. Defaulting to config setting.", agent.EmployeeRefId));
                    }
                    else
                    {
                        result = Utility.getLanguageCodeForID(employee.Language);
                    }
                }
            }
            else
            {
                Logger.Log(Level.Error, "The requested culture name was null. Defaulting to config setting.");
            }

            // Any path that did not produce a language code falls back to the defaultCulture app
            // setting, which is null if the setting is absent.
            if (CollectionUtil.IsNullOrEmpty(result))
            {
                result = ConfigurationManager.AppSettings["defaultCulture"];
            }

            return result;
        }

        [HttpGet]
        [ActionName("employeeCultureAndLanguage")]
        public Dictionary<string, string> getEmployeeCultureAndLanguage(string id)
        {
            Guid agentId;
            string cultureName = string.Empty;
            string editorLanguage = "en";
            // Same agent-to-employee resolution as getEmployeeCulture, but also maps the culture
            // to an editor language.
            if (!string.IsNullOrWhiteSpace(id) && Guid.TryParse(id, out agentId))
            {
                Agent agent = Entity<Agent>.GetByID(agentId);
                if (agent == null)
                {
                    Logger.Log(Level.Error, string.Format("No agent was found for id {0}. Using config default language.", id));
                }
                else
                {
                    Employee employee = Entity<Employee>.GetByID(agent.EmployeeRefId);
                    if (null == employee)
                    {
                        Logger.Log(Level.Error, string.Format("No employee was found for id {0}. Using config default.", agent.EmployeeRefId));
                    }
                    else
                    {
                        cultureName = Utility.getLanguageCodeForID(employee.Language);
                        string value;
                        // A culture with no entry in the map gets the editor language en.
                        editorLanguage = _editorLanguages.TryGetValue(cultureName, out value) ? value : "en";
                    }
                }
            }
            else
            {
                Logger.Log(Level.Error, "The requested agent ID was null. Defaulting to config setting");
            }

            // When no culture was found, the editor language is recomputed from the configured
            // default culture, replacing the en set at the start.
            if (CollectionUtil.IsNullOrEmpty(cultureName))
            {
                cultureName = ConfigurationManager.AppSettings["defaultCulture"];
                string value;
                editorLanguage = _editorLanguages.TryGetValue(cultureName, out value) ? value : "en";
            }

            // The response pairs the culture name under culture with the editor code under
            // language.
            return new Dictionary<string, string> { { "culture", cultureName }, { "language", editorLanguage } };
        }
    }
}
