/*
 * Builds, once per process, lists of gendered number prompt names for French, Spanish, Italian and
 * Portuguese, plus short fixed lists of words such as "hour". The static constructor lists each
 * language's speech media directory and keeps the names, without extension, of files whose
 * lowercased name contains "f.wav" or "m.wav". Callers reach the single shared instance through
 * GetInstance. HasFeminine and HasMasculine then look up a number string with an "f" or "m" suffix
 * in the list for the given language, and IsFeminine looks up a whole word. Any lookup error is
 * logged and answered as false.
 */
using jaltaRen;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using Lookup = jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.IO;

namespace Elderix.Routing.Common.Speech
{
    /// <summary>
    /// All lookup data lives in static lists filled once by the static constructor, so every caller
    /// of GetInstance sees the same lists. Nothing adds to them after type initialization.
    /// </summary>
    internal class Words
	{
        #region Fields...

        /// <summary>
        /// The default instance constructor touches none of the lists, so creating this instance
        /// before the static constructor body runs is harmless.
        /// </summary>
        protected static readonly Words m_instance = new Words();
        
        /// <summary>
        /// The feminine names for numbers in French
        /// </summary>
        protected static readonly List<string> m_fNumFr;

        /// <summary>
        /// The feminine names for words in French
        /// </summary>
        protected static readonly List<string> m_fWordFr;

        /// <summary>
        /// List of feminine speech numberic wavs
        /// </summary>
        protected static readonly List<string> m_fNumSp;

        /// <summary>
        /// List of masculine speech numeric wavs
        /// </summary>
        protected static readonly List<string> m_mNumSp;

        /// <summary>
        /// The feminine names for words in Spanish
        /// </summary>
        protected static readonly List<string> m_fWordSp;

        /// <summary>
        /// List of feminine speech numberic wavs
        /// </summary>
        protected static readonly List<string> m_fNumIta;

        /// <summary>
        /// The feminine names for words in Italian
        /// </summary>
        protected static readonly List<string> m_fWordIta;

        /// <summary>
        /// List of feminine speech numberic wavs
        /// </summary>
        protected static readonly List<string> m_fNumPort;

        /// <summary>
        /// The feminine names for words in Portuguese
        /// </summary>
        protected static readonly List<string> m_fWordPort;

        /// <summary>
        /// List of masculine speech numeric wavs
        /// </summary>
        protected static readonly List<string> m_mNumPort;

        #endregion

        #region Public Methods...

        /// <summary>
        /// Gives access to the one shared instance. The instance methods below only read the static
        /// lists.
        /// </summary>
        internal static Words GetInstance
        {
            get
            {
                return m_instance;
            }
        }

        #endregion
        #region Constructors...

