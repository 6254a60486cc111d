/*
 * Checks words against word lists held in memory and ranks correction suggestions. Dictionaries
 * come either from serialized .dic text, which DecypherStrDict parses and shares through ASP.NET
 * application state, or from word arrays, files and URLs, which BuildDictionary groups. Both
 * routes fill per-dictionary maps of first-letter groups of sorted words, plus phonetic-code
 * indexes. SimpleSpell and SpellCheckWord binary-search those groups. Suggestions merges phonetic
 * matches with one-edit variants from arrNearMiss, keeps those the dictionaries accept, and ranks
 * them in DistSort with a weighted edit score. Banned, enforced and common-typo lists override or
 * adjust results, and the result caches are cleared whenever dictionaries are built or decoded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web;

namespace TinyMCESpell
{
	/// <summary>
	/// Every loaded dictionary and cache belongs to one instance, and lookups only walk what
	/// G_DictArray holds, so a Load or Build method must run before real words can pass.
	/// </summary>
	public class SpellChecker
	{ 
        #region Configuration
        /// <summary>
        /// LoadDictionary, ListDictionaries and the Load* file methods prefix this folder onto file
        /// names. The setter keeps a trailing separator so that plain string concatenation works.
        /// </summary>
        public string DictionaryPath
        {
            get
            {
                return m_DictionaryPath;
            }
            set
            {
                m_DictionaryPath = value;
                if (m_DictionaryPath != "")
                {
                    if (!(m_DictionaryPath.EndsWith("/") || m_DictionaryPath.EndsWith("\\")))
                    {
                        // Picks the separator style already in use: "app/dicts" becomes
                        // "app/dicts/", while "C:\dicts" becomes "C:\dicts\". An empty path is
                        // left empty.
                        if (m_DictionaryPath.Contains("/"))
                        {
                            m_DictionaryPath = m_DictionaryPath + "/";
                        }
                        else
                        {
                            m_DictionaryPath = m_DictionaryPath + "\\";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// When true, SpellCheckWord accepts any word equal to its upper-case form, such as "NASA",
        /// without a lookup.
        /// </summary>
        public bool IgnoreAllCaps = true;
        public bool IgnoreNumeric = true;
        /// <summary>
        /// Added to both cutoffs in DistSort; raising it lets more and weaker suggestions through.
        /// </summary>
        public int SuggestionTollerance = 1;
        /// <summary>
        /// LoadPro checks this the first time Suggestions, ErrorTypeWord or SpellCheckAndSpaces
        /// runs.
        /// </summary>
        public string LicenceKey = "";
        #endregion

        #region DYM - Did You Mean?
        /// <summary>
        /// Replaces each misspelled word in phrase with its top suggestion, or with an empty string
        /// when there is none, and returns the rebuilt phrase. Returns "" when every word passed,
        /// so callers can tell "no correction" apart from a corrected phrase.
        /// </summary>
        public string DidYouMean(string phrase)
		{ 
			// TokenizeString keeps the text between matches in the array, so joining with "" below
			// restores the original spacing and markup.
			string[] arrTokens = TokenizeString(phrase);
            bool modified = false;

			for (int i=0; i < arrTokens.Length; i++)
			{
				var strWord = arrTokens[i];
                // Tokens such as spaces, tags or entities fail isWord and pass through untouched.
                if (isWord(strWord))
                {
                    if (!SpellCheckWord(strWord))
                    {
                        var arrSuggtions = Suggestions(strWord);
                        if (arrSuggtions.Length > 0)
                        {
                            arrTokens[i] = arrSuggtions[0];
                            modified = true;
                        }
                        else
                        {
                            // A misspelled word with no suggestion is removed from the phrase.
                            modified = true;
                            arrTokens[i] = "";
                        }
                    }
                }
			}

            if (!modified)
                return "";

            return string.Join("", arrTokens);
		}
        #endregion

        private string[] G_ContextArray;
        

        /// <summary>
        /// Maps dictionary id → character code of the first letter → the words starting with that
        /// letter, in ordinal order. That order is what lets SimpleSpell and CorrectCase
        /// binary-search each group.
        /// </summary>
        private Dictionary<string, Dictionary<int, string[]>> G_DictArray = new Dictionary<string, Dictionary<int, string[]>>();
        /// <summary>
        /// Maps dictionary id → code of the first character of a phonetic code → phonetic code →
        /// "|"-joined references. Each reference is a first letter plus an index within that
        /// letter's group in G_DictArray; for example, "c2" is the third word starting with c.
        /// </summary>
        private Dictionary<string, Dictionary<int, Dictionary<string,string>>> G_METArray = new Dictionary<string, Dictionary<int, Dictionary<string,string>>>();
        /// <summary>
        /// Maps dictionary id → the third block of the .dic text, prefixed with "$". DistSort gives
        /// a bonus to candidates whose "$WORD$" token appears in it.
        /// </summary>
        private Dictionary<string, string> G_PosArray = new Dictionary<string, string>();

        /// <summary>
        /// Stores the words under the fixed id "SPELL.INPUT.ARRAY", so a later call replaces the
        /// letter groups present in the new list.
        /// </summary>
        public void AddCustomDictionaryFromArray(string[] ArrWholeDict)
        {
            
            this.BuildDictionary(ArrWholeDict, "SPELL.INPUT.ARRAY");
        }

        /// <summary>
        /// Finds word in any loaded dictionary ignoring case and returns the stored spelling,
        /// optionally with its first letter upper-cased. Returns "" when the word is banned or
        /// absent. Example: with "London" stored, CorrectCase("LONDON", false) gives "London".
        /// </summary>
        public string CorrectCase(string word, bool capitalized)
        {
            // Both the upper- and lower-case first-letter groups are searched, because groups are
            // keyed by the exact first character.
            int indexLower = DicIndex(word.ToLower()[0]);
            int[] dicIndicies = {
                DicIndex(word.ToUpper()[0]),
                indexLower
            };

            string foundWord = "";
            if (GBanned.ContainsKey(word.ToLower()))
            {
                return "";
            }
            foreach (var pair in G_DictArray)
            {
                // Stops at the first dictionary with a match, so the iteration order of
                // G_DictArray decides which stored spelling wins.
                if (foundWord.Length > 0)
                    break;
                foreach (int dicIndex in dicIndicies)
                {
                    var dictionary = pair.Value;
                    if (dictionary.ContainsKey(dicIndex))
                    {
                        // A negative index from BinarySearch means the word was not found in this
                        // group.
                        var wordIndex = Array.BinarySearch(dictionary[dicIndex], word, new System.Collections.CaseInsensitiveComparer());
                        if (wordIndex > -1)
                        {
                            foundWord = dictionary[dicIndex][wordIndex];
                            break;
                        }
                    }
                }
            }

            if (foundWord.Length > 0 & capitalized)
                foundWord = Capitalise(foundWord);

            return foundWord;
        }

        /// <summary>
        /// Scores tryword as a correction for word; lower is better. It starts from the edit
        /// distance between lower-cased, punctuation-free, accent-folded forms, then applies
        /// bonuses and penalties. Example, word "teh" and tryword "the": distance 2, −2 for the
        /// equal consonants "th", −0.9 for the same letters when sorted, −0.9 for the same distinct
        /// letters, then +0.8 from the last check, giving −1.0.
        /// </summary>
        private double psuedolevenshtein(string word, string tryword)
        {
            // An identical word scores −10, below any other outcome.
            if (word == tryword) return -10;
            // True when exactly one of the two words starts with an upper-case letter.
            bool upper = !((word.ToUpper()[0] == word[0]) == (tryword.ToUpper()[0] == tryword[0]));
            string lword = word.ToLower();
            string ltryword = tryword.ToLower();
            //All diffs are same case!
            if (lword == ltryword)
                return 0.5;

            //which word is better without punctuation
            var pword = cleanPunctuation(lword);
            var ptryword = cleanPunctuation(ltryword);

            // For words that differ only by punctuation, the score is 0.4 if both or neither
            // contain an apostrophe, and 1.4 if only one does.
            if (pword == ptryword)
            {
                //should have preserved apostrophe but didn't.
                if (word.Contains("'") == tryword.Contains("'"))
                {
                    return 0.4;
                }
                else
                {
                    return 1.4;
                }
            }
            var cword = cleanForeign(pword);
            var ctryword = cleanForeign(ptryword);
            // The words differ only by accents, as "cafe" against "café".
            if (cword == ctryword)
                return 1;

            var vowelsless_word = stripVowels(cword);
            var vowelsless_tryword = stripVowels(ctryword);

            var dist = (double)LevenstienDistance(cword, ctryword);

            if (word.Contains("'") != tryword.Contains("'"))
                dist++;

            //Remove vowels if it is only difference!
            if (vowelsless_word == vowelsless_tryword)
                dist -= 2;

            // A matching last letter lowers the score, and so does a shared trailing "s" on words
            // longer than two letters.
            char lastletter = cword[cword.Length - 1];
            char trylastletter = ctryword[ctryword.Length - 1];

            //is there a difference with first letter?
            if (cword[0] != ctryword[0])
            {
                dist += 0.5;
            }
            if (lastletter == trylastletter)
            {
                dist -= 0.3;
            }
            if (cword.Length > 2)
            {
                if ((lastletter=='s') && (trylastletter=='s'))
                {
                    dist -= 0.4;
                }
            }
            //Shorter words are bad targets.
            int tlen = ctryword.Length;
            // A case change at the first letter adds 1, plus up to 0.75 more as tryword grows past
            // three letters; a five-letter candidate gets 1.4 in total.
            if (upper)
            {
                dist++; //not enough info to pin an upper case word if it be upper case
                if (tlen > 3)
                    dist += 0.15;
                if (tlen > 4)
                    dist += 0.25;
                if (tlen > 5)
                    dist += 0.25;
                if (tlen > 6)
                    dist += 0.10;
            }
            //allow "y of x" type words
            if (ctryword.Contains(" "))
            {
                var tchunks = ctryword.Split(' ');
                dist += tchunks.Length - 1;
                foreach (var tc in tchunks)
                {
                    if (stripVowels(tc)==tc)
                    {
                        dist += 1.5;
                        if (tc.Length == 1)
                            dist += 1;
                    }
                    if (tc.Length == 1)
                        dist += 1.5;
                    if (tc.Length < 2)
                        dist += 1;
                    if (tc.Length < 3)
                        dist += 0.60;
                    if (tc.Length < 4)
                        dist += 0.40;
                }
            }

            var s_cword = cword.Replace(" ", "");
            var s_ctryword = ctryword.Replace(" ", "");

            //re-arange
            var ca = s_cword.ToCharArray();
            var ta = s_ctryword.ToCharArray();
            Array.Sort(ca);
            Array.Sort(ta);

            if (new string(ca) == new string(ta))
                dist += -0.9;


            if (new string(RemoveDuplicates(ca)) == new string(RemoveDuplicates(ta)))
                dist += -0.9;


            //get distance temporarily with some substitutions
            var tempword = s_cword.Replace("ie", "y");
            var tempco = s_ctryword.Replace("ie", "y");
            tempword = tempword.Replace("z", "s");
            tempco = tempco.Replace("z", "s");
            tempword = tempword.Replace("ph", "f");
            tempco = tempco.Replace("ph", "f");

            //some extra points for famous mispellings
            if (tempword == tempco)
                dist -= 1;

            //actual extra points
            if (tempco == vowelsless_tryword)
                dist += 0.40;
            if (vowelsless_word == vowelsless_tryword)
                dist -= -0.8;
            return dist;
        }

        private string randstr(int len)
        {
            string encstr = "";
            System.Random rand = new System.Random();
            while (len-- > 0)
            {
                int rindex = rand.Next(0, validReg.Length - 1);
                encstr += validReg[rindex].ToString();
            }
            return encstr;
        }
        
        /// <summary>
        /// Folds a string into a number from 1 to 78 using its character codes and positions. Used
        /// by the licence check and to pick which words get the trial notice.
        /// </summary>
        private int strInteger(string input)
        {
            int stra = 0;
            int idx = 0;
            var str = input;
            foreach (char cha in str)
            {
                stra += idx + idx % 5 + cha;
                idx++;
            }
            return 1 + stra % 78;
        }

        /// <summary>
        /// True only when the whole token consists of word characters, apostrophes, backticks and
        /// the listed extra characters; punctuation, spaces and markup fail.
        /// </summary>
        private bool isWord(string str)
        {
            return Regex.IsMatch(str, @"^([\w'`¥íë^x81-\xFF]+)$$");
        }

        /// <summary>
        /// Splits phrase on entities, e-mail addresses, tags, URLs, domain-like names and words.
        /// Every pattern is a capturing group, so Regex.Split returns the matched pieces along with
        /// the text between them, and the array covers the whole phrase in order.
        /// </summary>
        public string[] TokenizeString(string phrase)
        {
            Regex wordBoundarys = new Regex(@"(\&amp\;[a-zA-Z0-9]{1,6}\;)|(\&[a-zA-Z0-9]{1,6}\;)|([a-zA-Z0-9._-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4})|(<\/?\w+[^>]*>)|([a-zA-Z]{2,5}:\/\/[^\s]*)|(www\.[^\s]+[\.][a-zA-Z-]{2,4})|([\w'`¥íë^x81-\xFF]+)|([^\s]+[\.][a-zA-Z-]{2,4})|([\w]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return wordBoundarys.Split(phrase);
        }

        private bool is_s_case(string w)
        {
            return w[0] == w.ToUpper()[0];
        }

        public void SetContext(string[] tokens)
        {
            G_ContextArray = tokens;
        }
        /// <summary>
        /// Caches SimpleSpell results. The uncased cache is keyed by the lower-cased word and the
        /// cased cache by the word as given; both hold only for the dictionaries loaded when they
        /// were filled.
        /// </summary>
        private Dictionary<string, bool> SimpleSpellCache_UNCASED = new Dictionary<string, bool>();
        private Dictionary<string, bool> SimpleSpellCache_CASED = new Dictionary<string, bool>();
        private Dictionary<string, string[]> Suggestions_CACHE = new Dictionary<string, string[]>();
        /// <summary>
        /// Called whenever dictionaries are built or decoded, because adding words can change
        /// cached answers.
        /// </summary>
        private void clear_CACHE()
        {
            SimpleSpellCache_UNCASED.Clear();
            SimpleSpellCache_CASED.Clear();
            Suggestions_CACHE.Clear();
        }


        /// <summary>
        /// Reads the .dic file as ISO-8859-1, so single-byte accented letters in the word lists map
        /// to the right characters.
        /// </summary>
        private static string file_get_contents(string filename)
        {
            return System.IO.File.ReadAllText(filename, Encoding.GetEncoding("ISO-8859-1"));
        }
        private static bool file_exists(string filename)
        {
            return System.IO.File.Exists(filename);
        }
        /// <summary>
        /// Default relative folder; assigning DictionaryPath normalizes its trailing separator.
        /// </summary>
        private string m_DictionaryPath = "dictionaries/";

        /// <summary>
        /// Loads a serialized .dic file from DictionaryPath, or reuses the decoded copy held in
        /// application state. The name is cut at the first "¬" and just after the first ")"; for
        /// example, "English (UK)¬extra" becomes "English (UK)".
        /// </summary>
        public void LoadDictionary(string dictionaryName)
        {
            // Any exception during cleanup, such as from a null name, is ignored, and the name is
            // used as it stands.
            try
            {
                dictionaryName = dictionaryName.Trim().Split('¬')[0];
                if (dictionaryName.IndexOf(")") > -1)
                {
                    dictionaryName = dictionaryName.Substring(0, dictionaryName.IndexOf(")") + 1); 
                }
                
            }
            catch (Exception)
            {

            }
            var fileName = DictionaryPath + dictionaryName + ".dic";

            // A name such as "../x" resolves outside DictionaryPath and is not loaded.
            if (file_exists(fileName) && IsInsideDictionaryPath(fileName))
            {
                //For applications/engines that do not load dictionaries per-request, but per request-session, we cache the dictionaries
                string strWholeDict = HttpContext.Current.Application.Contents.Get("LIVESPELL_CACHE_DICT_" + dictionaryName) == null ?
                    file_get_contents(fileName) : string.Empty;//cached version

                DecypherStrDict(dictionaryName, strWholeDict);
            }

        }
        /// <summary>
        /// Resolves both paths to absolute form and requires fileName to lie under the dictionary
        /// folder. The added trailing separator stops "/app/dictionaries2/x.dic" from matching the
        /// base "/app/dictionaries". Any path error counts as outside.
        /// </summary>
        private bool IsInsideDictionaryPath(string fileName)
        {
            try
            {
                string basePath = Path.GetFullPath(DictionaryPath == "" ? "." : DictionaryPath);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(fileName);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Groups are keyed by the character's code, such as 'a' → 97 and 'A' → 65, so the two
        /// cases of a letter fall into different groups.
        /// </summary>
        private int DicIndex(char c)
        {
            return c;
        }
        /// <summary>
        /// Keeps the first occurrence of each non-empty string, in input order. Empty strings are
        /// dropped, which BuildDictionary relies on because it reads ww[0].
        /// </summary>
        private static string[] RemoveDuplicates(string[] s)
        {
            ArrayList arraylist = new ArrayList();
            foreach (string i in s)
            {
                if (!arraylist.Contains(i) && i.Length>0)
                {
                    arraylist.Add(i);
                }
            }
            return (string[])arraylist.ToArray(typeof(string));
        }
        /// <summary>
        /// Keeps the first occurrence of each character in order; sorted "aelpp" becomes "aelp".
        /// Used to compare sets of distinct letters.
        /// </summary>
        private static char[] RemoveDuplicates(char[] s)
        {
            var nr = "";
            var r = "";
            foreach (var c in s)
            {
                if (nr.IndexOf(c) == -1)
                {
                    nr += c.ToString();
                    r += c.ToString();
                }
            }
            return r.ToCharArray();
        }
        /// <summary>
        /// The capitalization pattern of the misspelled word, which is restored onto each candidate
        /// before ranking.
        /// </summary>
        private enum Case
        {
            normal = 0,
            UPPER = 1,
            Sentence = 2
        }

        /// <summary>
        /// Sentence upper-cases only the first character: "hello" becomes "Hello".
        /// </summary>
        private static string setCase(string input, Case wordCase)
        {
            if (wordCase == Case.normal)
                return input;
            if (wordCase == Case.UPPER)
                return input.ToUpper();
            if (wordCase != Case.Sentence)
                return input;

            string cased = input.Substring(0, 1).ToUpper();
            if (input.Length > 1)
                cased += input.Substring(1);
            return cased;
        }

        /// <summary>
        /// "ABC" → UPPER, "A" → Sentence, "Abc" → Sentence, "abc" → normal. Strings without
        /// letters, such as "12", equal their upper case and count as UPPER.
        /// </summary>
        private static Case getCase(string input)
        {
            bool singleLetter = input.Length == 1;
            if (input == input.ToUpper())
            {
                if (singleLetter)
                    return Case.Sentence;
                return Case.UPPER;
            }
            if (!singleLetter && input[0] == input.ToUpper()[0])
                return Case.Sentence;
            return Case.normal;
        }

        /// <summary>
        /// Scores every candidate and returns the best, in order and without duplicates. Banned
        /// candidates keep 1000, candidates at raw edit distance 5 or more keep that distance, and
        /// the rest get the psuedolevenshtein score plus adjustments. Sorting and the two cutoffs
        /// then choose the list.
        /// </summary>
        private string[] DistSort(string word, string[] suggestions)
        {
            double[] distar = new double[suggestions.Length];
            double lowdist = 100000;
            int i = -1;
            int cleanWordCount = 0;
            foreach (string tryword in suggestions)
            {
                i++;
                // The score of 1000 puts banned words last, beyond any cutoff.
                double cdist = 1000;
                if (!GBanned.ContainsKey(tryword.ToLower()))
                {
                    cdist = LevenstienDistance(word, tryword);

                    // The cheap plain distance screens out far candidates before the costlier
                    // weighted scoring.
                    if (cdist < 5)
                    {
                        cdist = psuedolevenshtein(word, tryword);
                        if (cdist < 3.5)
                        {
                            // Candidates found in a dictionary's position map get a bonus. It is
                            // 0.5 when the map starts with "$+="; otherwise it is 0.6 times the
                            // squared share of the map after the match, so earlier entries count
                            // more. In a 1000-character map, position 0 gives 0.6 and position 500
                            // gives 0.15.
                            foreach (KeyValuePair<string, string> pair in G_PosArray)
                            {
                                // rpos must not be negative. The "$" prefix added when loading
                                // lets the first entry match at index 0.
                                int rpos = pair.Value.IndexOf("$" + tryword.ToUpper() + "$");
                                if (rpos > -1)
                                {
                                    if (pair.Value.IndexOf("$+=") == 0)
                                    {
                                        cdist -= 0.5;
                                    }
                                    else
                                    {
                                        int slen = pair.Value.Length;
                                        double roffset = 0.60* Math.Pow((double)(slen - rpos) / slen, 2);
                                        cdist -= roffset;
                                    }
                                }
                            }
                        }
                        // lowdist is taken before the common-typo bonus, so a known typo
                        // correction does not tighten the cutoff for the other candidates.
                        lowdist = Math.Min(lowdist, cdist);

                        // A candidate that is the listed correction for this typo gets −4, placing
                        // it ahead of near ties.
                        if (GCommonTypos.ContainsKey(word.ToLower()))
                        {
                            if (GCommonTypos[word.ToLower()].ToLower() == tryword.ToLower())
                                cdist -= 4;
                        }
                    }
                }//banned

                distar[i] = cdist;
                cleanWordCount++;
            }



            // The floor keeps the cutoff from collapsing when the best score is below 0.4.
            if (lowdist < 0.4)
            {
                lowdist = 0.4;
            }
            // cutoffLow limits how much worse than the best a suggestion may score. cutoffHigh
            // limits how many are returned and grows with word length. Example with tolerance 1,
            // best score 0.2 and a five-letter word: lowdist becomes 0.4, cutoffLow ≈ 2.13 and
            // cutoffHigh = 3, so at most four suggestions scoring up to 2.13.
            var cutoffLow = Math.Sqrt(lowdist) + SuggestionTollerance + 0.5;
            var cutoffHigh = Math.Sqrt(word.Length - 1) + SuggestionTollerance;

            // Sorts suggestions in step with their scores, which also reorders the array that was
            // passed in.
            Array.Sort(distar, suggestions);
            List<string> li = new List<string>();
            for (int ded = 0; ded < distar.Length && ded <= cutoffHigh && distar[ded] <= cutoffLow; ded++)
            {
                if (!li.Contains(suggestions[ded]))
                {
                    li.Add(suggestions[ded]);
                }
            }
            return li.ToArray();
        }


        /// <summary>
        /// Returns ranked corrections for word. Checks run in this order: the trial notice when
        /// unlicensed, enforced corrections, cached results keyed by the original word, an exact
        /// match in another case, and finally phonetic matches plus one-edit variants ranked by
        /// DistSort. The result is cached until dictionaries change.
        /// </summary>
        public string[] Suggestions(string word)
        {
            string no_change = word;
            if (!unlocked)
                unlocked = LoadPro(LicenceKey);

            if (!unlocked)
            {
                // Without a valid licence, words whose derived number gives 1 under the Locael
                // modulus get a fixed trial notice instead of suggestions.
                if ((117 + strInteger(word)) % Locael() == 1)
                    return new string[] { "*Unregistered Trial*", "Please register online" };
            }

            // enforced
            if (GEnforced.ContainsKey(word.ToLower())) return GEnforced[word.ToLower()];

            if (Suggestions_CACHE.ContainsKey(word)) return Suggestions_CACHE[word];

            var wcr = CorrectCase(word, false);
            // A word that exists with different capitalization gets that spelling as its only
            // suggestion.
            if (wcr != "" && wcr != null) return new string[] { wcr };

            var wordCase = getCase(word);
            // Candidates are generated from the lower-cased word, and wordCase is reapplied to
            // them before ranking.
            word = (word.ToLower());

            string[] nearMiss = arrMetaPhones(word);
            List<String> nearMiss2_WithPunctuation = arrNearMiss(word);
            string[] nearMiss_noPunct_Nospace = nearMiss2_WithPunctuation.ToArray(); // list to array
            int n = nearMiss_noPunct_Nospace.Length;
            int m = nearMiss.Length;
            string[] combo = new string[n + m];
            nearMiss_noPunct_Nospace.CopyTo(combo, 0);
            nearMiss.CopyTo(combo, n);
            // Edit-based candidates come before phonetic ones, and only the first occurrence of
            // each is kept.
            string[] clean_combo = RemoveDuplicates(combo);
            string[] results;

            if (wordCase != Case.normal)
            {
                for (int i = 0; i < clean_combo.Length; i++)
                {
                    clean_combo[i] = setCase(clean_combo[i], wordCase);
                }
            }
            results = DistSort(word, clean_combo);
            // Cached under the original spelling, matching the lookup above.
            Suggestions_CACHE[no_change] = results;
            return results;
        }
        #region building

        /// <summary>
        /// Sorts and deduplicates wordList, groups it by first character and indexes every word by
        /// phonetic code. With a cacheId, the groups and phonetic index are stored in memory under
        /// that id and "&lt;id&gt; Encoded" is returned. Without one, nothing is stored and the
        /// method returns the .dic text that DecypherStrDict parses.
        /// </summary>
        public string BuildDictionary(string[] wordList, string cacheId = "")
        {
            // New words can change earlier answers, so the caches are cleared whenever words are
            // stored.
            if (cacheId.Length > 0)
            {
                clear_CACHE();
            }
            // Ordinal order must match the RawAsciiComparer that SimpleSpell searches with. The
            // sort also reorders the caller's array.
            Array.Sort(wordList, new RawAsciiComparer());
            wordList = RemoveDuplicates(wordList);

            //Make a very simple dictionary containing the words as well as the words + brackets+ metaphones.
            string metajoiner = "==========================================\r\n";
            string alphajoiner = "+++++++++\r\n";

            StringBuilder dictionary_text = new StringBuilder();
            StringBuilder metaphone_text = new StringBuilder();;

            //First, group by initial letter
            var meta = new Dictionary<int, SortedDictionary<string, string>>();
            // "#" marks that no word has been seen yet, so the first word starts a group without
            // closing one.
            string lc = "#";
            int cgroup = 0;
            int windex = 0;
            foreach (string ww in wordList)
            {
                if (lc != "#")
                {
                    // The first character changed, so the finished group is the cgroup words
                    // ending just before windex and is copied from windex − cgroup. Example: for
                    // "ant", "apple", "bee", reaching "bee" gives windex 2 and cgroup 2, which
                    // copies "ant" and "apple" under key 97.
                    if (lc != ww[0].ToString())
                    {
                        if (cacheId == "")
                        {
                            dictionary_text.Append(alphajoiner);
                        }
                        if (cacheId != "")
                        {
                            var subArray = new string[cgroup];
                            if (!G_DictArray.ContainsKey(cacheId))
                            {
                                G_DictArray.Add(cacheId, new Dictionary<int, string[]>());
                            }
                            Array.Copy(wordList, windex - cgroup, subArray, 0, cgroup);
                            // Rebuilding a letter group under an existing id replaces the old
                            // group.
                            if (G_DictArray[cacheId].ContainsKey(DicIndex(lc[0])))
                            {
                                G_DictArray[cacheId].Remove(DicIndex(lc[0]));
                            }
                            G_DictArray[cacheId].Add(DicIndex(lc[0]), subArray);
                        }
                        cgroup = 0;

                    }

                }
                if (cacheId == "")
                {
                    dictionary_text.Append(ww + "\r\n");
                }
                //Get the metaphones;
                string p = PhoneticCode(ww);
                int pfirst = DicIndex(p[0]);

                // The reference to this word is its first character followed by its index within
                // the current group, such as "a1" for "apple" after "ant". arrMetaPhones resolves
                // it back through G_DictArray.
                string ccgrp = ww[0].ToString() + cgroup.ToString();
                if (!meta.ContainsKey(pfirst))
                {
                    meta.Add(pfirst, new SortedDictionary<string, string>());
                }
                if (!meta[pfirst].ContainsKey(p))
                {
                    meta[pfirst].Add(p, ccgrp);
                }
                else
                {
                    // Words sharing a phonetic code accumulate as "|"-separated references, such
                    // as "a0|a1".
                    meta[pfirst][p] = meta[pfirst][p] + "|" + ccgrp;
                }
                lc = ww[0].ToString();
                cgroup++;
                windex++;

            }


            // Stores the last group, which the loop only closes when a new first character
            // appears. With an empty list, an empty group is stored under the code of "#".
            if (cacheId != "")
            {
                var subArray = new string[cgroup];
                if (!G_DictArray.ContainsKey(cacheId))
                {
                    G_DictArray.Add(cacheId, new Dictionary<int, string[]>());
                }
                Array.Copy(wordList, windex - cgroup, subArray, 0, cgroup);
                if (G_DictArray[cacheId].ContainsKey(DicIndex(lc[0])))
                {
                    G_DictArray[cacheId].Remove(DicIndex(lc[0]));
                }
                G_DictArray[cacheId].Add(DicIndex(lc[0]), subArray);
            }

            foreach (KeyValuePair<int, SortedDictionary<string, string>> pair in meta)
            {
                if (metaphone_text.Length > 0 && cacheId == "")
                {
                    metaphone_text.Append(alphajoiner);
                }
                foreach (KeyValuePair<string, string> sp in pair.Value)
                {
                    if (cacheId != "")
                    {

                        if (!G_METArray.ContainsKey(cacheId))
                        {
                            G_METArray.Add(cacheId, new Dictionary<int, Dictionary<string, string>>());
                        }
                        char mpf = sp.Key[0];

                        // The whole sorted code map for this first character is copied under that
                        // character only if it has no entry yet; later codes in the same map find
                        // the entry already present.
                        if (!G_METArray[cacheId].ContainsKey(DicIndex(mpf)))
                        {
                            Dictionary<string, string> newDic = new Dictionary<string,string>(pair.Value);
                            G_METArray[cacheId].Add(mpf, newDic);
                        }

                    }
                    else
                    {
                        metaphone_text.Append(sp.Key + "#" + sp.Value + "\r\n");
                    }
                }
            }

            // In-memory builds return only a status string; the text output is used to produce
            // .dic files.
            if (cacheId != "")
            {
                return cacheId + " Encoded";
            }
            // The phonetic block sits between two metajoiner lines, so splitting on the stopper in
            // DecypherStrDict yields the word block first and the phonetic block second.
            dictionary_text.Append(metajoiner);
            dictionary_text.Append(metaphone_text);
            dictionary_text.Append(metajoiner);
            return dictionary_text.ToString();
        }

        /// <summary>
        /// Decodes a .dic string into G_DictArray, G_METArray and G_PosArray under id, then
        /// publishes the results in application state so later instances reuse them without
        /// parsing. Layout: word lines grouped by "+++++++++" lines, a line of "=", "code#refs"
        /// lines grouped the same way, another line of "=", then an optional position map.
        /// </summary>
        private void DecypherStrDict(string id, string strWholeDict)
        {
            clear_CACHE();
            // Dictionaries stored in a string. Extracting by id(lang name,".dic");
            const string stopper = "\r\n==========================================\r\n";
            // Regex.Split treats separators as patterns, so the plus signs need escaping, while
            // "=" needs none.
            const string blockstopper = "\r\n\\+\\+\\+\\+\\+\\+\\+\\+\\+\r\n"; //Need to escape
            // An id already loaded in this instance is left as it is, which avoids duplicate-key
            // exceptions in the Add calls below.
            if (G_DictArray.ContainsKey(id))//Already open
            {
                return;
            }

            // If another request already decoded this dictionary, the shared maps are attached
            // directly and the text is not parsed.
            var cache = HttpContext.Current.Application.Contents.Get("LIVESPELL_CACHE_DICT_" + id);
            if (cache != null)
            {
                var cachedDict = (Dictionary<int, string[]>)cache;
                G_DictArray.Add(id, cachedDict);
                var cachedPhones = (Dictionary<int, Dictionary<string, string>>) HttpContext.Current.Application.Contents.Get("LIVESPELL_CACHE_PHONES_" + id);
                G_METArray.Add(id, cachedPhones);
                var cachedPos = (string)HttpContext.Current.Application.Contents.Get("LIVESPELL_CACHE_POS_" + id);
                G_PosArray.Add(id, "$" + cachedPos);
                return;
            }

            var blocks = Regex.Split(strWholeDict, stopper);

            string wordmasterstr = "";
            string metalistsstr = "";
            string posmap = "";
            if (blocks.Length > 0)
            {
                wordmasterstr = blocks[0];
            }
            if (blocks.Length > 1)
            {
                metalistsstr = blocks[1];
            }
            if (blocks.Length > 2)
            {
                posmap = blocks[2];
            }



            string[] wordmasters = Regex.Split(wordmasterstr, blockstopper);

            G_DictArray.Add(id, new Dictionary<int, string[]>());

            // Each group is keyed by its first character. Lines within a group must already be in
            // ordinal order for the binary search to work.
            foreach (var w in wordmasters)
            {
                if (w.Length > 0)
                {
                    var fcw = DicIndex(w[0]);
                    if (!G_DictArray[id].ContainsKey(fcw))
                    {
                        G_DictArray[id].Add(fcw, Regex.Split(w, "\r\n"));
                    }
                    else
                    {
                        G_DictArray[id][fcw] = Regex.Split(w, "\r\n");
                    }
                }
            }
            //Decypher Phone lists

            string[] metalists = Regex.Split(metalistsstr, blockstopper);
            var metadic = new Dictionary<string, string>();
            G_METArray.Add(id, new Dictionary<int, Dictionary<string, string>>());
            foreach (string M in metalists)
            {

                string[] ml = Regex.Split(M, "\r\n");
                foreach (var xx in ml)
                {
                    char[] chrA = { '#' };
                    // Only lines with exactly one "#" become entries; blank lines are skipped.
                    string[] C = xx.Split(chrA);
                    if (C.Length == 2)
                    {
                        metadic.Add(C[0], C[1]);
                    }
                }
                if (M.Length > 0)
                {
                    var fcw = DicIndex(M[0]);
                    G_METArray[id].Add(fcw, metadic);
                }

            }

            if (posmap.Trim().Length > 0)
            {
                G_PosArray.Add(id, ("$" + posmap.Trim()));
            }

            // Stored even when the position map is empty, so the cached branch above always finds
            // a string to prefix.
            HttpContext.Current.Application.Contents.Set("LIVESPELL_CACHE_POS_" + id, posmap.Trim());
            HttpContext.Current.Application.Contents.Set("LIVESPELL_CACHE_DICT_" + id, G_DictArray[id]);
            HttpContext.Current.Application.Contents.Set("LIVESPELL_CACHE_PHONES_" + id, G_METArray[id]);
        }
        
        /// <summary>
        /// Folds common accented letters to plain ones, such as "café" → "cafe" and "straße" →
        /// "strasse", so accent slips score as near matches.
        /// </summary>
        private string cleanForeign(string word)
        {
            //all very popular and easily mistyped foreign letters
            var str = new StringBuilder(word);
            var rep = new string[] { "Ÿ", "Ý", "ý", "ÿ", "À", "Á", "Â", "Ã", "Ä", "Å", "à", "á", "â", "ã", "ä", "å", "È", "É", "Ê", "Ë", "è", "é", "ê", "ë", "Ì", "Í", "Î", "Ï", "ì", "í", "î", "ï", 
                                    "Ò", "Ó", "Ô", "Õ", "Ö", "ó", "ô", "õ", "ö", "ø", "Ù", "Ú", "Û", "Ü", "ù", "ú", "û", "ü", "Œ", "œ", "Æ", "æ", "ß", "Š", "š", "Ž", "Ñ", "ñ",
                                    "ð", "Ð", "Þ", "þ"};
            var rep2 = new string[] { "Y", "Y", "y", "y", "A", "A", "A", "A", "A", "A", "a", "a", "a", "a", "a", "a", "E", "E", "E", "E", "e", "e", "e", "e", "I", "I", "I", "I", 
                                      "i", "i", "i", "i", "O", "O", "O", "O", "O", "o", "o", "o", "o", "o", "U", "U", "U", "U", "u", "u", "u", "u", "OE", "oe", "AE", "ae", "ss",
                                      "SH", "sh", "S", "N", "n", "th", "th", "TH", "TH"};
            for (int i = 0; i < rep.Length; i++)
            {
                str.Replace(rep[i], rep2[i]);
            }
            return str.ToString();
        }
        /// <summary>
        /// Maps backtick and double quote to an apostrophe, and tilde and hyphen to a space.
        /// "well-known" becomes "well known", which SimpleSpell then looks up as one entry.
        /// </summary>
        private string safeCleanPunctuation(string word)
        {
            word = word.Replace('`', '\'');
            word = word.Replace('"', '\'');
            word = word.Replace('~', ' ');
            word = word.Replace('-', ' ');
            word = word.Replace('-', ' ');
            word = word.Replace('`', '\'');
            return word;
        }
        /// <summary>
        /// Removes backticks, tildes, apostrophes, hyphens and double quotes entirely: "don't"
        /// becomes "dont".
        /// </summary>
        private string cleanPunctuation(string word)
        {
            var str = new StringBuilder(word);
            var rep = new string[] { "`", "~", "`", "'", "-", "\"" };

            foreach (var re1 in rep)
            {
                str.Replace(re1, "");
            }
            return str.ToString();
        }
        /// <summary>
        /// Strips vowels in both cases, so "spelling" becomes "spllng". Used to compare consonant
        /// skeletons.
        /// </summary>
        private string stripVowels(string word)
        {
            StringBuilder str = new StringBuilder(word);
            var rep = new string[] { "a", "e", "i", "o", "u", "A", "E", "I", "O", "U" };

            foreach (var re1 in rep)
            {
                str.Replace(re1, "");
            }
            return str.ToString();
        }
        /// <summary>
        /// Returns the phonetic key of a word after accent folding. An empty code becomes "0", and
        /// a code starting with E, I, O or U is changed to start with A, so all vowel-initial codes
        /// share one lookup group.
        /// </summary>
        private string PhoneticCode(string word)
        {
            word = cleanForeign(word);
            var str = Linguistics.Metaphone(word);
            
            if (str.Length < 1)
            {
                return "0";
            }
            char[] chars = str.ToCharArray();
            if (chars[0]=='E' || chars[0]=='I' || chars[0]=='O' || chars[0]=='U')
            {
                chars[0] = 'A';
                str = new string(chars);
            }
            return str;
        }
        #endregion building



        #region dicx
        /// <summary>
        /// Returns the names of .dic files in DictionaryPath without the extension, so "English
        /// (UK).dic" gives "English (UK)". Files whose names start with "." or "_" are left out.
        /// </summary>
        public string[] ListDictionaries()
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(DictionaryPath);
            FileInfo[] fileInfos = directoryInfo.GetFiles("*.dic");
            
            List<string> dicfiles = new List<string>();
            foreach (var file in fileInfos)
            {//Dont endup showing .svn files
                if (file.Name[0] != '.' && file.Name[0] != '_')
                {
                    dicfiles.Add(file.Name.Substring(0, file.Name.LastIndexOf(".dic")));
                }
            }
            return dicfiles.ToArray();
        }

        /// <summary>
        /// Returns the ids of the dictionaries loaded in this instance, sorted.
        /// </summary>
        public List<string> ListLiveDictionaries()
        {
            List<string> dicfiles = new List<string>(G_DictArray.Keys);
            dicfiles.Sort();
            return dicfiles;
        }
        /// <summary>
        /// Always uses the id "SPELL.DICT.USER", so repeated calls replace the letter groups
        /// present in the new list and keep the others.
        /// </summary>
        public void LoadUserDictionary(string[] wordList)
        {
            this.BuildDictionary(wordList, "SPELL.DICT.USER");
        }

        /// <summary>
        /// Turns the string's hash code into text with "-" replaced by "X", for use in cache ids.
        /// </summary>
        private string HashString(string Value)
        {
            return Value.GetHashCode().ToString().Replace('-', 'X');
        }

        /// <summary>
        /// Tries filePath as given, then relative to DictionaryPath, and returns silently if
        /// neither exists. Each line is one word. The id comes from a hash of the path, so loading
        /// the same path again replaces its groups.
        /// </summary>
        public void LoadCustomDictionary(string filePath)
        {
            
            if (!file_exists(filePath))
            {
                filePath = DictionaryPath + filePath;
            }
            if (!file_exists(filePath))
            {
                return;
            }
            string cache_custom = "APP_CUSTOM_" + HashString(filePath).Substring(0, 5);
            this.BuildDictionary(System.IO.File.ReadAllLines(filePath), cache_custom);
        }

        /// <summary>
        /// Resolves the path the same way as LoadCustomDictionary; each line becomes a banned word.
        /// </summary>
        public void LoadCustomBannedWords(string filePath)
        {
            
            if (!file_exists(filePath))
            {
                filePath = DictionaryPath + filePath;
            }
            if (!file_exists(filePath))
            {
                return;
            }
            this.AddBannedWords(System.IO.File.ReadAllLines(filePath));
        }

        /// <summary>
        /// Resolves the path the same way; lines use the "word--&gt;a||b" format that
        /// BuildEnforcedCorrections reads.
        /// </summary>
        public void LoadEnforcedCorrections(string filePath)
        {            
            if (!file_exists(filePath))
            {
                filePath = DictionaryPath + filePath;
            }
            if (!file_exists(filePath))
            {
                return;
            }
            this.BuildEnforcedCorrections(System.IO.File.ReadAllLines(filePath));
        }

        /// <summary>
        /// Resolves the path the same way; lines use the "typo--&gt;correction" format.
        /// </summary>
        public void LoadCommonTypos(string filePath)
        {
            if (!file_exists(filePath))
            {
                filePath = DictionaryPath + filePath;
            }
            if (!file_exists(filePath))
            {
                return;
            }
            this.BuildCommonTypos(System.IO.File.ReadAllLines(filePath));
        }

        /// <summary>
        /// Parses "typo--&gt;correction" lines. Keys are trimmed and lower-cased and values
        /// trimmed; a later line for the same key overrides an earlier one, and lines without
        /// exactly one "--&gt;" are skipped. Example: "teh --&gt; the" maps "teh" to "the" for
        /// DistSort's bonus.
        /// </summary>
        public void BuildCommonTypos(string[] CTEentries)
        {
            foreach (string cte in CTEentries)
            {
                string[] kv = System.Text.RegularExpressions.Regex.Split(cte, "-->");
                if (kv.Length == 2)
                {
                    string k = kv[0].ToLower().Trim();
                    if (!GCommonTypos.ContainsKey(k))
                    {
                        GCommonTypos.Add(k, kv[1].Trim());
                    }
                    else
                    {
                        GCommonTypos[k] = kv[1].Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Parses "word--&gt;a||b" lines. The word gets exactly these suggestions from Suggestions
        /// and is also banned, so it never passes a check. Example: "alot--&gt;a lot||allot" gives
        /// the options "a lot" and "allot". The first line for a key sets its options; later lines
        /// only ban it again.
        /// </summary>
        public void BuildEnforcedCorrections(string[] ECEentries)
        {
            //Load enforced
            foreach (string ece in ECEentries)
            {
                //Split by pipes etc
                string[] kv = System.Text.RegularExpressions.Regex.Split(ece, "-->");
                if (kv.Length == 2)
                {
                    string[] options = System.Text.RegularExpressions.Regex.Split(kv[1], "\\|\\|");
                    for (int n = 0; n < options.Length; n++)
                    {
                        options[n] = options[n].Trim();
                    }
                    string k = kv[0].ToLower().Trim();
                    if (!GEnforced.ContainsKey(k))
                    {
                        GEnforced.Add(k, options);
                    }
                    if (!GBanned.ContainsKey(k))
                    {
                        GBanned.Add(k, false);
                    }
                    else
                    {
                        GBanned[k] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a lower-case typo to its preferred correction.
        /// </summary>
        private Dictionary<string, string> GCommonTypos = new Dictionary<string, string>();
        /// <summary>
        /// Only the presence of a key matters; every stored value is false.
        /// </summary>
        private Dictionary<string, bool> GBanned = new Dictionary<string, bool>();
        /// <summary>
        /// Maps a lower-case word to the fixed suggestion list that Suggestions returns for it.
        /// </summary>
        private Dictionary<string, string[]> GEnforced = new Dictionary<string, string[]>();
        /// <summary>
        /// Maps each character of input to one character of validReg, chaining a running sum that
        /// starts at seed. Used only to verify licence keys.
        /// </summary>
        private string hashstr(string input, int seed)
        {
            string str = "";
            int sl = seed;

            for (int i = 0; i < input.Length; i++)
            {
                sl += i + i % 3 + input[i];
                str += validReg.Substring(sl % validReg.Length, 1);
            }
            return str;
        }


        /// <summary>
        /// One of the two names LoadPro accepts as the first field of a licence key.
        /// </summary>
        private string _unName = "LIVESPELL";
        private string _dotnetName = "ASPNETSPELL";
        /// <summary>
        /// Alphabet for hashstr output.
        /// </summary>
        private string validReg = "1234567890QWERTYUPLKJHGFDAZXCVNM";


        /// <summary>
        /// Entries are trimmed and lower-cased. Every lookup lower-cases the word first, so bans
        /// ignore case.
        /// </summary>
        public void AddBannedWords(string[] wordList)
        {
            foreach (string word in wordList)
            {
                string myWord = word.Trim().ToLower();
                if (!GBanned.ContainsKey(myWord))
                {
                    GBanned.Add(myWord, false);
                }
                else
                {
                    GBanned[myWord] = false;
                }
            }
        }
        /// <summary>
        /// Ordinal comparison, matching the order BuildDictionary sorts in and SimpleSpell searches
        /// with.
        /// </summary>
        class RawAsciiComparer : IComparer<string>
        {
            public int Compare(string first, string second)
            {
                return string.CompareOrdinal(first, second);
            }
        }
        /// <summary>
        /// Ordinal comparison of lower-cased strings, used for case-insensitive binary search.
        /// </summary>
        class RawAsciiComparerNoCase : IComparer<string>
        {
            public int Compare(string first, string second)
            {
                return string.CompareOrdinal(first.ToLower(), second.ToLower());
            }
        }
        /// <summary>
        /// Edit distance where insertions, deletions and substitutions each cost 1, computed with
        /// two rows swapped after each character of t; "kitten" to "sitting" is 3. A null or empty
        /// argument gives 0.
        /// </summary>
        private static int LevenstienDistance(string s, string t)
        {
            if (string.IsNullOrEmpty(s))
            {
                return 0;
            }
            if (string.IsNullOrEmpty(t))
            {
                return 0;
            }
            // degenerate cases
            if (s == t) return 0;
            int n = s.Length;
            int m = t.Length;
            if (n == 0) return m;
            if (m == 0) return n;
            // create two work vectors of integer distances 
            int i;
            int[] v0 = new int[n + 1];
            int[] v1 = new int[n + 1];
            int[] _swapX;
            for (i = 0; i <= n; i++) v0[i] = i;
            int ii;
            for (ii = 1; ii <= m; ii++)
            {
                char tj = t[ii - 1];
                v1[0] = ii;
                int jj;
                for (jj = 1; jj <= n; jj++)
                {
                    int substitutionCost = (s[jj - 1] == tj) ? 0 : 1;
                    v1[jj] = Math.Min(Math.Min(v1[jj - 1] + 1, v0[jj] + 1), v0[jj - 1] + substitutionCost);
                }

                _swapX = v0;
                v0 = v1;
                v1 = _swapX;
            }
            return v0[n];
        }

        /// <summary>
        /// Downloads url as a string; any failure yields "".
        /// </summary>
        private string file_from_url(string url)
        {
            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                return wc.DownloadString(url);
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Downloads a word list, treats every run of whitespace as a separator, and stores the
        /// words under an id hashed from the url. Nothing happens when the download fails or
        /// returns nothing.
        /// </summary>
        public void LoadCustomDictionaryFromURL(string url)
        {
            string document = file_from_url(url);

            if (document.Length < 1)
            {
                return;
            }
            string cache_custom = "APP_CUSTOM_" + HashString(url).Substring(0, 5);

            this.BuildDictionary(System.Text.RegularExpressions.Regex.Replace(document, @"[\s]+", "\n").Split('\n'), cache_custom);

        }

        /// <summary>
        /// Looks word up exactly in every loaded dictionary, then optionally ignoring case; banned
        /// words always fail. Words that are empty or longer than 45 characters are reported
        /// correct without a lookup.
        /// </summary>
        public bool SimpleSpell(string word, bool IgnoreCase)
        {

            if (word.Length < 1 || word.Length > 45)
            {
                return true;//Malformed words are always true!
            }


            if (GBanned.ContainsKey(word.ToLower()))
                return false;

            if (IgnoreCase)
            {
                // With IgnoreCase, a word found earlier in any casing reuses the uncased answer.
                if (SimpleSpellCache_CASED.ContainsKey(word) || SimpleSpellCache_UNCASED.ContainsKey(word.ToLower()))
                    return SimpleSpellCache_UNCASED[word.ToLower()];

            }
            else
            {
                if (SimpleSpellCache_CASED.ContainsKey(word))
                    return SimpleSpellCache_CASED[word];

            }

            foreach (KeyValuePair<string, Dictionary<int, string[]>> pair in G_DictArray)
            {

                // Only the group for the word's first character can contain it, so one binary
                // search per dictionary suffices.
                var firstLetter = DicIndex(word[0]);
                var dictionary = pair.Value;
                if (dictionary.ContainsKey(firstLetter) &&
                    Array.BinarySearch(dictionary[firstLetter], word, new RawAsciiComparer()) > -1)
                {
                    // An exact match is correct in every casing mode, so both caches are set; the
                    // case-insensitive match below fills only the uncased cache.
                    SimpleSpellCache_UNCASED[word.ToLower()] = true;
                    SimpleSpellCache_CASED[word] = true;
                    return true;
                }

                if (IgnoreCase)
                {
                    int[] dicIndicies = { DicIndex(word.ToUpper()[0]), DicIndex(word.ToLower()[0]) };

                    foreach (int dicIndex in dicIndicies)
                    {
                        if (dictionary.ContainsKey(dicIndex) &&
                           Array.BinarySearch(dictionary[dicIndex], word, new RawAsciiComparerNoCase()) > -1)
                        {
                            SimpleSpellCache_UNCASED[word.ToLower()] = true;
                            return true;
                        }
                    }
                }

            }
            // Misses are not cached, so each call for an unknown word searches again.
            return false;
        }

        


        /// <summary>
        /// Checks one word. All-caps words (when IgnoreAllCaps is set) and words with no letters,
        /// such as "42", pass. Otherwise punctuation is normalized and the word is tried as it is,
        /// then with a lower-case first letter, so "Hello" at a sentence start passes when only
        /// "hello" is listed. CaseSensitive decides whether case must match.
        /// </summary>
        public bool SpellCheckWord(string word)
        {
            if ((IgnoreAllCaps && (word.ToUpper() == word)) || (word.ToUpper() == word.ToLower()))
            {
                return true;
            }
            word = safeCleanPunctuation(word);
            string decapWord = DeCapitalise(word);
            // Reached for all-caps words only when IgnoreAllCaps is false; such a word then passes
            // if its lower-case form is listed in any casing.
            if (word.ToUpper() == word)
            {
                if (SimpleSpell(word.ToLower(), true))
                    return true;
            }

            if (SimpleSpell(word, !CaseSensitive))
                return true;
            return SimpleSpell(decapWord, !CaseSensitive);
        }

        /// <summary>
        /// Lower-cases only the first character: "Paris" becomes "paris".
        /// </summary>
        private string DeCapitalise(string word)
        {
            return word = char.ToLower(word[0]) + word.Substring(1);
        }

        private string Capitalise(string word)
        {
            return word = char.ToUpper(word[0]) + word.Substring(1);
        }
        /// <summary>
        /// Returns the modulus for the trial notice: 356 when the request URL starts with the local
        /// host address, 7 otherwise. Local requests therefore show the notice for fewer words.
        /// </summary>
        private int Locael()
        {
            if (!HttpContext.Current.Request.Url.AbsoluteUri.ToLower().StartsWith("http://localhost"))
            {
                return 7;
            }
            return 356;
        }

        /// <summary>
        /// Splits the key on "-" and requires exactly six fields. Three fields are checked against
        /// hashes derived from the others, and the key is accepted only when all three match and
        /// the first field equals _dotnetName or _unName.
        /// </summary>
        private bool LoadPro(string bin_Binary_Loader)
        {
            string[] arr = bin_Binary_Loader.Split('-');
            if (arr.Length != 6)
            {
                return false;
            }
            var s = arr[2];
            var ders1 = strInteger(s);

            var compareval = arr[3];
            var tale1 = hashstr(s, ders1);
            if (compareval != tale1)
            {
                return false;//BAIL
            }
            var t = arr[4];
            var tale2 = strInteger(compareval + t);
            if (arr[1] != hashstr(t + "O1", tale2))
            {
                return false;
            }

            bin_Binary_Loader = arr[0];
            var tale3 = hashstr(bin_Binary_Loader.Substring(0, 5), tale2 % ders1);
            if (arr[5] != tale3)
            {
                return false;
            }

            return bin_Binary_Loader == _dotnetName || bin_Binary_Loader == _unName;
        }


        /// <summary>
        /// Classifies a word: 'E' enforced correction, 'B' banned, 'X' trial notice when
        /// unlicensed, 'S' not found ignoring case, 'C' correct. The order matters: enforced words
        /// are also banned but report 'E'.
        /// </summary>
        public char ErrorTypeWord(string word)
        {
            if (!unlocked)
                unlocked = LoadPro(LicenceKey);

            if (GEnforced.ContainsKey(word.ToLower())) return 'E';
            if (GBanned.ContainsKey(word.ToLower())) return 'B';
            if (!unlocked)
            {
                if ((strInteger(word) + 117) % Locael() == 1)
                    return 'X';
            }

            if (!SimpleSpell(word, true))
                return 'S';
            return 'C';
        }


        /// <summary>
        /// Checks a word that may contain spaces, such as the split candidate "a lot". It passes
        /// only if no piece is banned and every piece is found. Empty pieces from double spaces
        /// pass, because SimpleSpell accepts empty strings.
        /// </summary>
        public bool SpellCheckAndSpaces(string input, bool ignoreCase)
        {
            if (!unlocked)
                unlocked = LoadPro(LicenceKey);

            if (GBanned.ContainsKey(input.ToLower()) || GBanned.ContainsKey(input))
                return false;

            if (input.IndexOf(' ') < 0)
                return SimpleSpell(input, ignoreCase);

            foreach (string Twords in input.Split(' '))
            {
                if (GBanned.ContainsKey(Twords.ToLower()))
                    return false;
                if (!SimpleSpell(Twords, ignoreCase))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Generates candidates one edit away from w, plus extra word splits, and keeps those
        /// SpellCheckAndSpaces accepts case-sensitively. The edits at each position j are: deleting
        /// the character before j; substituting or inserting each letter, the space and the
        /// apostrophe; swapping characters j−1 and j; and deleting character j.
        /// </summary>
        private List<string> arrNearMiss(string w)
        {
            List<string> tmpWords = new List<string>();

            // Indices 0–25 are lower-case letters, 26 is the space, 27 the apostrophe, and 28
            // upward the upper-case letters.
            char[] tmpChars = "abcdefghijklmnopqrstuvwxyz 'ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

            var mayneedUpper = new List<string>();
            mayneedUpper.Add(w);

            // For a capitalized input, the lower-case form is edited as well.
            if (w != DeCapitalise(w))
                mayneedUpper.Add(DeCapitalise(w));

            foreach (string word in mayneedUpper.ToArray())
            {
                for (int j = 0; j < word.Length; j++)
                {
                    //try omitting the character before position j
                    if (j > 0)
                    {
                        string tString = word.Substring(0, j - 1) + word.Substring(j);
                        tmpWords.Add(tString.ToString().Trim());
                    }

                    //try replacing or inserting a character
                    //eg. hello => hejllo
                    for (int i = 0; i < tmpChars.Length; i++)
                    {
                        //Upper-case letters are not tried at the start
                        if (j == 0 && (i > 27))
                            continue;
                        // Substitution: "hallo" with 'e' at j 1 gives "hello". At the last index,
                        // Substring(j + 1) is empty, so no index error occurs.
                        string tString = word.Substring(0, j) + tmpChars[i] + word.Substring(j + 1);
                        tmpWords.Add(tString.ToString().Trim());

                        var t2string = word.Substring(0, j) + tmpChars[i] + word.Substring(j);
                        tmpWords.Add(t2string.ToString().Trim());
                        // After a space is inserted at j, a second space is tried at each later
                        // position that leaves at least one character on either side: "abcd" with
                        // j 1 gives "a bcd" and then "a b cd".
                        if (tmpChars[i] == ' ' && j > 0)
                        {
                            for (int k = j + 2; k < t2string.Length - 1; k++)
                            {
                                string beforek = t2string.Substring(0, k);
                                string afterk = t2string.Substring(k);
                                string ss = beforek + " " + afterk;
                                tmpWords.Add(ss.Trim());
                            }
                        }

                        //e.g for hello: (j= 0) ==>  hhello ("h" + "h" + "ello")
                        if (j == 0 && tmpChars[i] != ' ' && tmpChars[i] != '\'')
                        {
                            string dd = tmpChars[i] + word;
                            tmpWords.Add(dd.Trim());
                        }
                    }

                    //try transposing characters
                    //eg. heLlo => hLelo
                    if (j > 0)
                    {
                        char[] str1;
                        str1 = word.ToCharArray();
                        char[] str2;
                        str2 = word.ToCharArray();

                        // Transposition: "hte" at j 1 gives "the".
                        str2[j] = str1[j - 1];
                        str2[j - 1] = str1[j];
                        string tString = new string(str2);
                        tmpWords.Add(tString.Trim());

                    }
                    //try omitting a character from the word

                    try
                    {
                        // Remove(j, 1) drops character j; any exception is ignored.
                        tmpWords.Add(word.Trim().Remove(j, 1));
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            // Duplicates are removed before the dictionary test, which is the costly step.
            var uniqueWords = RemoveDuplicates(tmpWords.ToArray());


            // Those with punctuation or not in the dictionary are killed

            tmpWords.Clear();
            for (int things = 0; things < uniqueWords.Length; things++)
            {
                //banned
                if (SpellCheckAndSpaces(uniqueWords[things], false))
                {
                    tmpWords.Add(uniqueWords[things]);
                }
            }

            return tmpWords;
        }

        /// <summary>
        /// Finds words with the same phonetic code as word in every loaded dictionary by resolving
        /// the stored "letter+index" references through G_DictArray. Banned words are skipped, and
        /// references that fail to parse or resolve are ignored.
        /// </summary>
        private string[] arrMetaPhones(string word)
        {
            var p = PhoneticCode(word);
            var ip = DicIndex(p[0]);

            List<string> metalist = new List<string>();
            foreach (KeyValuePair<string, Dictionary<int, Dictionary<string, string>>> LocalePair in G_METArray)
            {

                var metadic = LocalePair.Value;

                if (metadic.ContainsKey(ip))
                {
                    if (metadic[ip].ContainsKey(p))
                    {
                        char[] chrA = { '|' };
                        string[] C = metadic[ip][p].Split(chrA);
                        foreach (string w in C)
                            try
                            {
                                // Reference "a1" resolves to group 97, index 1.
                                int wordindex = DicIndex(w[0]);
                                int rawwordindex = Convert.ToInt32(w.Substring(1));
                                try
                                {
                                    string misspell = G_DictArray[LocalePair.Key][wordindex][rawwordindex];

                                    if (!GBanned.ContainsKey(misspell.ToLower()))
                                    {
                                        metalist.Add(misspell);
                                    }
                                }
                                catch (Exception)
                                {
                                }


                            }
                            catch (Exception)
                            {
                            }

                    }
                }
            }
            return RemoveDuplicates(metalist.ToArray());


        }
        #endregion


        #region unprivate

        /// <summary>
        /// Set once LoadPro accepts LicenceKey; after that the key is not checked again.
        /// </summary>
        private bool unlocked;
        /// <summary>
        /// When false, SpellCheckWord has SimpleSpell ignore case.
        /// </summary>
        public bool CaseSensitive;

        #endregion

        /// <summary>
        /// Nothing is loaded here; call a Load or Build method before checking words.
        /// </summary>
        public SpellChecker()
        {
        }

    }
}