        /// <summary>
        /// Initializes an instance of the Words class.
        /// </summary>
        static Words()
        {
            // A failure partway through is logged rather than thrown, so any list not yet created
            // stays null. Lookups on such a list throw inside their own try blocks and return
            // false.
            try
            {
                // French_Canada supplies the only French directory scanned, and HasFeminine and
                // IsFeminine use the resulting lists for French_France as well.
                string FRDir = jaltaRen.BAL.Settings.Common.GetSpeechMediaDir(Lookup.Languages.French_Canada);
                m_fNumFr = new List<string>();
                m_fWordFr = new List<string>();
                // A missing directory leaves both French lists empty, which includes the fixed
                // word list filled inside this block.
                DirectoryInfo fr = new DirectoryInfo(FRDir);
                if (fr.Exists)
                {
                    // Lets populate up the list of words we can support feminine for...
                    foreach (FileInfo f in fr.GetFiles())
                    {
                        // Find feminine prompts
                        if (f.Name.ToLower().Contains("f.wav"))
                        {
                            // Cuts the name at the first occurrence of its own extension. For
                            // example, "21f.wav" has extension ".wav" at index 3, so "21f" is
                            // stored and HasFeminine("21", ...) matches it.
                            int length = f.Name.IndexOf(f.Extension);
                            string file = f.Name.Remove(length);
                            m_fNumFr.Add(file);
                        }
                    }
                    // Unlike the number list, these feminine words are fixed and not read from
                    // disk. They are added only when the directory exists.
                    m_fWordFr.Add("hour");
                    m_fWordFr.Add("hours");
                    m_fWordFr.Add("minute");
                    m_fWordFr.Add("minutes");
                    m_fWordFr.Add("second");
                    m_fWordFr.Add("seconds");
                }
                // Spanish_Spain supplies the directory, and the lists also answer lookups for
                // Spanish_Chile.
                string SpDir = jaltaRen.BAL.Settings.Common.GetSpeechMediaDir(Lookup.Languages.Spanish_Spain);
                m_fNumSp = new List<string>();
                m_mNumSp = new List<string>();
                m_fWordSp = new List<string>();
                DirectoryInfo sp = new DirectoryInfo(SpDir);
                // Spanish is scanned for both feminine and masculine prompts.
                if (sp.Exists)
                {
                    // Lets populate up the list of words we can support feminine for...
                    foreach (FileInfo f in sp.GetFiles())
                    {
                        // Find feminine prompts
                        if (f.Name.ToLower().Contains("f.wav"))
                        {
                            // The else-if below means a name that contains both "f.wav" and
                            // "m.wav" is counted only as feminine.
                            int length = f.Name.IndexOf(f.Extension);
                            string file = f.Name.Remove(length);
                            m_fNumSp.Add(file);
                        }
                        // find masculine language prompts
                        else if (f.Name.ToLower().Contains("m.wav"))
                        {
                            // The name is stripped the same way, so "1m.wav" is stored as "1m" for
                            // HasMasculine("1", ...).
                            int length = f.Name.IndexOf(f.Extension);
                            string file = f.Name.Remove(length);
                            m_mNumSp.Add(file);
                        }
                    }
                    m_fWordSp.Add("hour");
                    m_fWordSp.Add("hours");
                }
                // Only feminine number prompts are gathered for Italian, and this block adds
                // nothing to the Italian word list.
                string ItaDir = jaltaRen.BAL.Settings.Common.GetSpeechMediaDir(Lookup.Languages.Italian_Italy);
                m_fNumIta = new List<string>();
                m_fWordIta = new List<string>();
                DirectoryInfo ita = new DirectoryInfo(ItaDir);
                if (ita.Exists)
                {
                    // Lets populate up the list of words we can support feminine for...
                    foreach (FileInfo f in ita.GetFiles())
                    {
                        // Find feminine prompts
                        if (f.Name.ToLower().Contains("f.wav"))
                        {
                            int length = f.Name.IndexOf(f.Extension);
                            string file = f.Name.Remove(length);
                            m_fNumIta.Add(file);
                        }
                    }
                }
                // Portuguese_Portugal is scanned for feminine and masculine prompts, and only that
                // language uses these lists.
                string PortDir = jaltaRen.BAL.Settings.Common.GetSpeechMediaDir(Lookup.Languages.Portuguese_Portugal);
                m_fNumPort = new List<string>();
                m_fWordPort = new List<string>();
                m_mNumPort = new List<string>();
                DirectoryInfo port = new DirectoryInfo(PortDir);

                // As with Spanish, feminine matching is tested first for each file.
                if (port.Exists)
                {
                    // Lets populate up the list of words we can support feminine for...
                    foreach (FileInfo f in port.GetFiles())
                    {
                        // Find feminine prompts
                        if (f.Name.ToLower().Contains("f.wav"))
                        {
                            int length = f.Name.IndexOf(f.Extension);
                            string file = f.Name.Remove(length);
                            m_fNumPort.Add(file);
                        }
                        // find masculine language prompts
                        else if (f.Name.ToLower().Contains("m.wav"))
                        {
                            int length = f.Name.IndexOf(f.Extension);
                            string file = f.Name.Remove(length);
                            m_mNumPort.Add(file);
                        }
                    }
                }
                // These two words are added outside the directory check, so they are present even
                // when the Portuguese directory does not exist.
                m_fWordPort.Add("hour");
                m_fWordPort.Add("hours");
            }
            catch (Exception ex)
            {
                // The token is built from the type because the static constructor has no instance
                // to log against.
                Logger.Log(new Token(typeof(Words)), ex);
            }
        }
		
		#endregion
        /// <summary>
        /// Returns true when a stored feminine prompt name equals number + "f" for that language.
        /// The number string must match the file stem exactly, without padding or extension.
        /// English, Brazilian Portuguese and unlisted languages always get false.
        /// </summary>
        internal bool HasFeminine(string number, Lookup.Languages language)
        {
            bool retValue = false;
            try
            {
                switch (language)
                {
                    case Lookup.Languages.English_UnitedStates:
                    case Lookup.Languages.English_Canada:
                        break;
                    case Lookup.Languages.French_France:
                    case Lookup.Languages.French_Canada:
                        // French_France and French_Canada share one list, so both answer from the
                        // French_Canada directory contents.
                        if (m_fNumFr.Contains(number + "f"))
                        {
                            retValue = true;
                        }
                        break;
                    case Lookup.Languages.Spanish_Spain:
                    case Lookup.Languages.Spanish_Chile:
                        // For example, "1" with Spanish_Chile is true only if the Spanish
                        // directory held a file such as "1f.wav".
                        if (m_fNumSp.Contains(number + "f"))
                        {
                            retValue = true;
                        }
                        break;
                    case Lookup.Languages.Italian_Italy:
                        if (m_fNumIta.Contains(number + "f"))
                        {
                            retValue = true;
                        }
                        break;
                    case Lookup.Languages.Portuguese_Portugal:
                        if (m_fNumPort.Contains(number + "f"))
                        {
                            retValue = true;
                        }
                        break;
                    case Lookup.Languages.Portuguese_Brazil:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // A null list from a failed static initialization ends up here, and the method
                // still returns false.
                Logger.Log(this, ex);
            }
            return retValue;
        }
        /// <summary>
        /// Only Spanish and Portugal Portuguese keep masculine prompt lists, so every other
        /// language gets false. The match is number + "m", for example "2" against a stored "2m".
        /// </summary>
        internal bool HasMasculine(string number, Lookup.Languages language)
        {
            bool retValue = false;
            try
            {
                switch (language)
                {
                    case Lookup.Languages.English_UnitedStates:
                    case Lookup.Languages.English_Canada:
                        break;
                    case Lookup.Languages.Spanish_Spain:
                    case Lookup.Languages.Spanish_Chile:
                        // Uses the same Spanish_Spain list for Spanish_Chile.
                        if (m_mNumSp.Contains(number + "m"))
                        {
                            retValue = true;
                        }
                        break;
                    case Lookup.Languages.Portuguese_Portugal:
                        if (m_mNumPort.Contains(number + "m"))
                        {
                            retValue = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return retValue;
        }
        /// <summary>
        /// Checks to see if the word supports Feminine.
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        internal bool IsFeminine(string word, Lookup.Languages language)
        {
            // The result stays false unless the word is in the selected language's fixed list.
            bool retValue = false;
            try
            {
                // The match is an exact, case-sensitive List.Contains, so "Hour" does not match
                // "hour".
                switch (language)
                {
                    case Lookup.Languages.English_UnitedStates:
                    case Lookup.Languages.English_Canada:
                        break;
                    case Lookup.Languages.French_France:
                    case Lookup.Languages.French_Canada:
                        // For French the words come from the fixed list of hour, minute and second
                        // forms, singular and plural, filled only when the French directory
                        // existed.
                        if (m_fWordFr.Contains(word))
                        {
                            retValue = true;
                        }
                        break;
                    case Lookup.Languages.Spanish_Spain:
                    case Lookup.Languages.Spanish_Chile:
                        // Spanish treats only "hour" and "hours" as feminine.
                        if (m_fWordSp.Contains(word))
                        {
                            retValue = true;
                        }
                        break;
                    case Lookup.Languages.Italian_Italy:
                        if (m_fWordIta.Contains(word))
                        {
                            retValue = true;
                        }
                        break;
                    case Lookup.Languages.Portuguese_Portugal:
                        if (m_fWordPort.Contains(word))
                        {
                            retValue = true;
                        }
                        break;
                    // Brazilian Portuguese has no lists here, so it returns false like English.
                    case Lookup.Languages.Portuguese_Brazil:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            // Any caught exception, such as one from a null list, also yields false.
            return retValue;
        }
    }
}
